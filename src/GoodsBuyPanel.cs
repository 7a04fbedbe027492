using UnityEngine;

public class GoodsBuyPanel : MonoBehaviour
{
}
