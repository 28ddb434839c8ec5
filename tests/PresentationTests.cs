/*
 * Tests the presentation layer through the Control harness: each fact builds a small scene of
 * GameObjects, advances time with Control.Step or Control.Wait, and checks active flags,
 * rigidbodies, positions or spawned children. The facts cover quality switching, hero ragdolls and
 * debris, a fixed-point benchmark, an animated camera, a bow's attack preview, a feedback panel
 * and a web preloader. Most facts call Control.Reset before building their objects. The ragdoll
 * fact instead starts a fresh GameManager on battle 7 from BattleTests.
 */
using System.Collections.Generic;
using System.Linq;
using DeterministicSimulation;
using UnityEngine;
using Xunit;

public class PresentationTests
{
    /// <summary>
    /// Builds one entry of a SwitchByQuality elements array, pairing a quality level with the
    /// object shown for that level.
    /// </summary>
    static SwitchByQuality.QualityElement Element(Quality quality, GameObject gameObject)
    {
        SwitchByQuality.QualityElement element = new SwitchByQuality.QualityElement();
        element.quality = quality;
        element.gameObject = gameObject;
        return element;
    }

    [Fact]
    public void QualityChosenAtStartSwitchesOffWhatIsMarkedForAnother()
    {
        // HIGH is placed on QualityEntry.instance before the GameManager is created and cleared
        // right after. The switchers built later must still see HIGH, so the chosen quality has to
        // outlast that entry.
        Control.Reset();
        QualityEntry.instance = new QualityEntry();
        QualityEntry.instance.value = Quality.HIGH;
        new GameObject("GameManager").AddComponent<GameManager>();
        QualityEntry.instance = null;
        GameObject low = new GameObject("Low");
        GameObject high = new GameObject("High");
        GameObject switcher = new GameObject("Switch");
        // The switcher and the ultra object are built inactive and activated only after their
        // components are configured. Whatever they do on activation therefore sees the elements
        // array and the quality already set.
        switcher.SetActive(false);
        switcher.AddComponent<SwitchByQuality>().elements = new[] { Element(Quality.LOW, low), Element(Quality.HIGH, high) };
        GameObject ultra = new GameObject("Ultra");
        ultra.SetActive(false);
        ultra.AddComponent<EnableGameObjectByQuality>().quality = Quality.ULTRA;
        switcher.SetActive(true);
        ultra.SetActive(true);

        // With HIGH chosen, the LOW element is off, the HIGH element stays on, and the object
        // marked ULTRA has turned itself off.
        Assert.False(low.activeSelf);
        Assert.True(high.activeSelf);
        Assert.False(ultra.activeSelf);
    }

