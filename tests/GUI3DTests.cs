/*
 * GUI tests build a small screen setup from text files written into the resources folder, then
 * drive it through GUI3DManager and Control. Two components stand in for screen and popup scripts
 * and record the messages they receive, which the asserts then read. CreateManager resets the
 * scene, writes the files and adds the managers, so it runs first in every test that uses screens
 * or popups. The text and font tests read locale and font resources directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BmFont;
using UnityEngine;
using Xunit;

/// <summary>
/// Counts GUI3D init messages and releases of the button beneath it.
/// </summary>
public class GuiTestScreen : MonoBehaviour
{
    public int inits;
    public int clicks;

    private void Awake()
    {
        // Subscribes in Awake to the first GUI3DButton among its children, which in screen A is
        // Next.
        GetComponentInChildren<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnNextClick);
    }

    private void OnGui3dInit(GUI3D gui)
    {
        inits++;
    }

    private void OnNextClick(GUI3DOnReleaseEvent evt)
    {
        clicks++;
    }
}

/// <summary>
/// Keeps the parameters that ShowPopup passes on, as they arrive in OnPopupInit.
/// </summary>
public class GuiTestPopup : MonoBehaviour
{
    public object[] received;

    private void OnPopupInit(GUI3DPopup popup, object[] Params)
    {
        received = Params;
    }
}

public class GUI3DTests
{
    // Screen A goes to B (hiding A, saving the state); B plays a transition in and goes back.
    static readonly Dictionary<string, string> files = new Dictionary<string, string>
    {
        ["GUITests/Screens/A.prefab"] = "A\n  +GUI3D\n  +GuiTestScreen\n  Next\n    +BoxCollider\n    +GUI3DButton\n    ExcuteTransition = ToB\n",
        ["GUITests/Screens/B.prefab"] = "B\n  +GUI3D\n  +GUI3DPopFrontTransition\n  Back\n    +BoxCollider\n    +GUI3DButton\n    IsBackButton = true\n    ExcuteTransition = Back\n",
        ["GUITests/Popups/P.prefab"] = "P\n  +GUI3DPopup\n  +GuiTestPopup\n  Close\n    +BoxCollider\n    +GUI3DButton\n    ClosePopup = true\n",
        ["GUI3D/Transitions/GUITests.txt"] = "Start { ShowA { SwitchToGUI = A DisableOthers = true } }\n"
            + "A { ToB { SwitchToGUI = B HideOthers = true SaveCurrentState = true } }\nB { Back { RestoreLastGUIState = true } }\n",
    };

    static GUI3DManager CreateManager()
    {
        Control.Reset();
        // A non-empty GAME_RESOURCES picks the resources root; otherwise Resources under the
        // test's base directory is used. The prefab and transition files are written there before
        // any manager loads them.
        string root = Environment.GetEnvironmentVariable("GAME_RESOURCES");
        root = string.IsNullOrEmpty(root) ? Path.Combine(AppContext.BaseDirectory, "Resources") : root;
        foreach (KeyValuePair<string, string> file in files)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file.Key)));
            File.WriteAllText(Path.Combine(root, file.Key), file.Value);
        }
        GUI3DManager.GUIPrefabsDir = "GUITests/Screens";
        GUI3DManager.PopupsPrefabsDir = "GUITests/Popups";
        GameObject go = new GameObject("GUI");
        // The transition manager starts in Start and loads the GUITests transitions, which is the
        // file written above.
        GUI3DTransitionManager transitions = go.AddComponent<GUI3DTransitionManager>();
        transitions.InitialState = "Start";
        transitions.LoadTransitions = "GUITests";
        go.AddComponent<GUI3DPopupManager>();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        // GUI3DManager is added last, after the transition and popup managers and the camera
        // object, and its camera is assigned only after it is added.
        GUI3DManager manager = go.AddComponent<GUI3DManager>();
        manager.MainCamera = camera.AddComponent<GUI3DCamera>();
        return manager;
    }

    [Fact]
    public void TransitionShowsItsScreenHidesTheOthersAndBackRestores()
    {
        GUI3DManager manager = CreateManager();
        GUI3D a = manager.ActiveGuis["A"];
        GUI3D b = manager.ActiveGuis["B"];
        List<string> states = new List<string>();
        manager.TransitionManager.OnChangeState += states.Add;
        // Both screens are loaded up front, and A stays inactive until ShowA runs.
        Assert.False(a.gameObject.activeSelf);

        manager.ExecuteTransition("ShowA");
        Assert.True(a.gameObject.activeSelf && a.IsVisible());
        Assert.Equal(1, a.GetComponent<GuiTestScreen>().inits);

        bool? toB = null;
        // ToB's callback and the Back requested at once with true both wait for B's pop-front
        // transition. Meanwhile B shows, and A, hidden rather than disabled, stays active.
        manager.ExecuteTransition("ToB", res => toB = res);
        manager.ExecuteTransition("Back", true);
        Assert.True(b.gameObject.activeSelf && b.IsVisible());
        Assert.True(a.gameObject.activeSelf);
        Assert.False(a.IsVisible());
        Assert.Null(toB);

        // After two seconds ToB reports success and Back has restored A, so the states run A, B,
        // A. Restoring A sends it a second init, and B is disabled.
        Control.Wait(2, 0.1f);
        Assert.True(toB);
        Assert.Equal(new[] { "A", "B", "A" }, states);
        Assert.True(a.IsVisible());
        Assert.False(b.gameObject.activeSelf);
        Assert.Equal(2, a.GetComponent<GuiTestScreen>().inits);

        bool? refused = null;
        // No saved state remains, so a second Back is refused at once and A stays current.
        manager.ExecuteTransition("Back", res => refused = res);
        Assert.False(refused);
        Assert.Equal("A", manager.TransitionManager.CurrentState);
    }

    [Fact]
    public void ButtonReleasedOverItCallsItsHandlerAndRunsItsTransition()
    {
        GUI3DManager manager = CreateManager();
        manager.ExecuteTransition("ShowA");
        GameObject next = Control.Find("A/Next");
        bool execEnded = false;
        next.GetComponent<GUI3DButton>().OnTransitionExecEnd = () => execEnded = true;

        // Pressing on Next and releasing off it, with PointerUp given null, counts no click and
        // runs no transition.
        Control.PointerDown(next);
        Control.Step(0.1f);
        Control.PointerUp(null);
        Control.Step(0.1f);
        Assert.Equal(0, manager.ActiveGuis["A"].GetComponent<GuiTestScreen>().clicks);
        Assert.False(manager.ActiveGuis["B"].gameObject.activeSelf);

        // A full touch calls the handler once and starts ToB; the exec-end callback fires only
        // after the transition ends.
        Control.Touch(next, 0.1f);
        Assert.Equal(1, manager.ActiveGuis["A"].GetComponent<GuiTestScreen>().clicks);
        Assert.True(manager.ActiveGuis["B"].gameObject.activeSelf);
        Control.Wait(2, 0.1f);
        Assert.True(execEnded);
        Assert.Equal("B", manager.TransitionManager.CurrentState);

        // Escape acts as B's back button, restoring A and disabling B.
        Control.PressKey(KeyCode.Escape);
        Control.Step(0.1f);
        Assert.Equal("A", manager.TransitionManager.CurrentState);
        Assert.False(manager.ActiveGuis["B"].gameObject.activeSelf);
    }

    [Fact]
    public void PopupOpensWithItsParametersAndItsCloseCallbackGetsTheResult()
    {
        CreateManager();
        GUI3DPopupManager popups = GUI3DPopupManager.Instance;
        GUI3DPopup closed = null;
        GUI3DPopupManager.PopupResult? result = null;
        // Extra ShowPopup arguments reach the popup script in their order.
        GUI3DPopup popup = popups.ShowPopup("P", (p, r) => { closed = p; result = r; }, 7, "seven");
        Assert.Equal(new object[] { 7, "seven" }, popup.GetComponent<GuiTestPopup>().received);
        Assert.True(popups.IsPopupOpen);

        // The Close button closes with Negative. Close can also be called with a chosen result,
        // which goes to the callback and closes the popup.
        Control.Touch(Control.Find("P/Close"), 0.1f);
        Assert.Same(popup, closed);
        Assert.Equal(GUI3DPopupManager.PopupResult.Negative, result);
        Assert.False(popups.IsPopupOpen);

        popups.ShowPopup("P", (p, r) => result = r).Close(GUI3DPopupManager.PopupResult.Positive);
        Assert.Equal(GUI3DPopupManager.PopupResult.Positive, result);
        Assert.False(popups.IsPopupOpen);
    }

    [Fact]
    public void TextShowsTheLocaleTextOfItsIdOrTheIdWhenUnknown()
    {
        Control.Reset();
        GUI3DText text = new GameObject("Text").AddComponent<GUI3DText>();
        // A known id shows its locale text, and an unknown one falls back to the id itself.
        text.SetLocaleId("LOGIN_BUTTON");
        Assert.Equal("Log in", text.Text);
        text.SetLocaleId("NO_SUCH_ID");
        Assert.Equal("NO_SUCH_ID", text.Text);
    }

    [Fact]
    public void BmFontFileLoadsItsCharacters()
    {
        // The Default font comes from its BMFont description: characters are keyed by char, and
        // the line height and page file come from the file's common and page entries.
        FontDesc font = GUI3DFontManager.Instance.GetFont("Default");
        FontChar a = font.Chars['A'];
        Assert.Equal('A', a.ID);
        Assert.Equal(16, a.X);
        Assert.Equal(64, a.Y);
        Assert.Equal(16, a.XAdvance);
        Assert.Equal(32, font.fontFile.Common.LineHeight);
        Assert.Equal("Default_0.png", font.fontFile.Pages[0].File);
    }
}
