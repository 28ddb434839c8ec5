/*
 * Frozen hero tests drive the UI of a logged-in game. Winning a campaign node lets the popup queue
 * offer a frozen hero, which thaws over time and is then released into the squad by tapping its
 * ice. Active and TapIce read and touch objects by path. NextEvaluation clears the quest popup
 * from login so that the queue's next evaluation is what the test sees.
 */
using UnityEngine;
using Xunit;

public class FrozenHeroTests
{
    static bool Active(string path)
    {
        GameObject go = Control.Find(path);
        // Objects that can't be found count as inactive, so a destroyed screen and a hidden one
        // read the same.
        return go != null && go.activeSelf;
    }

    static void TapIce(int taps)
    {
        for (int i = 0; i < taps; i++)
        {
            // Taps follow each other 0.1 seconds apart with no wait between them; the 1.2 second
            // wait comes once, after the whole batch.
            Control.Touch(Control.Find("FrozenHero/Ice"), 0.1f);
        }
        Control.Wait(1.2f, 0.1f);
    }

    // The login shows the quest's popup; the queue's next evaluation may offer the frozen hero.
    static void NextEvaluation()
    {
        Control.Touch(Control.Find("NewQuestPopup/Close"), 0.1f);
        Control.Wait(GameConstants.PriorityPopupQueueTime, 0.1f);
    }

    [Fact]
    public void WonNodesFrozenHeroThawsThenTapsReleaseItIntoTheSquadOnce()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        PlayerData player = game.LoginData.playerData;
        int heroes = player.Squad.Heroes.Count;
        NextEvaluation();
        Assert.False(Active("FrozenHero"));
        // Winning the node once makes the next queue evaluation show the frozen hero screen over
        // the fortress top bar, with its ice not yet tappable.
        player.SinglePlayerProgress.SetWonCount("campaign01_node01", 1);
        Control.Wait(GameConstants.PriorityPopupQueueTime, 0.1f);
        Assert.Equal("FrozenHero", GUI3DManager.Instance.TransitionManager.CurrentState);
        Assert.True(Active("FortressTopBar"));
        Assert.False(Control.Find("FrozenHero/Ice").GetComponent<GUI3DButton>().IsEnabled());

        Control.Touch(Control.Find("FrozenHero/Ok"), 0.1f);
        Control.Wait(1.2f, 0.1f);
        // After Ok the thaw starts: Ok hides and progress shows. During the thaw the server
        // refuses to end the frozen hero, and taps on the ice neither release it nor add a hero.
        Assert.False(Active("FrozenHero/Ok"));
        Assert.True(Active("FrozenHero/Progress"));
        bool released = true;
        GameServer.Instance.EndFrozenHero(MapNodeMasterList.Instance.GetEntry("campaign01_frozen01"), GameServer.Instance.ServerTime, (ok, result) => released = ok);
        Assert.False(released);
        TapIce(6);
        Assert.Null(Control.Find("HeroShowPopup"));
        Assert.Equal(heroes, player.Squad.Heroes.Count);

        // An hour later, waited in 60 second steps, the thaw is done. Five taps aren't enough; six
        // more release mage018 at Quality2 as the new last squad member and show its popup.
        Control.Wait(3600, 60);
        Assert.False(Active("FrozenHero/Progress"));
        Assert.True(Active("FrozenHero/Ice/TapToRelease"));
        TapIce(5);
        Assert.Null(Control.Find("HeroShowPopup"));
        TapIce(6);
        Assert.Equal("mage018", player.Squad.Heroes[heroes].AvatarId);
        Assert.Equal(HeroQuality.Quality2, player.Squad.Heroes[heroes].Quality);
        Assert.Equal("Mage", Control.Find("HeroShowPopup/Avatar").GetComponent<GUI3DText>().Text);
        Control.Touch(Control.Find("HeroShowPopup/Ok"), 0.1f);
        Assert.Null(Control.Find("HeroShowPopup"));
        Control.Wait(2, 0.1f);
        Assert.Equal("Fortress", GUI3DManager.Instance.TransitionManager.CurrentState);

        // Saving the player data and restarting with Start(false) logs back in with the new hero
        // kept and no frozen hero offered again.
        DataCache.SetPlayerData(player);
        StartTests.Start(false);
        StartTests.LogIn();
        NextEvaluation();
        Assert.False(Active("FrozenHero"));
        Assert.Equal(heroes + 1, GameManager.Instance.LoginData.playerData.Squad.Heroes.Count);
    }

    [Fact]
    public void TheQueueShowsAReturningPlayersFrozenHeroOnlyOnceTheQuestPopupHasClosed()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        game.LoginData.playerData.SinglePlayerProgress.SetWonCount("campaign01_node01", 1);
        // Two queue periods pass with the quest popup still open and the frozen hero isn't shown;
        // closing the popup lets it show within 1.2 seconds.
        Control.Wait(2 * GameConstants.PriorityPopupQueueTime, 0.1f);
        Assert.False(Active("FrozenHero"));
        Control.Touch(Control.Find("NewQuestPopup/Close"), 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal("FrozenHero", GUI3DManager.Instance.TransitionManager.CurrentState);
    }
}
