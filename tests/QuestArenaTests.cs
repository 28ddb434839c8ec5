/*
 * Tests the quest arena flow through the UI. A new player is started and logged in, the new-quest
 * popup opens the arena, and touches on its buttons start battles whose energy, gold and won
 * counts are checked on the player data. Helpers find scene objects by path, step time until a
 * condition holds, and ask the offline backend directly whether it accepts an attack. Requirement,
 * energy and expiry rules are each checked by a fact that breaks one of them.
 */
using UnityEngine;
using Xunit;

public class QuestArenaTests
{
    static GameManager LoggedIn()
    {
        // Start(true) gives a fresh player, and LogIn touches the login button and waits for the
        // fortress.
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        return game;
    }

    static bool Active(string path)
    {
        // Control.Find is dereferenced directly, so the path must exist.
        return Control.Find(path).activeSelf;
    }

    static void WaitFor(System.Func<bool> condition)
    {
        // Steps up to 1000 times 0.1 s, at most 100 s of game time, stopping early once the
        // condition holds. The final assert fails the fact if it never held.
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Control.Step(0.1f);
        }
        Assert.True(condition());
    }

    // The offline backend's answer to an attack on the login's quest.
    static bool Attacked(GameManager game)
    {
        bool created = false;
        // The callback copies the backend's ok flag into created. Waiting 1.2 s gives the reply
        // time to arrive, and created stays false if it never does.
        GameServer.Instance.CreateQuestArenaBattle(game.LoginData.activeQuest, 120, (ok, battle) => created = ok);
        Control.Wait(1.2f, 0.1f);
        return created;
    }

    [Fact]
    public void NewQuestOpensItsArenaWhereAWonTierIsMarkedAndTheNextOneOffered()
    {
        GameManager game = LoggedIn();
        PlayerData player = game.LoginData.playerData;
        // Only the prefix of the popup's time text is checked.
        Assert.StartsWith("6.23:", Control.Find("NewQuestPopup/Time").GetComponent<GUI3DText>().Text);
        Control.Touch(Control.Find("NewQuestPopup/Open"), 0.1f);
        // Before any win the requirement is met, and tier 1 shows its background rather than its
        // check mark.
        Assert.True(Active("QuestArena/Requirement/Check"));
        Assert.False(Active("QuestArena/Tiers/arena01_tier1/Check"));
        Assert.True(Active("QuestArena/Tiers/arena01_tier1/Background"));

        Control.Touch(Control.Find("QuestArena/Attack"), 0.1f);
        WaitFor(() => game.State == GameState.PlayingLevel);
        // Starting the attack costs one energy point.
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
        WaitFor(() => game.State == GameState.PostEndGame);
        Assert.Equal(1, player.QuestProgress.GetWonCount("quest01"));
        Assert.Equal(1200, player.Gold);
        Control.Wait(3, 0.1f);
        // After a win the result screen offers the next quest and hides retry.
        Assert.True(Active("ResultScreen/Menu/NextQuest"));
        Assert.False(Active("ResultScreen/Menu/RetryQuest"));

        Control.Touch(Control.Find("ResultScreen/Menu/Fortress"), 0.1f);
        WaitFor(() => GUI3DManager.Instance.TransitionManager.CurrentState == "QuestArena");
        // Back in the arena, tier 1 now shows its check and tier 2 its background as the next one
        // offered.
        Assert.True(Active("QuestArena/Position/Fx"));
        Assert.True(Active("QuestArena/Tiers/arena01_tier1/Check"));
        Assert.False(Active("QuestArena/Tiers/arena01_tier1/Background"));
        Assert.True(Active("QuestArena/Tiers/arena01_tier2/Background"));

        Control.Touch(Control.Find("QuestArena/Attack"), 0.1f);
        WaitFor(() => game.State == GameState.PlayingLevel);
        // The battle data carries the one earlier win.
        Assert.Equal(1, ((QuestArenaBattleData)game.BattleData).wonPlayCount);
        Control.Wait(2, 0.1f);
        // Quitting ends the battle without a win, so next quest stays hidden and retry is used
        // instead.
        game.QuitBattle();
        WaitFor(() => game.State == GameState.PostEndGame);
        Control.Wait(3, 0.1f);
        Assert.False(Active("ResultScreen/Menu/NextQuest"));
        Control.Touch(Control.Find("ResultScreen/Menu/RetryQuest"), 0.1f);
        WaitFor(() => game.State == GameState.PlayingLevel);
        // Three points are now spent: one for the first attack, one for the second and one for the
        // retry.
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 3, player.SpEnergy);
        WaitFor(() => game.State == GameState.PostEndGame);
        Control.Wait(3, 0.1f);
        Control.Touch(Control.Find("ResultScreen/Menu/Replay"), 0.1f);
        Assert.Equal(GameMode.ReplayQuestArena, game.GameMode);
    }

    [Fact]
    public void SquadThatMissesTheRequirementCannotAttack()
    {
        GameManager game = LoggedIn();
        PlayerData player = game.LoginData.playerData;
        // Removing mage01's hero from the deployed ids makes the squad miss the arena requirement.
        player.Squad.DeployHeroesIds.Remove(player.Squad.Heroes.Find(hero => hero.AvatarId == "mage01").Id);
        Control.Touch(Control.Find("NewQuestPopup/Open"), 0.1f);
        Assert.True(Active("QuestArena/Requirement/Cross"));
        Assert.False(Active("QuestArena/Requirement/Check"));
        Assert.False(Control.Find("QuestArena/Attack").GetComponent<GUI3DButton>().IsEnabled());
        // The backend refuses the attack as well, and no energy is taken.
        Assert.False(Attacked(game));
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy, player.SpEnergy);
    }

    [Fact]
    public void AttackWithoutEnergyIsRefusedUntilARechargeFillsIt()
    {
        GameManager game = LoggedIn();
        PlayerData player = game.LoginData.playerData;
        player.SetSinglePlayerEnergy(0, GameServer.Instance.ServerTime);
        Assert.False(Attacked(game));

        Control.Touch(Control.Find("NewQuestPopup/Open"), 0.1f);
        // With no energy, the attack leaves the game in the fortress and brings up the recharge
        // popup. Recharging lets the battle start, and that battle costs one point of the refilled
        // energy.
        Control.Touch(Control.Find("QuestArena/Attack"), 0.1f);
        Assert.Equal(GameState.Fortress, game.State);
        Control.Touch(Control.Find("RechargeEnergyPopup/Recharge"), 0.1f);
        WaitFor(() => game.State == GameState.PlayingLevel);
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
    }

    [Fact]
    public void ExpiredQuestIsNoLongerAvailable()
    {
        GameManager game = StartTests.Start(true);
        // The backend runs the quest until a minute after its start: the client counts it over already.
        DataCache.Quests[0].EndTime = 60;
        StartTests.LogIn();
        Assert.NotNull(game.LoginData.activeQuest);
        // The quest is still in the login data, but its popup is not shown.
        Assert.Null(Control.Find("NewQuestPopup"));

        // 50 s more, in 0.5 s steps, takes the backend's clock past the quest's end too, so it
        // refuses the attack.
        Control.Wait(50, 0.5f);
        Assert.False(Attacked(game));
    }
}
