/*
 * Tests of the Sage Tower fusion, hero sacrifice and tavern hiring, each through GameServer and,
 * for fusion, also through its screens. LoggedIn starts a fresh player, and NewHero puts heroes
 * with a chosen avatar and quality straight into that player's squad so a test can spend them.
 * Balances are set to an exact amount before paid requests, so each assert shows both the price
 * and that a refusal takes nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroFusionTests
{
    static PlayerData LoggedIn()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    static void Touch(string path)
    {
        // Touches with a 0.5 second hold and no settle wait; tests add their own waits where a
        // screen must open.
        Control.Touch(Control.Find(path), 0.5f);
    }

    static HeroData NewHero(PlayerData player, int id, string avatarId, HeroQuality quality)
    {
        // A hero built outside the server, so its id must not clash with the starting squad's
        // heroes.
        HeroData hero = new HeroData(id);
        hero.SetAvatarId(avatarId);
        hero.SetQuality(quality);
        player.Squad.AddHero(hero, false);
        return hero;
    }

    [Fact]
    public void FusionOfTwoPickedHeroesEndsAfterItsTimeOrAtOnceForGemsWithTheFusedHero()
    {
        PlayerData player = LoggedIn();
        GameServer server = GameServer.Instance;
        List<HeroData> heroes = player.Squad.Heroes;
        HeroData mage = heroes.Find(hero => hero.AvatarId == "mage01");
        HeroData dwarf = heroes.Find(hero => hero.AvatarId == "dwarf01");
        int gold = player.Gold;
        Touch("FortressView/SageTower");
        // Result opens the list of fusions, and the fusion picked from it sets which heroes the
        // two slots ask for.
        Touch("SageTower/Result");
        Touch("SelectFusion/List/fusion_mage_dwarf");
        Touch("SageTower/Hero1");
        Touch("HeroPickerPopup/mage01");
        Touch("SageTower/Hero2");
        Touch("HeroPickerPopup/dwarf01");
        Touch("SageTower/Start");
        Control.Wait(1.2f, 0.1f);
        // The fusion's gold is taken at start, and both heroes leave the squad while they fuse.
        Assert.Equal(gold - 400, player.Gold);
        Assert.DoesNotContain(mage, heroes);
        Assert.DoesNotContain(dwarf, heroes);
        // Ending the fusion before its time is refused.
        Assert.Null(EconomyTests.Answer<HeroData>(done => server.EndHeroCombination(server.ServerTime, done)));

        // Advances game time in one-minute steps past the fusion's time; the short wait after lets
        // the completion popup open.
        Control.Wait(7260, 60);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal("warrior027 Quality2", Control.Find("FusionCompletePopup/Hero").GetComponent<GUI3DText>().Text);
        Assert.Equal(HeroQuality.Quality2, heroes.Find(hero => hero.AvatarId == "warrior027").Quality);
        // The tower is free again once the fused hero is delivered.
        Assert.False(player.Buildings.SageTower.IsCombining);
        Touch("FusionCompletePopup/Ok");
        Touch("SageTower/Close");
        Control.Wait(3, 0.1f);
        Assert.True(Control.Find("FortressTopBar").activeSelf && Control.Find("FortressView").activeSelf);

        AvatarCombinationEntry fusion = AvatarCombinationMasterList.Instance.GetEntry("fusion_mage_dwarf");
        HeroData mage2 = NewHero(player, 90, "mage01", HeroQuality.Quality1);
        HeroData dwarf2 = NewHero(player, 91, "dwarf01", HeroQuality.Quality1);
        Assert.True(FortressTests.Answer(done => server.StartHeroCombination(fusion, mage2, dwarf2, server.ServerTime, done)));
        // A second fusion cannot start while one is running.
        Assert.False(FortressTests.Answer(done => server.StartHeroCombination(fusion, mage2, dwarf2, server.ServerTime, done)));
        player.Gems = 19;
        // With 19 gems the speed-up is refused; with 20 it completes at once and spends all 20.
        Assert.Null(EconomyTests.Answer<HeroData>(done => server.SpeedupHeroCombination(server.ServerTime, done)));
        player.Gems = 20;
        HeroData fused = EconomyTests.Answer<HeroData>(done => server.SpeedupHeroCombination(server.ServerTime, done));
        Assert.Equal(HeroQuality.Quality1, fused.Quality);
        Assert.Contains(fused, heroes);
        Assert.Equal(0, player.Gems);
    }

    [Fact]
    public void SacrificeRaisesTheQualityForItsGoldAndIsRefusedWithoutIt()
    {
        PlayerData player = LoggedIn();
        GameServer server = GameServer.Instance;
        HeroData target = NewHero(player, 90, "mage01", HeroQuality.Quality1);
        HeroData[] sacrificed = { NewHero(player, 91, "dwarf01", HeroQuality.Quality1), NewHero(player, 92, "dwarf01", HeroQuality.Quality2) };
        player.Gold = 200;
        // Sacrifice returns the same target object with its quality raised.
        Assert.Same(target, EconomyTests.Answer<HeroData>(done => server.SacrificeHeroes(target, sacrificed, done)));
        Assert.Equal(HeroQuality.Quality2, target.Quality);
        Assert.Equal(1, target.QualityPoints);
        Assert.DoesNotContain(sacrificed[0], player.Squad.Heroes);
        // Two sacrificed heroes cost all 200 gold.
        Assert.Equal(0, player.Gold);

        HeroData[] another = { NewHero(player, 93, "dwarf01", HeroQuality.Quality1) };
        player.Gold = 99;
        // With 99 gold one hero cannot be sacrificed, and neither the squad nor the target's
        // points change.
        Assert.Null(EconomyTests.Answer<HeroData>(done => server.SacrificeHeroes(target, another, done)));
        Assert.Contains(another[0], player.Squad.Heroes);
        Assert.Equal(1, target.QualityPoints);
    }

    [Fact]
    public void HirePaysItsTypesPriceForAHeroOfItsQualityAndIsRefusedWithoutIt()
    {
        PlayerData player = LoggedIn();
        GameServer server = GameServer.Instance;
        player.Gold = 300;
        // A bronze hire costs all 300 gold and gives a Quality1 hero.
        TavernHireData hire = EconomyTests.Answer<TavernHireData>(done => server.HireTavernHero(HireType.Bronze, done));
        Assert.Contains(hire.hero, player.Squad.Heroes);
        Assert.Equal(HeroQuality.Quality1, hire.hero.Quality);
        Assert.Equal(0, player.Gold);

        int count = player.Squad.Heroes.Count;
        player.Gems = 19;
        // A gold hire is paid in gems: 19 is refused with the squad unchanged, and 20 is spent
        // exactly for a Quality3 hero.
        Assert.Null(EconomyTests.Answer<TavernHireData>(done => server.HireTavernHero(HireType.Gold, done)));
        Assert.Equal(count, player.Squad.Heroes.Count);
        player.Gems = 20;
        Assert.Equal(HeroQuality.Quality3, EconomyTests.Answer<TavernHireData>(done => server.HireTavernHero(HireType.Gold, done)).hero.Quality);
        Assert.Equal(0, player.Gems);
    }
}