    [Fact]
    public void DeadHerosViewFallsAsRagdollAndItsDebrisIsGoneAfterItsLifeTime()
    {
        MultiplayerBattleData battle = BattleTests.Battle(7);
        new GameObject("GameManager").AddComponent<GameManager>().StartBattle(battle, GameMode.Multiplayer);
        Control.Step(0.1f);
        List<Avatar> avatars = SimulationView.Instance.BattleSimulation.Simulation.GetManager<AvatarsManager>().Avatars;
        // Steps in 0.1 s increments until at least one avatar is no longer alive.
        while (avatars.TrueForAll(avatar => avatar.IsAlive))
        {
            Control.Step(0.1f);
        }
        SimulationView.Instance.paused = true;
        foreach (Avatar avatar in avatars)
        {
            Transform view = SimulationView.Instance.GetEntityView(avatar.EntityId).transform;
            // A living avatar's Hips and Prop rigidbodies stay kinematic, while a dead one's are
            // not, so physics moves them as a ragdoll.
            Assert.Equal(avatar.IsAlive, view.Find("View/Hips").GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(avatar.IsAlive, view.Find("View/Prop").GetComponent<Rigidbody>().isKinematic);
        }
        // The death has left debris under DebrisManager and at least one root object carrying a
        // Particle.
        Assert.NotEmpty(DebrisManager.Instance.GetComponentsInChildren<DebrisElement>());
        Assert.Contains(Control.Roots, root => root.GetComponent<Particle>() != null);
        // 3.5 s in 0.1 s steps must be enough for every debris element and particle to be removed.
        Control.Wait(3.5f, 0.1f);

        Assert.Empty(DebrisManager.Instance.GetComponentsInChildren<DebrisElement>());
        Assert.DoesNotContain(Control.Roots, root => root.GetComponent<Particle>() != null);
    }

    [Fact]
    public void BenchmarkRunnersFixedPointRunGivesTheSameResultTwice()
    {
        Control.Reset();
        // Each run adds a fresh BenchmarkRunner and lets one 0.1 s step run it. The static
        // FTestBenchmark.fixedResult is then read.
        List<fint> results = new List<fint>();
        for (int run = 0; run < 2; run++)
        {
            new GameObject("Benchmark").AddComponent<BenchmarkRunner>();
            Control.Step(0.1f);
            results.Add(FTestBenchmark.fixedResult);
        }

        // The fixed-point result must be exactly 3712500, identical on both runs, and must convert
        // to a float equal to the float benchmark's result.
        Assert.Equal((fint)3712500, results[0]);
        Assert.Equal(results[0], results[1]);
        Assert.Equal(FTestBenchmark.floatResult, results[1].ToFloat());
    }

    [Fact]
    public void AnimatedCameraPlaysAndStopsBackAtItsParentsOrigin()
    {
        Control.Reset();
        // The rig sits at (1, 2, 3). After Stop the camera's world position must be that point,
        // which means a local offset of zero under the rig.
        Transform rig = new GameObject("Rig").transform;
        rig.position = new Vector3(1, 2, 3);
        GameObject cam = new GameObject("Camera");
        cam.transform.SetParent(rig);
        Animator animator = cam.AddComponent<Animator>();
        AnimatorCamera animated = cam.AddComponent<AnimatorCamera>();
        animated.Play();
        Assert.True(animator.enabled);
        // Between Play and Stop the camera is moved under another parent with local offset (5, 5,
        // 5). Stop must undo both, putting it back under the rig and at its origin.
        cam.transform.SetParent(new GameObject("Other").transform);
        cam.transform.localPosition = new Vector3(5, 5, 5);
        animated.Stop();

        Assert.False(animator.enabled);
        Assert.Same(rig, cam.transform.parent);
        Assert.Equal(rig.position, cam.transform.position);
    }

    [Fact]
    public void BowWithoutSoundsPreviewsAnAttackWithSound()
    {
        Control.Reset();
        // The bow prefab loaded from Resources has no sounds. Previewing an attack with either
        // first flag must not fail on that, and sounds stays null.
        BowWeaponView bow = Object.Instantiate(Resources.Load<GameObject>("Weapons/bow")).GetComponent<BowWeaponView>();
        bow.OnPreviewAttack(true, true, null);
        bow.OnPreviewAttack(false, true, null);

        Assert.Null(bow.sounds);
    }

    [Fact]
    public void FeedbackPanelDestroyedAndInitializedAgainShowsItsFeedback()
    {
        Control.Reset();
        DamageFeedbackPanel panel = new GameObject("DamageFeedback").AddComponent<DamageFeedbackPanel>();
        // Destroying and initializing the panel again must leave it working: one text feedback
        // then gives exactly one CombatFeedback child.
        panel.GUI3DDestroy();
        panel.GUI3DInit();
        panel.ShowTextFeedback(null, null, new GameObject("Hero"), "Hit");

        Assert.Single(panel.GetComponentsInChildren<CombatFeedback>());
    }

    [Fact]
    public void WebPreloaderMovesItsBarToTheEndAndItsChestEmitsItsCoins()
    {
        Control.Reset();
        GameObject root = new GameObject("Preloader");
        // Everything is wired while the root is inactive, then activated, so the preloader and the
        // chest start with their references set.
        root.SetActive(false);
        WebPreloader preloader = root.AddComponent<WebPreloader>();
        preloader.progressTransform = new GameObject("Bar").transform;
        preloader.progressEndTransform = new GameObject("End").transform;
        preloader.progressEndTransform.position = new Vector3(10, 0, 0);
        root.AddComponent<Animation>();
        WebPreloaderChest chest = root.AddComponent<WebPreloaderChest>();
        chest.coinAmount = 3;
        GameObject coin = new GameObject("Coin");
        // The coin template stays inactive, and the final count looks only at active root
        // LoaderCoins, so the template itself is not counted.
        coin.SetActive(false);
        coin.AddComponent<Rigidbody>();
        chest.coinPrefab = coin.AddComponent<LoaderCoin>();
        root.SetActive(true);
        Control.Step(0.5f);
        // After 0.5 s the bar is halfway from the origin to End at x = 10, so at x = 5. After one
        // more second it has reached End.
        Assert.Equal(new Vector3(5, 0, 0), preloader.progressTransform.position);
        Control.Step(1);

        Assert.Equal(preloader.progressEndTransform.position, preloader.progressTransform.position);
        // A coinAmount of 3 gives exactly three active root coins.
        Assert.Equal(3, Control.Roots.Count(r => r.gameObject.activeSelf && r.GetComponent<LoaderCoin>() != null));
    }
}
