/*
 * Checks whether heroes satisfy the requirement rows of travel events, using a singleton that is
 * created on first use. A row's condition code picks one of six rules: title level, soldier type,
 * soldier stage, hero id, star count or skill. Each rule is a pair of delegates. One finds the
 * heroes that match a single required value, and the other counts how many entries of the
 * '|'-separated requirement list a repeated value must cover. IsMeetBoxEvent tests only the heroes
 * actually dispatched, while MeetEventAnResult searches the whole hero list minus
 * _listDispatchHeroId, collects the qualifying heroes and looks ahead to the event's later rows to
 * trim them. The isGet flag set by IsMeetBoxEvent stays in place for later soldier type lookups
 * from either path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameData;
using System;
using warprotocol;

//任務事件優先條件的計算
public class PriorCondition
{
    /// <summary>
    /// Created on first read of Instance; the private constructor keeps it the only instance.
    /// </summary>
    private static PriorCondition _instance;
    /// <summary>
    /// MeetConditionJoin reads this list for every candidate and drops each hero whose id appears
    /// in it.
    /// </summary>
    public List<int> _listDispatchHeroId;    //額外增加的出征hero的ID
    /// <summary>
    /// Set on every IsMeetBoxEvent call and kept afterwards; when true, GetSoldierTypeId prefers
    /// the soldier type stored in TravelOuterUIScene.dispaGenerasSodlider.
    /// </summary>
    bool isGet;

    private PriorCondition()
    {

    }

    public static PriorCondition Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PriorCondition();
            }

            return _instance;
        }
    }

    //預測會獲得的物品的前置條件，返回true則創介面時會無掉節
    public bool MeetEventAnResult(PBTravelconProperty travelcon, OneEvent eventData, int i, List<Hero> meetHero)
    {
        // Public entry: a null pool means the whole hero list is searched, and isUser true makes
        // this the outermost call, the only one that trims the collected heroes.
        return MeetEventAnResult(travelcon, eventData, i, null, meetHero, true);
    }

    //預測會獲得的物品的前置條件，返回true則創介面時會無掉節
    private bool MeetEventAnResult(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        // The condition code picks the rule; any code outside 1 to 6 counts as not met.
        switch (travelcon.condition)
        {
            case 1:
                return OptimalResult1(travelcon, eventData, i, tempHero, meetHero, isUser);
            case 2:
                return OptimalResult2(travelcon, eventData, i, tempHero, meetHero, isUser);
            case 3:
                return OptimalResult3(travelcon, eventData, i, tempHero, meetHero, isUser);
            case 4:
                return OptimalResult4(travelcon, eventData, i, tempHero, meetHero, isUser);
            case 5:
                return OptimalResult5(travelcon, eventData, i, tempHero, meetHero, isUser);
            case 6:
                return OptimalResult6(travelcon, eventData, i, tempHero, meetHero, isUser);
        }

        return false;
    }

    //數組中有相同滿足條件的個數
    private bool MeetConditionJoin(PBTravelconProperty travelcon, OneEvent eventData, int eventI
         , List<Hero> tempHero, List<Hero> meetHero, bool isUser
         , ComputeCountHandler computeCount, FindAccordhandler findAccord)
    {
        // The candidate pool is the player's whole hero list when tempHero is null, otherwise the
        // pool passed down by an outer call; it is copied so that removing dispatched heroes
        // leaves the source list untouched.
        List<Hero> tempListHero = new List<Hero>();
        if (tempHero == null)
        {
            tempListHero.AddRange(GameManager.Instance.HeroList);
        }
        else
        {
            tempListHero.AddRange(tempHero);
        }

        tempListHero.RemoveAll(p => { return _listDispatchHeroId.Contains(p.id); });

        // With no candidates left the row can't be met.
        if (tempListHero.Count == 0)
        {
            return false;
        }

        List<int> listMeetHeroId = new List<int>();
        // addtype holds the required values separated by '|', one entry per hero needed; for
        // example rule 1 with "3|3|5" asks for three heroes of title level 3 or more, at least one
        // of them level 5 or more.
        int[] arrNAddType3 = DataManager.Instanta.StrConvertInts(travelcon.addtype, '|');
        List<int> condition = new List<int>();
        condition.AddRange(arrNAddType3);
        listMeetHeroId.AddRange(arrNAddType3);
        // Keyed by required value, holding the heroes that matched its first occurrence, so a
        // repeated value is checked by count instead of being searched again.
        Dictionary<int, List<Hero>> getListHeroByTypeId = new Dictionary<int, List<Hero>>();
        int successNum = 0;

        for (int i = 0; i < condition.Count; i++)
        {
            if (getListHeroByTypeId.ContainsKey(condition[i]))
            {
                // On a repeat, the heroes matched at the first occurrence must number at least
                // computeCount's result. With "3|3|5" under rule 1, the second 3 counts the
                // entries >= 3, which gives 3, so three heroes of level 3 or more are needed.
                int num = computeCount(condition, i);
                int startIndex = getListHeroByTypeId[condition[i]].Count;

                if (startIndex < num)
                {
                    return false;
                }
                else
                {
                    successNum++;
                }
            }
            else
            {
                // A value seen for the first time needs just one matching hero; all its matches
                // are recorded and merged into meetHero without duplicates.
                List<Hero> listHero = findAccord(tempListHero, condition, i);

                if (listHero != null && listHero.Count != 0)
                {
                    successNum++;
                }
                else
                {
                    return false;
                }

                getListHeroByTypeId.Add(condition[i], listHero);

                for (int j = 0; j < listHero.Count; j++)
                {
                    if (!meetHero.Contains(listHero[j]))
                    {
                        meetHero.Add(listHero[j]);
                    }
                }
            }
        }

        List<Hero> tempMeetHero = new List<Hero>();

        // Every failing entry returns early, so reaching here means all entries passed.
        if (condition.Count <= successNum)
        {
            // Looks ahead at the event's later rows, using the heroes just collected as their
            // pool; the heroes those rows would use land in tempMeetHero. Those nested calls pass
            // isUser false, so they don't trim.
            for (int i = eventI + 1; i < eventData.oneeventid.Count; i++)
            {
                OneEventId oneEventid = eventData.oneeventid[i];
                PBTravelconProperty tempTravelcon = GameManager.Instance.LocalPBTravelcon.TravelconList.Find(p => { return p.ID == oneEventid.id; });

                MeetEventAnResult(tempTravelcon, eventData, i, meetHero, tempMeetHero, false);
            }

            // Only the outermost call trims meetHero, down to the number of entries this row
            // needs.
            if (isUser)
            {
                WipeIntersection(meetHero, tempMeetHero, condition.Count);
            }

            return true;
        }

        return false;
    }

    //剔除掉相同的hero
    private void WipeIntersection(List<Hero> meetHero, List<Hero> tempHero, int meetNeedNum)
    {
        // Keeps the original order so heroes can be put back after the removal below.
        List<Hero> tempListHero = new List<Hero>();
        tempListHero.AddRange(meetHero);

        // Takes out the heroes that later rows of the event would also use.
        for (int i = 0; i < tempHero.Count; i++)
        {
            meetHero.Remove(tempHero[i]);
        }

        // Refills from the original list with heroes no longer present, stopping once the count
        // reaches meetNeedNum.
        for (int i = 0; i < tempListHero.Count; i++)
        {
            if (!meetHero.Contains(tempListHero[i]))
            {
                meetHero.Add(tempListHero[i]);

                if (meetHero.Count >= meetNeedNum)
                {
                    break;
                }
            }
        }

        // Drops heroes from the front until only meetNeedNum remain, so the last ones added are
        // kept; nothing is removed when the count is already at or below meetNeedNum.
        int count = meetHero.Count;
        for (int i = meetNeedNum; i < count; ++i)
        {
            meetHero.RemoveAt(0);
        }
    }

    //赴任等級
    private bool OptimalResult1(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler1_1, ConditonHandler1_2);
    }

    /// <summary>
    /// Rule 1 counts every entry at least this value, since a hero of a higher level also meets the
    /// lower one.
    /// </summary>
    private int ConditonHandler1_1(List<int> list, int i)
    {
        return list.FindAll(p => { return p >= list[i]; }).Count;
    }

    private List<Hero> ConditonHandler1_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        // Heroes whose titlelv is at least the required value.
        return tempListHero.FindAll(p => { return p.titlelv >= condition[i]; });
    }

    //兵種類型
    private bool OptimalResult2(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler2_1, ConditonHandler2_2);
    }

    private int ConditonHandler2_1(List<int> list, int i)
    {
        // Exact-match rules count only equal entries: "2|2" for soldier type needs two heroes of
        // type 2.
        return list.FindAll(p => { return p == list[i]; }).Count;
    }

    private List<Hero> ConditonHandler2_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        // The type comes from GetSoldierTypeId, so it may be the scene's override when isGet is
        // set.
        return tempListHero.FindAll(p => { return GetSoldierTypeId(p) == condition[i]; });
    }

    //兵種等級
    private bool OptimalResult3(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler3_1, ConditonHandler3_2);
    }

    private int ConditonHandler3_1(List<int> list, int i)
    {
        return list.FindAll(p => { return p >= list[i]; }).Count;
    }

    private List<Hero> ConditonHandler3_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        // Compares the stage of the hero's soldier type, not the type id itself.
        return tempListHero.FindAll(p => { return GetSoliderStage(GetSoldierTypeId(p)) >= condition[i]; });
    }

    private int GetSoldierTypeId(Hero hero)
    {
        // When isGet is true and the scene holds a soldier type for this hero, that one is used
        // instead of the hero's own.
        if (isGet && TravelOuterUIScene.dispaGenerasSodlider.ContainsKey(hero.id))
        {
            return TravelOuterUIScene.dispaGenerasSodlider[hero.id];
         }

        return hero.soldiertypeid;
    }

    //武將id
    private bool OptimalResult4(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler4_1, ConditonHandler4_2);
    }

    private int ConditonHandler4_1(List<int> list, int i)
    {
        // Repeating a hero id asks for as many heroes with that id as there are entries.
        return list.FindAll(p => { return p == list[i]; }).Count;
    }

    private List<Hero> ConditonHandler4_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        return tempListHero.FindAll(p => { return p.id == condition[i]; });
    }

    //武將星數
    private bool OptimalResult5(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler5_1, ConditonHandler5_2);
    }

    private int ConditonHandler5_1(List<int> list, int i)
    {
        return list.FindAll(p => { return p >= list[i]; }).Count;
    }

    private List<Hero> ConditonHandler5_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        // The star count comes from the growth row that starid points to.
        return tempListHero.FindAll(p => { return GetHeroSart(p.starid) >= condition[i]; });
    }

    //擁有特性
    private bool OptimalResult6(PBTravelconProperty travelcon, OneEvent eventData, int i
        , List<Hero> tempHero, List<Hero> meetHero, bool isUser)
    {
        return MeetConditionJoin(travelcon, eventData, i, tempHero, meetHero, isUser, ConditonHandler6_1, ConditonHandler6_2);
    }

    private int ConditonHandler6_1(List<int> list, int i)
    {
        return list.FindAll(p => { return p == list[i]; }).Count;
    }

    private List<Hero> ConditonHandler6_2(List<Hero> tempListHero, List<int> condition, int i)
    {
        // Heroes owning a skill whose id equals the required value.
        return tempListHero.FindAll(p => { return ContainsHeroSkills(p.heroskill, condition[i]); });
    }

    //是否
    private bool ContainsHeroSkills(List<OneHeroSkill> listSkill, int skillID)
    {
        // FindIndex gives -1 when no skill has that id.
        return listSkill.FindIndex(p => { return p.id == skillID; }) != -1;
    }

    //獲取兵種階級
    private int GetSoliderStage(int armsType)
    {      
        // The stage is the 1-based position of this soldier data's row among all arms rows of the
        // same type, in table order; if the row isn't among them, FindIndex gives -1 and the stage
        // is 0.
        SoldierData data = DataManager.Instanta.GetSoldierDataByTypeId(armsType);        
        List<PBArmsProperty> listSoldier = DataManager.Instanta.LocalArmsList.PBArmsList.FindAll(p => { return p.Type == armsType; });
        int index = listSoldier.FindIndex(p => { return p.ID == data.id; });

        return index + 1;
    }

    private int GetHeroSart(int starid)
    {
        // The star value of the growth row keyed by starid.
        return GameManager.Instance.LocalPBStargrowthDictionary[starid].Star;
    }

    //問題事件前置條件
    public bool IsMeetBoxEvent(PBTravelconProperty travelcon, Hero[] DispatchHeros,bool _isGet = false)
    {
        // Stored in the field, so it also affects later soldier type lookups on the
        // MeetEventAnResult path.
        isGet = _isGet;

        // Rules 1 and 5 also need enough dispatched heroes, see IsDispNumMeet; unknown codes
        // return false.
        switch (travelcon.condition)
        {
            case 1:
                return Condition1(travelcon, DispatchHeros);
            case 2:
                return Condition2(travelcon, DispatchHeros);
            case 3:
                return Condition3(travelcon, DispatchHeros);
            case 4:
                return Condition4(travelcon, DispatchHeros);
            case 5:
                return Condition5(travelcon, DispatchHeros);
            case 6:
                return Condition6(travelcon, DispatchHeros);
        }

        return false;
    }

    private bool Condition1(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        // The head count is checked along with IsMeet, and both must hold.
        bool isMeetNum = IsDispNumMeet(travelcon, DispatchHeros);
        return IsMeet(travelcon, DispatchHeros, ConditonHandler1_1, ConditonHandler1_2) && isMeetNum;
    }

    private bool Condition2(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        return IsMeet(travelcon, DispatchHeros, ConditonHandler2_1, ConditonHandler2_2);
    }

    private bool Condition3(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        return IsMeet(travelcon, DispatchHeros, ConditonHandler3_1, ConditonHandler3_2);
    }

    private bool Condition4(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        return IsMeet(travelcon, DispatchHeros, ConditonHandler4_1, ConditonHandler4_2);
    }

    private bool Condition5(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        bool isMeetNum = IsDispNumMeet(travelcon, DispatchHeros);
        return IsMeet(travelcon, DispatchHeros, ConditonHandler5_1, ConditonHandler5_2) && isMeetNum;
    }

    private bool Condition6(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        return IsMeet(travelcon, DispatchHeros, ConditonHandler6_1, ConditonHandler6_2);
    }


    private bool IsMeet(PBTravelconProperty travelcon, Hero[] heros, ComputeCountHandler computeCount, FindAccordhandler findAccord)
    {
        // Null slots in the dispatch array are skipped, and having no heroes at all fails.
        List<Hero> herosList = new List<Hero>();

        foreach (var item in heros)
        {
            if (item != null)
            {
                herosList.Add(item);
            }
        }

        if (herosList.Count == 0)
        {
            return false;
        }

        List<int> listMeetHeroId = new List<int>();
        int[] arrNAddType3 = DataManager.Instanta.StrConvertInts(travelcon.addtype, '|');
        List<int> condition = new List<int>();
        condition.AddRange(arrNAddType3);
        listMeetHeroId.AddRange(arrNAddType3);
        Dictionary<int, List<Hero>> getListHeroByTypeId = new Dictionary<int, List<Hero>>();
        int successNum = 0;

        // The same entry walk as MeetConditionJoin, but against the dispatched heroes only,
        // without collecting heroes or looking at later rows.
        for (int i = 0; i < condition.Count; i++)
        {
            if (getListHeroByTypeId.ContainsKey(condition[i]))
            {
                int num = computeCount(condition, i);
                int startIndex = getListHeroByTypeId[condition[i]].Count;

                if (startIndex < num)
                {
                    return false;
                }
                else
                {
                    successNum++;
                }
            }
            else
            {
                List<Hero> listHero = findAccord(herosList, condition, i);

                if (listHero != null && listHero.Count != 0)
                {
                    successNum++;
                }
                else
                {
                    return false;
                }

                getListHeroByTypeId.Add(condition[i], listHero);
            }
        }


        if (condition.Count <= successNum)
        {
            return true;
        }

        return false;
    }

    private bool IsDispNumMeet(PBTravelconProperty travelcon, Hero[] DispatchHeros)
    {
        int count = 0;

        foreach (Hero item in DispatchHeros)
        {
            if (item != null)
            {
                count++;
            }
        }

        // condval is a minimum head count: with condval 3 and slots {A, null, B}, the count is 2
        // and the check fails.
        bool isCond = travelcon.condval <= count;

        return isCond;
    }

    /// <summary>
    /// Given the requirement list and an index, returns how many heroes a repeated value must have
    /// matched.
    /// </summary>
    public delegate int ComputeCountHandler(List<int> list, int i);
    /// <summary>
    /// Returns the heroes in listHero that meet entry i of condition.
    /// </summary>
    public delegate List<Hero> FindAccordhandler(List<Hero> listHero, List<int> condition, int i);
}
