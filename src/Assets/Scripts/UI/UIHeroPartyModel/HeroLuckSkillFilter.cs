/*
 * Works out which fate skills the fielded heroes unlock and shows up to four of them in the
 * children Item0 to Item3. FilterLuckSkill reads each hero's Fateskills and Fate strings from the
 * hero table and keeps a skill when every hero it names is in the given list. InitLuckSkill then
 * fills the items in list order and hides any items left over.
 */
using System.Collections.Generic;
using GameData;
using UnityEngine;

/// <summary>
/// 上阵英雄的命运技(战神技):一个英雄的命运技在其条件英雄全部上阵时激活,显示在 Item0~Item3
/// </summary>
public class HeroLuckSkillFilter : MonoBehaviour
{
    private const int MaxLuckSkillCount = 4;

    public void InitLuckSkill(List<UIHeroPartyData> heroData)
    {
        // The list can hold more than four ids; only the first four are shown.
        List<int> luckSkills = FilterLuckSkill(heroData);
        for (int i = 0; i < MaxLuckSkillCount; i++)
        {
            UIHeroLuckItem item = transform.Find("Item" + i).GetComponent<UIHeroLuckItem>();
            if (i >= luckSkills.Count)
            {
                item.gameObject.SetActive(false);
                continue;
            }
            int skillId = luckSkills[i];
            PBSkillProperty skill = GameManager.Instance.LocalPBSkill.PBSkillList.Find(a => a.ID == skillId);
            // The sprite name is built from the id even when the skill is not in the table; in
            // that case only the name label is left blank.
            item.transform.Find("Base").GetComponent<UISprite>().spriteName = "Skill_" + skillId;
            item.transform.Find("Name").GetComponent<UILabel>().text = skill != null ? skill.Name : string.Empty;
            item.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 命运技ID列表:英雄表 Fateskills "技能|技能",Fate "英雄:英雄|英雄" 与之一一对应
    /// </summary>
    public static List<int> FilterLuckSkill(List<UIHeroPartyData> heroData)
    {
        List<int> luckSkills = new List<int>(MaxLuckSkillCount);
        for (int i = 0; i < heroData.Count; i++)
        {
            PBGeneralsProperty heroProp;
            if (!GameManager.Instance.LocalPBGeneralsDictionary.TryGetValue(heroData[i].ID, out heroProp))
                continue;
            if (string.IsNullOrEmpty(heroProp.Fateskills) || string.IsNullOrEmpty(heroProp.Fate))
                continue;
            List<int> fateSkills = new List<int>(6);
            foreach (string str in heroProp.Fateskills.Split('|'))
            {
                // Empty segments are skipped; any other non-numeric text makes int.Parse throw a
                // FormatException.
                if (!string.IsNullOrEmpty(str.Trim()))
                    fateSkills.Add(int.Parse(str.Trim()));
            }
            string[] fates = heroProp.Fate.Split('|');
            // Skills and conditions are paired by index. For example, Fateskills "101|102" with
            // Fate "5:6|7" means 101 needs heroes 5 and 6, and 102 needs hero 7. Extra entries in
            // the longer string are ignored.
            for (int j = 0; j < fateSkills.Count && j < fates.Length; j++)
            {
                // A skill already unlocked by an earlier hero is not added again, so each id
                // appears at most once.
                if (luckSkills.Contains(fateSkills[j]))
                    continue;
                bool pass = true;
                // Every hero id in the group must be among the fielded heroes. A group that holds
                // only empty entries leaves pass true, so its skill is added.
                foreach (string check in fates[j].Trim().Split(':'))
                {
                    if (string.IsNullOrEmpty(check.Trim()))
                        continue;
                    int heroId = int.Parse(check.Trim());
                    if (heroData.Find(a => a.ID == heroId) == null)
                    {
                        pass = false;
                        break;
                    }
                }
                if (pass)
                    luckSkills.Add(fateSkills[j]);
            }
        }
        return luckSkills;
    }
}
