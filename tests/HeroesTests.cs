/*
 * Tests of the squad's deploy list, gear, boosts and saved state, run against a freshly started
 * player. NewHero adds identical level-one heroes by id so deploy slots can be filled, PickGear
 * drives the Hall of Heroes gear picker, and the last test starts the game again to show that
 * server-side changes are found in the resumed player's data. The deploy list is checked as an
 * ordered list of hero ids, so each step's position matters.
 */
using UnityEngine;
using Xunit;

public class HeroesTests
{
    static PlayerData LoggedInPlayer()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    static HeroData NewHero(SquadData squad, int id)
    {
        HeroData hero = new HeroData(id);
        hero.SetAvatarId("thief014");
        hero.SetLevel(1);
        squad.AddHero(hero, false);
        return hero;
    }

    [Fact]
    public void DeployingPastFiveOrTheSlotCapacityIsRefusedAndRemovingFreesASlot()
    {
        SquadData squad = LoggedInPlayer().Squad;
        GameServer server = GameServer.Instance;
        HeroData fourth = NewHero(squad, 4);
        // Index 3 is past the squad's slot capacity, so the fourth hero cannot be deployed there.
        Assert.False(FortressTests.Answer(done => server.AddHeroToSquadDeployList(fourth, 3, done)));
        Assert.True(FortressTests.Answer(done => server.RemoveHeroFromSquadDeployList(squad.Heroes[0], done)));
        // With one hero removed, index 2 comes after the two remaining ids, giving 2, 3, 4.
        Assert.True(FortressTests.Answer(done => server.AddHeroToSquadDeployList(fourth, 2, done)));
        Assert.Equal(new[] { 2, 3, 4 }, squad.DeployHeroesIds);

        // Raising the capacity leaves a limit of five deployed heroes, which the sixth add hits.
        squad.SlotsCapacity = 10;
        Assert.True(FortressTests.Answer(done => server.AddHeroToSquadDeployList(squad.Heroes[0], 3, done)));
        Assert.True(FortressTests.Answer(done => server.AddHeroToSquadDeployList(NewHero(squad, 5), 4, done)));
        Assert.False(FortressTests.Answer(done => server.AddHeroToSquadDeployList(NewHero(squad, 6), 5, done)));
        Assert.Equal(5, squad.DeployHeroesIds.Count);
    }

    static void PickGear(string row, string slot = "Slot1")
    {
        // Picks a slot's hero, opens its gear menu and touches a row of the gear list; the waits
        // let each screen open.
        Control.Touch(Control.Find("HallOfHeroes/" + slot + "/Hero"), 0.1f);
        Control.Touch(Control.Find("HallOfHeroes/Menu/Gear"), 0.1f);
        Control.Wait(2, 0.1f);
        Control.Touch(Control.Find("SelectGear/List/" + row), 0.1f);
        Control.Wait(2, 0.1f);
    }

    [Fact]
    public void GearPickedInSelectGearShowsInTheHallAndTheHerosStatsIsNotPickedForAnotherHeroUntilTheNoneRowTakesItOff()
    {
        PlayerData player = LoggedInPlayer();
        player.Inventory.AddGear(GearMasterList.Instance.GetEntry("leather_armor"));
        Control.Touch(Control.Find("FortressView/HallOfHeroes"), 0.1f);
        Control.Wait(2, 0.1f);
        // None is picked first so the first slot starts with no gear.
        PickGear("None");
        PickGear("leather_armor");
        Assert.Equal("arm +10", Control.Find("HallOfHeroes/Slot1/Gear").GetComponent<GUI3DText>().Text);
        // The same armor picked for the second slot is not equipped twice: it stays listed once.
        PickGear("leather_armor", "Slot2");
        Assert.Single(player.Squad.EquippedGearsIds, "leather_armor");
        Control.Touch(Control.Find("SelectGear/Close"), 0.1f);
        Control.Wait(2, 0.1f);
        Control.Touch(Control.Find("HallOfHeroes/Slot1/Hero"), 0.1f);
        Control.Touch(Control.Find("HallOfHeroes/Menu/View"), 0.1f);
        Control.Wait(2, 0.1f);
        Assert.Equal("+10", Control.Find("ViewHero/Armor/Gear").GetComponent<GUI3DText>().Text);

        System.Collections.Generic.List<GearEntry> gear;
        System.Collections.Generic.List<SelectGearStatus> status;
        int free;
        SelectGearScreen.GetAvailableGearAndStatus(player.Squad.Heroes[0], out gear, out status, out free);
        // For the first hero, the only armor shows as in use.
        Assert.Equal(new[] { SelectGearStatus.InUse }, status);
        Control.Touch(Control.Find("ViewHero/Back"), 0.1f);
        Control.Wait(2, 0.1f);
        PickGear("None");
        Assert.False(Control.Find("HallOfHeroes/Slot1/Gear").activeSelf);
        // After None takes it off, the armor counts as one free item.
        SelectGearScreen.GetAvailableGearAndStatus(player.Squad.Heroes[0], out gear, out status, out free);
        Assert.Equal(1, free);
    }

