using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Guides the player through the active tutorial: the script of the player's step runs its actions in
/// order and waits on its conditions, which the game's tutorial events feed; at the script's end the
/// server moves the player on to the next step, whose state it applies.
/// </summary>
public class TutorialManager : MonoBehaviorSingleton<TutorialManager>
{
	private const string SCRIPTS_DIR = "Tutorials/";
	private const string DIALOGUE_PREFAB = "GUI/Tutorial/TutorialDialogue";
	private const string ARROW_PREFAB = "GUI/Tutorial/TutorialArrow";

	private static XmlSerializer serializer;

	private TutorialDialogue dialogue;
	private TutorialArrow arrow;
	private TutorialStepEntry step;
	private TutorialActionsAndConditions script;
	private int index;
	private bool started;
	private bool otherActionsDisabled;
	private bool waitingServer;

	public TutorialDialogue Dialogue
	{
		get { return dialogue; }
	}

	public TutorialArrow Arrow
	{
		get { return arrow; }
	}

	public bool OtherActionsDisabled
	{
		set { otherActionsDisabled = value; }
	}

	protected override void Initialize()
	{
		dialogue = ((GameObject)Instantiate(Resources.Load(DIALOGUE_PREFAB))).GetComponent<TutorialDialogue>();
		dialogue.gameObject.name = "TutorialDialogue";
		dialogue.Hide();
		arrow = ((GameObject)Instantiate(Resources.Load(ARROW_PREFAB))).GetComponent<TutorialArrow>();
		arrow.gameObject.name = "TutorialArrow";
		arrow.Hide();
	}

	/// <summary>
	/// Reads a script; the And, Or, Not and Actions containers take the same elements as its list.
	/// </summary>
	public static TutorialActionsAndConditions Load(string xml)
	{
		if (serializer == null)
		{
			XmlAttributes items = new XmlAttributes();
			foreach (XmlArrayItemAttribute item in typeof(TutorialActionsAndConditions).GetField("List").GetCustomAttributes(typeof(XmlArrayItemAttribute), false))
			{
				items.XmlArrayItems.Add(item);
			}
			XmlAttributeOverrides overrides = new XmlAttributeOverrides();
			overrides.Add(typeof(TutorialConditions), "List", items);
			overrides.Add(typeof(TutorialActions), "List", items);
			serializer = new XmlSerializer(typeof(TutorialActionsAndConditions), overrides);
		}
		return (TutorialActionsAndConditions)serializer.Deserialize(new StringReader(xml));
	}

	public void Run(TutorialActionsAndConditions script)
	{
		this.script = script;
		index = 0;
		started = false;
		otherActionsDisabled = false;
		dialogue.Hide();
		arrow.Hide();
	}

	/// <summary>
	/// Gives the game's event to the element the script is on. While other actions are disabled, an
	/// event it does not wait for loses its default action, unless it comes from the tutorial's dialogue.
	/// </summary>
	public static TutorialEvent Raise(TutorialEventType type, string data)
	{
		TutorialEvent tutorialEvent = new TutorialEvent(type, data);
		TutorialManager manager = Instance;
		if (manager != null && manager.script != null && manager.index < manager.script.List.Length && !manager.script.List[manager.index].OnEvent(tutorialEvent)
			&& manager.otherActionsDisabled && !(data != null && manager.dialogue.transform.Find(data) != null))
		{
			tutorialEvent.overrideDefaultAction = true;
		}
		return tutorialEvent;
	}

	public void Update()
	{
		LoginData login = GameManager.Instance.LoginData;
		if (login == null || waitingServer)
		{
			return;
		}
		TutorialStepEntry playerStep = TutorialStepMasterList.Instance.GetStep(login.playerData.ActiveTutorialId, login.playerData.ActiveTutorialStep);
		if (playerStep != step)
		{
			step = playerStep;
			Run((step == null) ? null : Load(((TextAsset)Resources.Load(SCRIPTS_DIR + step.ScriptId)).text));
		}
		if (script == null)
		{
			return;
		}
		for (; index < script.List.Length; index++, started = false)
		{
			TutorialScriptElement element = script.List[index];
			if (!started && element is TutorialAction)
			{
				((TutorialAction)element).Execute();
			}
			started = true;
			if (!element.Validate())
			{
				return;
			}
		}
		EndStep();
	}

	private void EndStep()
	{
		waitingServer = true;
		Run(null);
		GameServer.Instance.NextTutorialStep(GameServer.Instance.ServerTime, ok =>
		{
			waitingServer = false;
			step = null;
		});
	}
}
