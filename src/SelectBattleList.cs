using UnityEngine;

public class SelectBattleList : MonoBehaviour
{
}
