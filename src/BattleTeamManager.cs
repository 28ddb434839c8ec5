using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// One team of the battle: the parameters of its deployed heroes in deploy order, the stats its
/// members share, and its end stats.
/// </summary>
public class BattleTeamManager : SimulationComponentManager
{
    public AvatarParameters[] SortedAvatars;

    private AvatarTeam avatarTeam;
    private AvatarsManager avatarsManager;
    private List<AttributeModifiers> memberStats = new List<AttributeModifiers>();

    protected override void OnInit(object parameters)
    {
        BattleTeamManagerParameters p = (BattleTeamManagerParameters)parameters;
        key = avatarTeam = p.avatarTeam;
        // The team is added after the template's managers and used before the simulation's
        // second Init, so the avatars manager is found here.
        avatarsManager = simulation.GetManager<AvatarsManager>();

        List<int> deployHeroesIds = p.battleTeam.DeployHeroesIds;
        SortedAvatars = new AvatarParameters[deployHeroesIds.Count];
        for (int i = 0; i < deployHeroesIds.Count; i++)
        {
            int id = deployHeroesIds[i];
            HeroData hero = p.battleTeam.Heroes.Find(h => h.Id == id);
            SortedAvatars[i] = CreateAvatarParameters(hero, p.automaticSkillActivation);
            // The hero's gear and the squad's boosts count in battle.
            List<AttributeModifier> gear = new List<AttributeModifier>();
            foreach (AttributeModifiers modifiers in p.battleTeam.GetGearModifiers(hero))
                gear.AddRange(modifiers.Modifiers);
            SortedAvatars[i].attributeModifiers = new AttributeModifiers(gear.ToArray());
        }
    }

    /// <summary>
    /// The level rows are those of the hero's level, the view row that of its quality.
    /// </summary>
    private AvatarParameters CreateAvatarParameters(HeroData hero, bool automaticSkillActivation)
    {
        AvatarEntry avatarEntry = AvatarMasterList.Instance.GetEntry(hero.AvatarId);
        WeaponLevelEntry weaponLevelEntry = WeaponLevelMasterList.Instance.GetEntry(avatarEntry.WeaponId + "_" + hero.Level);
        if (weaponLevelEntry.ProjectileId != null)
            weaponLevelEntry.Projectile = ProjectileMasterList.Instance.GetEntry(weaponLevelEntry.ProjectileId);

        AvatarParameters parameters = new AvatarParameters();
        parameters.id = hero.Id;
        parameters.team = avatarTeam;
        parameters.quality = hero.Quality;
        parameters.automaticSkillActivation = automaticSkillActivation;
        parameters.avatarEntry = avatarEntry;
        parameters.avatarLevelEntry = AvatarLevelMasterList.Instance.GetEntry(hero.AvatarId + "_" + hero.Level);
        parameters.avatarViewEntry = AvatarViewMasterList.Instance.GetEntry(hero.AvatarId + "_" + hero.Quality);
        parameters.weaponEntry = WeaponMasterList.Instance.GetEntry(avatarEntry.WeaponId);
        parameters.weaponLevelEntry = weaponLevelEntry;
        parameters.weaponViewEntry = WeaponViewMasterList.Instance.GetEntry(avatarEntry.WeaponId);
        parameters.attributeModifiers = new AttributeModifiers();

        AvatarLevelParametersEntry levelParameters = AvatarLevelParametersMasterList.Instance.GetEntry(hero.Level.ToString());
        parameters.activeSkill = GetSkill(hero, 0, avatarEntry.ActiveSkillId);
        parameters.passiveSkill1 = GetSkill(hero, 1, avatarEntry.PassiveSkill1Id);
        parameters.passiveSkill2 = GetSkill(hero, 2, avatarEntry.PassiveSkill2Id);
        if (levelParameters != null)
        {
            parameters.activeSkillLevel = levelParameters.ActiveSkillLevel;
            parameters.passiveSkill1Level = levelParameters.PassiveSkill1Level;
            parameters.passiveSkill2Level = levelParameters.PassiveSkill2Level;
        }
        return parameters;
    }

    /// <summary>
    /// The hero's skill of that slot, else the avatar's own.
    /// </summary>
    private static SkillEntry GetSkill(HeroData hero, int slot, string avatarSkillId)
    {
        string id = (hero.SkillIds != null && string.IsNullOrEmpty(hero.SkillIds[slot]) == false) ? hero.SkillIds[slot] : avatarSkillId;
        return string.IsNullOrEmpty(id) ? null : SkillMasterList.Instance.GetEntry(id);
    }

    public void AddMemberStats(List<AttributeModifiers> stats)
    {
        memberStats.AddRange(stats);
    }

    /// <summary>
    /// Gives the team's avatars the stats added so far, at full health.
    /// </summary>
    public void CalculateStats()
    {
        foreach (Avatar avatar in avatarsManager.Avatars)
        {
            if (avatar.Team != avatarTeam)
                continue;
            foreach (AttributeModifiers stats in memberStats)
                avatar.AddDynamicAttributeModifiers(stats);
            avatar.SetHealthPercent(100);
        }
    }

    /// <summary>
    /// The living avatars with their health, the dead, and each avatar's kills by its id.
    /// </summary>
    public BattleTeamEndStats GetEndStats()
    {
        BattleTeamEndStats stats = new BattleTeamEndStats();
        stats.HeroesAliveId = new List<int>();
        stats.HeroesAliveHealth = new List<fint>();
        stats.KilledEnemiesById = new Dictionary<int, int>();
        foreach (Avatar avatar in avatarsManager.Avatars)
        {
            if (avatar.Team != avatarTeam)
                continue;
            stats.Heroes++;
            stats.MaxHealth += avatar.MaxHealth;
            stats.KilledEnemiesById[avatar.Id] = avatar.KilledEnemies;
            if (avatar.IsAlive)
            {
                stats.HeroesAlive++;
                stats.FinalHealth += avatar.Health;
                stats.HeroesAliveId.Add(avatar.Id);
                stats.HeroesAliveHealth.Add(avatar.Health);
            }
            else
            {
                stats.HeroesDead++;
            }
        }
        return stats;
    }
}
