using UnityEngine;

public class GameUI : MonoBehaviour
{
}
