/*
 * PassData holds one stage's configuration. Pass reads its id, name, copyOpen and lvLimit, and
 * Pass looks up the stages it names by id in DataManager.Instanta.AnyListCopyData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
using Object = UnityEngine.Object;

public class PassData
{
    public int id;
    public string name;
    public int type;
    public int order;
    /// <summary>
    /// Id of the stage that must be cleared first; Pass finds that stage by this id to name it in
    /// the locked prompt.
    /// </summary>
    public int copyOpen;
    public int[] openBackIds;
    /// <summary>
    /// Created empty so entries can be added without a null check.
    /// </summary>
    public List<int[]> npcGeneralIds = new List<int[]>();
    public int[] tdIds;
    public int plot;
    public string[] firstFixedResour;
    public int obtainPropNum;
    public int[] goodsChanceWeights;
    public string[] goodsIds;
    public int[] bonustipChances;
    public string[] bonustips;
    public int[] bonustipNum;
    public int everyAttNum;
    /// <summary>
    /// 重置攻击一次的花费钻石价格
    /// </summary>
    public int useDiamondResetAtt;
    public bool isCanDefend;
    public int productionNum;
    public int productionCycle;
    public string description;
    public int useFood;



    public Vector3 pos;
    public int copyExp;
    public int generalExp;
    public int soldierSkilled;
    public int generalFeats;
    public int[] militarySkillId;
    public string hold;
    public string cityIcon;
    public string backgroud;


    /// <summary>
    /// Player level shown in the level-limit prompt.
    /// </summary>
    public int lvLimit;
}
