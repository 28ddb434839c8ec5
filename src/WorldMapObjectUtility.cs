using DeterministicSimulation;

public static class WorldMapObjectUtility
{
    /// <summary>
    /// The view props of an avatar placed on the map: it ends on its end cell, or on its spawn
    /// cell when it has none, and starts right on its spawn cell.
    /// </summary>
    public static void SetupUnitSlowProps(Avatar avatar, IntVector2 size, IntVector2 spawnCell, IntVector2? endCell, WorldMap worldMap)
    {
        IntVector2 cell = endCell ?? spawnCell;
        avatar.AvatarWorldMapViewProps = new AvatarViewProps();
        avatar.AvatarWorldMapViewProps.endPosition = avatar.Simulation.GetManager<World>().GetCellCenterPosition(cell.x, cell.y);
    }
}
