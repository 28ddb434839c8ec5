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
        go.SetActive(false);
        BlackLordInfo info = go.AddComponent<BlackLordInfo>();
        info.beSelector = selector;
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
        GameServer.Instance.StartBuildingUpgrade(buildings.Mines, GameServer.Instance.ServerTime, ok => { });
        GameServer.Instance.StartBuildingUpgrade(buildings.Treasury, GameServer.Instance.ServerTime, ok => { });
        Control.Wait(1.2f, 0.1f);
    }

    [Fact]
    public void TheConfigPicksThePlatformAndTheBackendItsSelectorNames()
    {
        Control.Reset();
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
        Assert.Equal(new Dictionary<string, object> { { "gold", 500 }, { "gems", 0 }, { "building", "mines" }, { "level", 1 } }, report.Value);
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesEachProvidersReminderSpacedAndComingBackClearsThem()
    {
        StartTests.Start(true);
        Control.Pause(true);
        Assert.Empty(LocalNotifications.Scheduled);
        Control.Pause(false);

        UpgradingMines();
        GameConstants.MinTimeBetweenLocalNotifications = 100000;
        Control.Pause(true);
        GameConstants.MinTimeBetweenLocalNotifications = 0;
        Assert.Equal(new[] { "Your building's upgrade is done", "Your mines are full of gold" }, LocalNotifications.Scheduled.ConvertAll(n => n.body));
        Assert.True(LocalNotifications.Scheduled[0].fireDate > DateTime.Now.AddSeconds(50));
        Assert.True(LocalNotifications.Scheduled[1].fireDate >= LocalNotifications.Scheduled[0].fireDate.AddSeconds(100000));
        Control.Pause(false);
        Assert.Empty(LocalNotifications.Scheduled);
    }

    [Fact]
    public void ABundleLoadsOnceWhenItMatchesItsChecksumAndAMissingOneFailsWithItsError()
    {
        Control.Reset();
        string folder = Path.Combine(Directory.CreateTempSubdirectory().FullName, "web");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "hero.unity3d"), "123456789");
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
        manager.LoadAssetBundle("hero", (ok, error, bundle) => answers.Add(ok + ": " + (bundle == hero)));
        Assert.Equal("True: True", answers[1]);
    }
}
