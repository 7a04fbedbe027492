using UnityEngine;

public class EndPKPanel : MonoBehaviour
{
}
