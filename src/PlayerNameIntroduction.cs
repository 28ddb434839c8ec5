/*
 * Writes the player's name, or the enemy's name when isPlayer is false, into this object's text
 * each time it is enabled.
 */
using UnityEngine;

public class PlayerNameIntroduction : MonoBehaviour
{
    public bool isPlayer;

    private GUI3DText text;

    public void Awake()
    {
        text = GetComponent<GUI3DText>();
    }

    public void OnEnable()
    {
        text.Text = isPlayer ? GameManager.Instance.LoginData.playerData.Name : GameManager.Instance.BattleData.EnemyName;
    }
}
