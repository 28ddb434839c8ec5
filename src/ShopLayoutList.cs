using UnityEngine;

public class ShopLayoutList : MonoBehaviour
{
}
