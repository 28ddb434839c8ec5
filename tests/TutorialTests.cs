/*
 * Tests the tutorial. The first tutorial is played through the UI up to its battle, and the And,
 * Or and Not conditions of the script language are checked. Other facts cover blocking of other
 * buttons while a step waits, the new-item badges, and the server's handling of tutorial steps and
 * retries. Script wraps element XML in the list root that TutorialManager.Load parses. Retried
 * edits a step's row before logging the same player in again.
 */
using DevToDev;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static TutorialActionsAndConditions Script(string elements)
    {
        return TutorialManager.Load("<TutorialActionsAndConditions><List>" + elements + "</List></TutorialActionsAndConditions>");
    }

    static PlayerData NewPlayer()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    static string State()
    {
        return GUI3DManager.Instance.TransitionManager.CurrentState;
    }

    [Fact]
    public void FirstStepWaitsForItsClickThenMovesThePlayerOnWithTheNextStepsStateUpToTheFirstBattle()
    {
        PlayerData player = NewPlayer();
        Assert.Equal("first", player.ActiveTutorialId);
        Assert.Equal(1, player.ActiveTutorialStep);
        Assert.Equal(GUI3DLocaleList.GetText("TUTORIAL_WELCOME"), Control.Find("TutorialDialogue/Text").GetComponent<GUI3DText>().Text);
        Assert.Null(Control.Find("TutorialArrow"));
        // Energy is set to zero and earlier analytics events are cleared, so the energy of 1 and
        // the single TutorialStep event seen below come from finishing step 1.
        player.SetSinglePlayerEnergy(0, GameServer.Instance.ServerTime);
        AnalyticsWrapper.Events.Clear();

        Control.Touch(Control.Find("TutorialDialogue/TutorialNext"), 0.1f);
        Assert.Null(Control.Find("TutorialDialogue"));
        Assert.True(Control.Find("TutorialArrow").GetComponent<GUI3D>().IsVisible());
        // Waiting alone does not move the step on.
        Control.Wait(3, 0.1f);
        Assert.Equal(1, player.ActiveTutorialStep);

        // Touching Mines, where the arrow points, completes step 1.
        Control.Touch(Control.Find("FortressView/Mines"), 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(2, player.ActiveTutorialStep);
        Assert.Equal(1, player.SpEnergy);
        Assert.Equal("TutorialStep", Assert.Single(AnalyticsWrapper.Events).Key);
        Control.Wait(1.5f, 0.1f);
        Assert.Equal("Fortress", State());
        Assert.Null(Control.Find("TutorialArrow"));
        Assert.Equal(GUI3DLocaleList.GetText("TUTORIAL_BATTLE"), Control.Find("TutorialDialogue/Text").GetComponent<GUI3DText>().Text);

        Control.Touch(Control.Find("TutorialDialogue/TutorialNext"), 0.1f);
        // Steps for at most 100 s until the tutorial ends. The first battle ending finishes it,
        // with energy back at 0 and a last TutorialStep event flagged finalStep.
        for (int i = 0; i < 1000 && player.ActiveTutorialId != null; i++)
        {
            Control.Step(0.1f);
        }
        Assert.Equal(GameState.PostEndGame, GameManager.Instance.State);
        Assert.Equal(0, player.SpEnergy);
        Assert.Null(player.ActiveTutorialId);
        Assert.Equal(true, AnalyticsWrapper.Events.FindLast(report => report.Key == "TutorialStep").Value["finalStep"]);
    }

    [Fact]
    public void AndOrNotCombineTheirConditionsAsNamed()
    {
        TutorialScriptElement[] conditions = Script("<And><List><WaitClickButton id='A'/><WaitClickButton id='B'/></List></And>"
            + "<Or><List><WaitClickButton id='A'/><WaitClickButton id='B'/></List></Or><Not><List><WaitClickButton id='A'/></List></Not>").List;
        // Before any event, And and Or are false, while Not of an unclicked A is true.
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(conditions, condition => condition.Validate()));
        foreach (TutorialScriptElement condition in conditions)
        {
            condition.OnEvent(new TutorialEvent(TutorialEventType.ButtonClick, "A"));
        }
        // After A is clicked, And still needs B, Or is satisfied and Not has turned false.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(conditions, condition => condition.Validate()));
        conditions[0].OnEvent(new TutorialEvent(TutorialEventType.ButtonClick, "B"));
        Assert.True(conditions[0].Validate());
    }

    [Fact]
    public void AnElementThatOverridesTheDefaultActionStopsTheButtonsOwnReactionAsDisablingOtherActionsDoesForTheRest()
    {
        PlayerData player = NewPlayer();
        // DisableOtherActions blocks every other button during the Mines wait, and
        // overrideDefaultAction stops Mines' own reaction. Neither of the next two touches leaves
        // Fortress, until EnableOtherActions lets SelectBattle work again.
        TutorialManager.Instance.Run(Script("<DisableOtherActions/><WaitClickButton id='Mines' overrideDefaultAction='true'/><EnableOtherActions/><WaitClickButton id='HallOfHeroes'/>"));
        Control.Touch(Control.Find("FortressView/SelectBattle"), 0.1f);
        Control.Touch(Control.Find("FortressView/Mines"), 0.1f);
        Control.Wait(1, 0.1f);
        Assert.Equal("Fortress", State());
        Control.Touch(Control.Find("FortressView/SelectBattle"), 0.1f);
        Control.Wait(1, 0.1f);
        Assert.Equal("SelectBattle", State());
        // The script run separately leaves the player's own tutorial step at 1.
        Assert.Equal(1, player.ActiveTutorialStep);
    }

    [Fact]
    public void ABadgeCountsAnIdAsNewOnceAndEachBadgeKeepsItsOwn()
    {
        // Clearing both trackers' stored keys makes every id new at the start.
        PlayerPrefs.DeleteKey("KnonwQuests");
        PlayerPrefs.DeleteKey("KnownVaults");
        // An id is new only on its first query per tracker. The vault tracker keeps its own
        // record, so q1 is new there as well.
        Assert.True(NewQuestsTracker.Instance.IsNew("q1"));
        Assert.False(NewQuestsTracker.Instance.IsNew("q1"));
        Assert.True(NewQuestsTracker.Instance.IsNew("q2"));
        Assert.True(NewVaultsTracker.Instance.IsNew("q1"));
        Assert.False(NewVaultsTracker.Instance.IsNew("q1"));
    }

    [Fact]
    public void TheServerMovesKnownTutorialsOnlyAndARetriedStepActsAsItsRowSays()
    {
        PlayerData player = NewPlayer();
        // An unknown tutorial id is refused.
        Assert.False(FortressTests.Answer(done => GameServer.Instance.StartTutorial("none", 0, done)));
        Assert.True(FortressTests.Answer(done => GameServer.Instance.NextTutorialStep(0, done)));
        Assert.Equal(2, player.ActiveTutorialStep);
        // A retry at step 2 with the Default action and return step 1 puts the player back at step
        // 1.
        Assert.Equal(1, Retried(2, TutorialStepActionOnRetry.Default, 1).ActiveTutorialStep);
        // Cancel on step 1 clears the active tutorial. A later next-step request is then refused,
        // while starting first again sets step 1.
        player = Retried(1, TutorialStepActionOnRetry.Cancel, 0);
        Assert.Null(player.ActiveTutorialId);
        Assert.False(FortressTests.Answer(done => GameServer.Instance.NextTutorialStep(0, done)));
        Assert.True(FortressTests.Answer(done => GameServer.Instance.StartTutorial("first", 0, done)));
        Assert.Equal(1, player.ActiveTutorialStep);
    }

    // The player logs in again, the step's row saying what a retry does.
    static PlayerData Retried(int step, TutorialStepActionOnRetry action, int returnToStep)
    {
        // Start(false) keeps the same player, and the row is edited before LogIn so that its retry
        // rule applies to this login.
        GameManager game = StartTests.Start(false);
        TutorialStepEntry row = TutorialStepMasterList.Instance.GetStep("first", step);
        row.ActionOnRetry = action;
        row.ReturnToStepOnRetry = returnToStep;
        StartTests.LogIn();
        return game.LoginData.playerData;
    }
}
