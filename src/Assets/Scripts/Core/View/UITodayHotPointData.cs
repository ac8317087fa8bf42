/*
 * Stores one boss fight's state as plain settable properties plus a hero list. Nothing here
 * computes or checks values, so callers fill and read it.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITodayHotPointData
{
    /// <summary>
    /// Empty constructor, so numbers start at 0 and flags at false. The hero list is created with
    /// capacity 9 but holds no entries.
    /// </summary>
    public UITodayHotPointData()
    {
    }

    public int WorldBossID { get; set; }
    //boss种族ID
    public int EnemyID { get; set; }
    //boss当前血量
    public int EnemyHP { get; set; }
    //boss默认血量
    public int DefaultHP { get; set; }

    //我们当前的战斗力
    public int BattleValue { get; set; }
    //我们已经攻击的次数
    public int BattleNum { get; set; }
    //判断当前有没有鼓舞，如果有的话，是那个鼓舞
    public int BufType { get; set; }
    //当前鼓舞数值
    public float BufValue { get; set; }
    //购买鼓舞后的鼓舞数值
    public float BuyBuffValue { get; set; }
    //鼓舞是否生效
    public bool IsAddBuf { get; set; }
    //Boss副本自定义数据放在这里
    public bool IsBigBoss { get; set; }

    public int Gold { get; set; }

    //我们的英雄记录当前最新数据
    public List<UITodayHeroData> uiTodayHeroData = new List<UITodayHeroData>(9);
}
