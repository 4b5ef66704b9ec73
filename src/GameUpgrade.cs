/*
 * Reads a skill's saved upgrade level, stored under "UP_" plus its class name with a default of 1;
 * every skill's maximum is 6.
 */
using UnityEngine;

public class GameUpgrade
{
	public int GetSkillUpLevel(Skill skill)
	{
		return GameSave.GetInt("UP_" + skill.GetType().Name, 1);
	}
    public int GetSkillMaxUpLevel(Skill skill)
    {
        switch (skill.GetType().Name)
        {
            case "SkillAlugen": return 6;
            case "SkillAttUp": return 6;
            case "SkillBackLight": return 6;
            case "SkillCircularSaw": return 6;
            default: return 6;
        }
    }
}
