using UnityEngine;

public class GuildTopBarScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildTopBar";

	public GameObject topBarContainer;
	public GUI3DTransition topBarContainerTransition;
	public GUI3DText honorPointsText;
	public GUI3DText guildCurrencyText;
	public GUI3DText membersText;
	
	/// <summary>
	/// Estados del HUD en los que hay que mostrar el top bar.
	/// </summary>
	public string[] visibleInGuiStates;
	
    /// <summary>
	/// Estados del HUD en los que el top bar no hay que aplicar la transicion (IgnoringThisTransition)
	/// </summary>	
	public string[] ignoreTransitionsInGuiStates;
	
	private GUI3D gui3d;
	
	/// <summary>
	/// Code executed when the game object is created.
	/// </summary>
	public void Awake()
	{
	}
	
	/// <summary>
	/// Callback called when the GUI3D has finished initializating.
	/// </summary>
	/// <param name="g">The GUI3D in question.</param>
	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		topBarContainerTransition.IgnoringThisTransition = System.Array.IndexOf(ignoreTransitionsInGuiStates, GUI3DManager.Instance.TransitionManager.CurrentState) >= 0;
		Update();
	}
	
	/// <summary>
	/// Updates the information shown in the top bar.
	/// </summary>
	private void UpdateInfo()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		honorPointsText.Text = guild.TotalHonorPoints.ToString();
		guildCurrencyText.Text = guild.Currency.ToString();
		membersText.Text = guild.Members.Count + "/" + guild.MaxMembers;
	}
	
	/// <summary>
	/// Updates the visibility of the top bar.
	/// </summary>
	private void UpdateVisibility()
	{
		topBarContainer.SetActive(GameManager.Instance.LoginData.playerData.GuildData != null && System.Array.IndexOf(visibleInGuiStates, GUI3DManager.Instance.TransitionManager.CurrentState) >= 0);
	}
	
	/// <summary>
	/// Code executed when updated.
	/// </summary>
    public void Update()
    {
		UpdateVisibility();
		if (topBarContainer.activeSelf)
			UpdateInfo();
    }
}
