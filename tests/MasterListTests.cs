/*
 * Asks a fresh GameServer for the building and avatar-level master lists. After waiting for both
 * callbacks, it checks their shipped rows and that the building list also became
 * BuildingMasterList.Instance.
 */
using UnityEngine;
using Xunit;

public class MasterListTests
{
    [Fact]
    public void ReadsReturnTheShippedRowsAndSetTheListInstances()
    {
        Control.Reset();
        GameServer server = new GameObject("GameServer").AddComponent<GameServer>();
        BuildingMasterList buildings = null;
        AvatarLevelMasterList avatarLevels = null;
        server.ReadBuildingsMasterList((ok, list) => buildings = list);
        server.ReadAvatarsLevelsMasterList((ok, list) => avatarLevels = list);

        // The callbacks ignore the ok flag, so a failed read shows up as a null list in the
        // assertions below.
        Control.Wait(7f, 0.1f);

        Assert.Equal(10, buildings.GetEntries().Count);
        Assert.Equal("Mines", buildings.GetEntry(BuildingData.MINES_ID).Name);
        Assert.Same(buildings, BuildingMasterList.Instance);
        AvatarLevelEntry level = avatarLevels.GetEntry("mage01_2");
        Assert.Equal("mage01", level.AvatarId);
        Assert.Equal(2, level.Level);
    }
}
