using DeterministicSimulation;

public static class WorldMapObjectUtility
{
    public static void SetupUnitSlowProps(Avatar avatar, IntVector2 size, IntVector2 spawnCell, IntVector2? endCell, WorldMap worldMap)
    {
    }
}
