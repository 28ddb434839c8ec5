/// <summary>
/// Panel of autoplay counters for player wins, enemy wins, ties and remaining battles, which Show
/// and Hide toggle by activating its GameObject; Update writes none of the texts.
/// </summary>
public class AutoplayResult : MonoBehaviorSingleton<AutoplayResult>
{
    public GUI3DText playerWinsAmount;
    public GUI3DText enemyWinsAmount;
    public GUI3DText tiesAmount;
    public GUI3DText remainingAmount;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Update()
    {
    }
}
