/*
 * Tests start and login. Start resets the scene, optionally forgets the stored player id so that a
 * new player is made, creates the entry object and waits 7 s. LogIn touches the login button and
 * waits 4 s. Other test classes reuse both. The facts check the fortress top bar after a first and
 * a second login, hiding the top bar for the tutorial, and a login refused after the save file is
 * altered.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    // The game as the host starts it, on Kongregate through its portal object; a new player, or the one whose
    // id this device keeps.
    internal static GameManager Start(bool newPlayer, bool kongregate = false)
    {
        Control.Reset();
        if (newPlayer)
        {
            // Without a stored playerId the next login creates a new player.
            PlayerPrefs.DeleteKey("playerId");
        }
        if (kongregate)
        {
            new GameObject("KongregateGameObject").AddComponent<KongregateGameObject>();
        }
        else
        {
            new GameObject("GameManager").AddComponent<GameManager>();
        }
        // 7 s in 0.1 s steps gives startup time to reach the login screen.
        Control.Wait(7, 0.1f);
        return GameManager.Instance;
    }

    internal static void LogIn()
    {
        Control.Touch(Control.Find("Login/LoginButton"), 0.1f);
        Control.Wait(4, 0.1f);
    }

    static string TopBarText(string resource)
    {
        return Control.Find("FortressTopBar/TopBar/" + resource + "/Amount").GetComponent<GUI3DText>().Text;
    }

    [Fact]
    public void LoginButtonReachesTheFortressWithTheNewPlayersCurrenciesAndTheStoredOnesNextTime()
    {
        GameManager game = Start(true);
        // Before login there is no top bar.
        Assert.Null(Control.Find("FortressTopBar"));
        LogIn();
        Assert.Equal(GameState.Fortress, game.State);
        Assert.Equal("Fortress", GUI3DManager.Instance.TransitionManager.CurrentState);
        Assert.Null(Control.Find("Login"));
        Assert.Equal(GameConstants.StartingGold.ToString(), TopBarText("Gold"));
        Assert.Equal(GameConstants.StartingGems.ToString(), TopBarText("Gems"));
        Assert.Equal("0", TopBarText("Honor"));

        PlayerData player = game.LoginData.playerData;
        player.Gold = 1234;
        player.Gems = 56;
        // The changed currencies are stored through DataCache. Start(false) keeps the player id,
        // so the second login loads the same player with 1234 gold and 56 gems.
        DataCache.SetPlayerData(player);
        game = Start(false);
        LogIn();
        Assert.Equal(player.PlayerId, game.LoginData.playerData.PlayerId);
        Assert.Equal("1234", TopBarText("Gold"));
        Assert.Equal("56", TopBarText("Gems"));
    }

    [Fact]
    public void TopBarHidesWhenTheTutorialSaysSo()
    {
        Start(true);
        LogIn();
        Control.Find("FortressTopBar").GetComponent<FortressTopBarScreen>().VisibleInTutorial = false;
        Control.Step(0.1f);
        Assert.False(Control.Find("FortressTopBar/TopBar").activeSelf);
    }

    [Fact]
    public void RefusedLoginStaysOnTheLoginScreen()
    {
        GameManager game = Start(true);
        LogIn();
        string save = Path.Combine(Application.persistentDataPath, game.LoginData.playerData.PlayerId + ".save");
        // Inserting a 9 after the gold key changes the stored gold value in the save file. The
        // next login is refused, and the scene stays on the login screen with no login data.
        File.WriteAllText(save, File.ReadAllText(save).Replace("\"gold\":", "\"gold\":9"));

        game = Start(false);
        LogIn();
        Assert.Equal(GameState.LoginFailed, game.State);
        Assert.Null(game.LoginData);
        Assert.NotNull(Control.Find("Login/LoginButton"));
        Assert.Null(Control.Find("FortressTopBar"));
    }
}
