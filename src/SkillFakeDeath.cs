/*
 * Holds a recover time of 2, set in its static constructor, and adds no behaviour of its own.
 */
using DeterministicSimulation;

public class SkillFakeDeath : Skill
{
	private static fint RECOVER_TIME;

	static SkillFakeDeath()
	{
		RECOVER_TIME = 2;
	}
}
