using UnityEngine;

public class FestivalPanel : MonoBehaviour
{
}
