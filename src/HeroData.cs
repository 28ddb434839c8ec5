/*
 * Holds one hero's identity, avatar, quality, level and experience, each set through its own
 * setter. It applies two kinds of growth: battle or training experience raises the level along the
 * avatar level tables, and sacrifices raise the quality. Both loops carry leftover points forward,
 * so one large gain can raise several steps at once.
 */
using UnityEngine;

public class HeroData
{
    private SquadData squad;
    private string avatarId;
    private HeroQuality quality;
    private int id;
    private int level;
    private int xp;
    private int nameId;
    private int killCount;
    private int qualityPoints;
    private string[] skillIds;

    public HeroData(int id)
    {
        this.id = id;
    }

    public int Id
    {
        get { return id; }
    }

    public string AvatarId
    {
        get { return avatarId; }
    }

    public HeroQuality Quality
    {
        get { return quality; }
    }

    public int Level
    {
        get { return level; }
    }

    public int Xp
    {
        get { return xp; }
    }

    public int QualityPoints
    {
        get { return qualityPoints; }
    }

    /// <summary>
    /// The ids of the active skill and the two passive ones; null or empty where the avatar's own
    /// skill is used.
    /// </summary>
    public string[] SkillIds
    {
        get { return skillIds; }
    }

    public void SetSkillIds(string[] skillIds)
    {
        this.skillIds = skillIds;
    }

    public void SetId(int id)
    {
        this.id = id;
    }

    public void SetAvatar(AvatarEntry avatar)
    {
        avatarId = avatar.Id;
    }

    public void SetAvatarId(string id)
    {
        avatarId = id;
    }
    
    public void SetNameId(int id)
    {
        nameId = id;
    }

    public void SetQuality(HeroQuality quality)
    {
        this.quality = quality;
    }

    public void SetQualityPoints(int qualityPoints)
    {
        this.qualityPoints = qualityPoints;
    }

    public void SetLevel(int level)
    {
        this.level = level;
    }

    public void SetXp(int xp)
    {
        this.xp = xp;
    }

    public void SetSquad(SquadData squad)
    {
        this.squad = squad;
    }

    protected void AddXp(int wonXp, bool allowEvolution)
    {
        // Each level's NextLevelXp leads to the next level, while the avatar has a row for it.
        xp += wonXp;
        // e.g. at level 3 with 80 xp, gaining 150 against a NextLevelXp of 100 at level 3 and 200
        // at level 4 leaves level 4 with 130 xp; with no "<avatar>_4" row it stays at level 3 with
        // 230.
        AvatarLevelParametersEntry entry = AvatarLevelParametersMasterList.Instance.GetEntry(level.ToString());
        // The avatar row is looked up under the avatar id, an underscore and the next level; a
        // hero with no such row keeps gaining xp past NextLevelXp.
        while (entry != null && xp >= entry.NextLevelXp && AvatarLevelMasterList.Instance.GetEntry(avatarId + "_" + (level + 1)) != null)
        {
            xp -= entry.NextLevelXp;
            level++;
            entry = AvatarLevelParametersMasterList.Instance.GetEntry(level.ToString());
        }
    }

    public void Sacrifice(HeroData[] heroesToSacrifice)
    {
        // Each sacrificed hero adds its quality's bonus; the points each quality needs raise it.
        foreach (HeroData hero in heroesToSacrifice)
        {
            // The quality's integer value indexes the bonus table, so the table needs an entry for
            // every quality a sacrificed hero can have.
            qualityPoints += GameConstants.SacrificeBonusPerQuality[(int)hero.Quality];
        }
        // e.g. at Quality1 with 3 points, sacrifices worth 9 and requirements of 5 then 8 leave
        // Quality2 with 7 points; at Quality5 the points keep adding up and none are spent.
        while (quality < HeroQuality.Quality5 && qualityPoints >= GameConstants.SacrificesRequiredToUpgrade[(int)quality])
        {
            qualityPoints -= GameConstants.SacrificesRequiredToUpgrade[(int)quality];
            quality++;
        }
    }

    public void IncreaseKillCount(int amount)
    {
        killCount += amount;
    }

    public void AddBattleXp(int xp)
    {
        AddXp(xp, true);
    }

    public void AddTrainingXp(int xp)
    {
        AddXp(xp, false);
    }
}
