namespace NewerGuider
{
    /// <summary>
    /// 新手引导类型
    /// </summary>
    public enum GuideType
    {
        NULL = 0,
        NewerGuider = 1,//新手
        SoliderGuider = 2,//特种兵
        CityTDGuider = 3,//开采城箭塔
        PVPGuider = 4,//竞技场功能开启
        UnionGuider = 5,//公会开启
        PlunderGuider = 6,//王座掠夺开启
        TeamGuider = 7,//组队副本功能开启
        ExpeditionGuider = 8,//远征功能开启
        BeastSkillGuider = 9,//神兽技能开启
    }
}
