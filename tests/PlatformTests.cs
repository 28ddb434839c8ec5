/*
 * Checks services that depend on the platform. It covers which backend address BlackLordInfo picks
 * for each selector, the events reported to AnalyticsWrapper for accepted requests, and the local
 * notifications scheduled when the game goes to the background. It also covers asset bundle
 * loading checked against a checksum list. The helpers clear AnalyticsWrapper.Events just before
 * the requests under test, so only their reports remain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevToDev;
using UnityEngine;
using Xunit;

public class PlatformTests
{
    // A BlackLordInfo as a scene holds it: its fields set before it wakes.
    static string Backend(BlackLordInfo.BackendSelector selector)
    {
        GameObject go = new GameObject("BlackLordInfo");
        // Adding the component to an inactive object delays its wake-up until SetActive(true), so
        // the selector and addresses are in place when it reads them.
        go.SetActive(false);
        BlackLordInfo info = go.AddComponent<BlackLordInfo>();
        info.beSelector = selector;
        // Each address is a distinct label, so the returned value shows which one the selector
        // chose.
        info.backendAddressKongregate = "kongregate backend";
        info.backendAddressElse = "other backend";
        info.backendAddressDev = "dev backend";
        go.SetActive(true);
        return info.BackendAddress;
    }

    // A new player logged in who starts the mines' upgrade, and the treasury's over the limit.
    static void UpgradingMines()
    {
        StartTests.Start(true);
        StartTests.LogIn();
        BuildingsData buildings = GameManager.Instance.LoginData.playerData.Buildings;
        AnalyticsWrapper.Events.Clear();
        // Only the mines upgrade is accepted, so the tests that use this helper expect a single
        // upgrade event.
        GameServer.Instance.StartBuildingUpgrade(buildings.Mines, GameServer.Instance.ServerTime, ok => { });
        GameServer.Instance.StartBuildingUpgrade(buildings.Treasury, GameServer.Instance.ServerTime, ok => { });
        Control.Wait(1.2f, 0.1f);
    }

    [Fact]
    public void TheConfigPicksThePlatformAndTheBackendItsSelectorNames()
    {
        Control.Reset();
        // PlatformSelect returns the address for the configured platform, while DevEnv returns the
        // dev address whatever the platform is.
        Assert.Equal(PlatformType.PLATFORM_KONGREGATE, PlatformManager.CurrentPlatform);
        Assert.Equal("kongregate backend", Backend(BlackLordInfo.BackendSelector.PlatformSelect));
        Assert.Equal("dev backend", Backend(BlackLordInfo.BackendSelector.DevEnv));
    }

    [Fact]
    public void AnAcceptedRequestReportsItsEventWithItsFieldsAndARefusedOneNone()
    {
        UpgradingMines();
        KeyValuePair<string, Dictionary<string, object>> report = Assert.Single(AnalyticsWrapper.Events);
        Assert.Equal("BuildingUpgradeStart", report.Key);
        // The report carries the upgrade's cost in gold and gems, the building's name in lower
        // case and its current level, which is 1 for a new player.
        Assert.Equal(new Dictionary<string, object> { { "gold", 500 }, { "gems", 0 }, { "building", "mines" }, { "level", 1 } }, report.Value);
    }

    [Fact]
    public void BuyingGoldWithGemsAndAMultiplayerBattlesEndReachDevToDevWithTheirFields()
    {
        StartTests.Start(true);
        StartTests.LogIn();
        GameManager.Instance.LoginData.playerData.HonorPoints = 1000;
        MultiplayerTests.Rival("rival", 1200);
        AnalyticsWrapper.Events.Clear();
        // Gold is bought with gems, a shop entry is bought at a given server time, and a fight is
        // won; the reports arrive in that same order.
        GameServer.Instance.BuyResources(KeyValueCollection.Parse("gold:250"), ok => { });
        GameServer.Instance.BuyShop(ShopMasterList.Instance.GetEntry("gold_small"), 1234, null, (ok, results) => { });
        MultiplayerTests.Fight("rival", BattleResultDataType.PlayerWon);
        Assert.Equal(new[] { "ResourcesBought", "ShopBought", "BattleEnded" }, AnalyticsWrapper.Events.ConvertAll(report => report.Key));
        // The bought amount is reported as the parsed text "250", while the gem cost is the
        // integer 3.
        Assert.Equal(new Dictionary<string, object> { { "gold", "250" }, { "gems", 3 } }, AnalyticsWrapper.Events[0].Value);
        Assert.Equal(new Dictionary<string, object> { { "shopEntry", "gold_small" }, { "serverTime", 1234 }, { "prizes", "Gold::1000" }, { "context", null } }, AnalyticsWrapper.Events[1].Value);
        Dictionary<string, object> ended = AnalyticsWrapper.Events[2].Value;
        // The prize list holds 500 gold plus 10 and 50 gems, which matches the reported gold 500
        // and gems 60. The report also names the battle data type and the result.
        Assert.Equal(new object[] { 500, 60, "MultiplayerBattleData", "PlayerWon", "Gold::500,Gems::10,Gems::50" }, new[] { ended["gold"], ended["gems"], ended["battleType"], ended["result"], ended["prizes"] });
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesEachProvidersReminderSpacedAndComingBackClearsThem()
    {
        StartTests.Start(true);
        // Going to the background before any login schedules nothing.
        Control.Pause(true);
        Assert.Empty(LocalNotifications.Scheduled);
        Control.Pause(false);

        UpgradingMines();
        // The spacing is raised only while the pause schedules reminders, then set back to 0. The
        // check on the second fire date measures it.
        GameConstants.MinTimeBetweenLocalNotifications = 100000;
        Control.Pause(true);
        GameConstants.MinTimeBetweenLocalNotifications = 0;
        Assert.Equal(new[] { "Your building's upgrade is done", "Your mines are full of gold" }, LocalNotifications.Scheduled.ConvertAll(n => n.body));
        // The upgrade reminder fires more than 50 seconds from now, so it follows the upgrade's
        // remaining time rather than firing at once.
        Assert.True(LocalNotifications.Scheduled[0].fireDate > DateTime.Now.AddSeconds(50));
        Assert.True(LocalNotifications.Scheduled[1].fireDate >= LocalNotifications.Scheduled[0].fireDate.AddSeconds(100000));
        Control.Pause(false);
        // Returning to the foreground cancels every scheduled reminder.
        Assert.Empty(LocalNotifications.Scheduled);
    }

    [Fact]
    public void ABundleLoadsOnceWhenItMatchesItsChecksumAndAMissingOneFailsWithItsError()
    {
        Control.Reset();
        // The root address points at the parent folder. The error path below shows that the
        // manager looks for the bundle name plus .unity3d in its web subfolder.
        string folder = Path.Combine(Directory.CreateTempSubdirectory().FullName, "web");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "hero.unity3d"), "123456789");
        // bad.unity3d is one byte shorter than hero.unity3d but is listed with the same checksum.
        // The assertion below shows its callback has not run.
        File.WriteAllText(Path.Combine(folder, "bad.unity3d"), "12345678");
        // 3421780262 is the CRC-32 of "123456789".
        File.WriteAllText(Path.Combine(folder, "crcs.txt"), "hero.unity3d 3421780262\nbad.unity3d 3421780262\n");
        AssetBundleManager manager = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
        manager.bundleRootAddressKongregate = new Uri(Path.GetDirectoryName(folder) + "/").AbsoluteUri;
        AssetBundle hero = null;
        List<string> answers = new List<string>();
        manager.LoadAssetBundle("hero", (ok, error, bundle) => hero = bundle);
        manager.LoadAssetBundle("missing", (ok, error, bundle) => answers.Add(ok + ": " + error));
        manager.LoadAssetBundle("bad", (ok, error, bundle) => answers.Add("bad"));
        Control.Wait(0.5f, 0.1f);
        Assert.NotNull(hero);
        Assert.Equal(new[] { "False: Couldn't open file " + Path.Combine(folder, "missing.unity3d") }, answers);

        File.Delete(Path.Combine(folder, "hero.unity3d"));
        // With the file deleted, loading hero again answers at once, with no frames stepped, and
        // returns the same bundle. A loaded bundle is therefore kept and served without reading
        // the file again.
        manager.LoadAssetBundle("hero", (ok, error, bundle) => answers.Add(ok + ": " + (bundle == hero)));
        Assert.Equal("True: True", answers[1]);
    }
}