    [Fact]
    public void ActivatedBoostLeavesTheInventoryForTheSquadUntilItsTimeEnds()
    {
        PlayerData player = LoggedInPlayer();
        BoostEntry boost = BoostMasterList.Instance.GetEntry("might_boost");
        player.Inventory.AddBoost(boost);
        int now = GameServer.Instance.ServerTime;
        // The boost is taken from the inventory and runs from the given time for its duration.
        Assert.True(FortressTests.Answer(done => GameServer.Instance.ActivateBoost(boost, 0, now, done)));
        Assert.Empty(player.Inventory.Boosts);
        Assert.Equal(now + boost.Duration, player.Squad.ActiveBoosts[0].ExpirationTime);
        // One second before its expiration the boost stays; at the expiration time itself it is
        // removed.
        player.Squad.RemoveExpiredBoosts(now + boost.Duration - 1);
        Assert.Single(player.Squad.ActiveBoosts);
        player.Squad.RemoveExpiredBoosts(now + boost.Duration);
        Assert.Empty(player.Squad.ActiveBoosts);
    }

    [Fact]
    public void SellingGearPaysItsPriceAndTakesItOffTheSlotWearingIt()
    {
        PlayerData player = LoggedInPlayer();
        GearEntry sword = GearMasterList.Instance.GetEntry("iron_sword");
        player.Inventory.AddGear(sword);
        player.Squad.EquipGear(sword, 1);
        Assert.True(FortressTests.Answer(done => GameServer.Instance.SellGear(sword, done)));
        // The asserts assume a new player starts with 1000 gold, so the sale adds exactly the sell
        // price.
        Assert.Equal(1000 + sword.SellPriceGold, player.Gold);
        Assert.Empty(player.Inventory.Gears);
        // The sold sword was on slot 1, which is now empty.
        Assert.Null(player.Squad.EquippedGearsIds[1]);
    }

    [Fact]
    public void AHiredHeroTheHallsEditAndEquippedGearAreFoundAfterANewStart()
    {
        PlayerData player = LoggedInPlayer();
        GameServer server = GameServer.Instance;
        HeroData hired = EconomyTests.Answer<TavernHireData>(done => server.HireTavernHero(HireType.Bronze, done)).hero;
        Assert.True(FortressTests.Answer(done => server.AddHeroToSquadDeployList(hired, 0, done)));
        GearEntry armor = GearMasterList.Instance.GetEntry("leather_armor");
        player.Inventory.AddGear(armor);
        Assert.True(FortressTests.Answer(done => server.EquipGear(armor, 0, done)));

        // Start(false) resumes the same player, whose squad is rebuilt as a new object from saved
        // data.
        GameManager game = StartTests.Start(false);
        StartTests.LogIn();
        SquadData squad = game.LoginData.playerData.Squad;
        Assert.NotSame(player.Squad, squad);
        Assert.Equal(hired.AvatarId, squad.Heroes.Find(hero => hero.Id == hired.Id).AvatarId);
        // Deploying the hired hero at index 0 replaced the first id and kept 2 and 3.
        Assert.Equal(new[] { hired.Id, 2, 3 }, squad.DeployHeroesIds);
        Assert.Equal("leather_armor", squad.EquippedGearsIds[0]);
    }
}
