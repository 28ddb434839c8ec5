public class SkillTargetInfo
{
}
