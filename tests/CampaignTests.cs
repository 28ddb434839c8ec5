using UnityEngine;
using Xunit;

public class CampaignTests
{
    static PlayerData player;

    static GameManager LoggedIn()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        player = game.LoginData.playerData;
        Control.Touch(Control.Find("FortressView/SelectBattle"), 0.1f);
        Control.Wait(2, 0.1f);
        return game;
    }

    static void WaitFor(GameManager game, GameState state)
    {
        for (int i = 0; i < 1000 && game.State != state; i++)
        {
            Control.Step(0.1f);
        }
        Assert.Equal(state, game.State);
    }

    [Fact]
    public void WonCampaignBattlePaysAndAdvancesAndItsResultsMenuRetriesTheSameNode()
    {
        GameManager game = LoggedIn();
        HeroData hero = player.Squad.Heroes[1];
        int xp = hero.Xp;
        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        SinglePlayerBattleData battle = (SinglePlayerBattleData)game.BattleData;
        Assert.Equal("campaign01_node01", battle.singlePlayerId);
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
        WaitFor(game, GameState.PostEndGame);

        Assert.Equal(BattleResultDataType.PlayerWon, battle.result.result);
        Assert.Equal(1, player.SinglePlayerProgress.GetWonCount(battle.singlePlayerId));
        Assert.Equal(1100, player.Gold);
        Assert.Equal(xp + 15, hero.Xp);
        Assert.Equal("campaign01_node02", player.SinglePlayerProgress.GetNextBattle().Id);
        Control.Wait(3, 0.1f);
        Assert.Equal("100", Control.Find("ResultScreen/Gold/Amount").GetComponent<GUI3DText>().Text);

        Control.Touch(Control.Find("ResultScreen/Menu/Retry"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        Assert.NotSame(battle, game.BattleData);
        Assert.Equal("campaign01_node01", ((SinglePlayerBattleData)game.BattleData).singlePlayerId);
    }

    [Fact]
    public void BattleWithoutEnergyIsRefusedUntilARechargeWithGemsFillsIt()
    {
        GameManager game = LoggedIn();
        player.SetSinglePlayerEnergy(0, GameServer.Instance.ServerTime);
        bool created = true;
        GameServer.Instance.CreateSinglePlayerBattle(player.SinglePlayerProgress.GetNextBattle(), 120, (ok, battle) => created = ok);
        Control.Wait(1.2f, 0.1f);
        Assert.False(created);

        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        Control.Touch(Control.Find("RechargeEnergyPopup/Recharge"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        Assert.Equal(50 - GameConstants.EnergyFullRecoveryCostGems, player.Gems);
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
    }
}
