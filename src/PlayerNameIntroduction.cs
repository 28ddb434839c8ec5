using UnityEngine;

public class PlayerNameIntroduction : MonoBehaviour
{
    public bool isPlayer;

    private GUI3DText text;

    public void Awake()
    {
    }

    public void OnEnable()
    {
    }
}
