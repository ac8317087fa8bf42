/*
 * Raises a soldier's stats from its hero's passive buff skills. Each skill's Type chooses an
 * attack bonus for one soldier type, or an attack, defense or HP bonus for every soldier. Each
 * percent is applied to the current value, so matching skills compound: two 10% attack skills turn
 * 100 into 110, then 121. Calling the method twice applies every bonus twice.
 */
using GameData;
using BattleSystemMachine;
using System.Collections.Generic;

/// <summary>
/// 辅助+属性技能
/// </summary>
public class SoldierPropertyHelp
{
    #region 英雄技能

    //英雄技能添加士兵属性
    public static void SoldierPropertyAddtiveByHeroSkill(PersonProperty HeroInfo, ActorProperty heroInfo)
    {
        // HeroInfo is the soldier being changed, while heroInfo supplies the skill list; the two
        // names differ only in case.
        int soldierType = HeroInfo.SoliderProperty.SoldierType;

        List<PBSkillProperty> list = heroInfo.HeroProperty.HeroPassiveBuffSkillList;

        // The count is read once, so the list must not change while the loop runs.
        for (int i = 0, c = list.Count; i < c; i++)
        {
            // Cases 6 to 11, 16 to 20 and 22 each boost one soldier type: 6 boosts 1, 7 boosts 2,
            // 8 boosts 4, 9 boosts 3, 10 boosts 5, 11 boosts 6, 16 boosts 9, 17 boosts 10, 18
            // boosts 7, 19 boosts 12, 20 boosts 11 and 22 boosts 8. Any other Type is ignored.
            switch (list[i].Type)
            {
                //主将属性技能
                case 6:
                    {
                        if (soldierType == 1)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 7:
                    {
                        if (soldierType == 2)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 8:
                    {
                        if (soldierType == 4)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 9:
                    {
                        if (soldierType == 3)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 10:
                    {
                        if (soldierType == 5)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 11:
                    {
                        if (soldierType == 6)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 18:
                    {
                        if (soldierType == 7)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 22:
                    {
                        if (soldierType == 8)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 16:
                    {
                        if (soldierType == 9)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 20:
                    {
                        if (soldierType == 11)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 19:
                    {
                        if (soldierType == 12)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 17:
                    {
                        if (soldierType == 10)
                        {
                            HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        }
                        break;
                    }
                case 30:
                    {
                        // Type 30 raises attack for every soldier type.
                        HeroInfo.SoliderProperty.Attack += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Attack;
                        break;
                    }
                case 31:
                    {
                        // Type 31 raises defense for every soldier type. That lowers damage taken
                        // through atk * 100 / (100 + def).
                        HeroInfo.SoliderProperty.Def += list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Def;
                        break;
                    }
                case 32:
                    {
                        // Type 32 raises current Hp, not MaxHP, and the cast truncates. Hp 255
                        // with 10% gains 25, not 25.5, and becomes 280.
                        HeroInfo.SoliderProperty.Hp += (int)(list[i].Percent * 0.01f * HeroInfo.SoliderProperty.Hp);
                        break;
                    }

            }
        }
    }

    #endregion
}
