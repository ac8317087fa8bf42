namespace ProfilerTools
{
    /// <summary>
    /// 全部事件
    /// </summary>
    public enum EventName
    {
        /// <summary>
        /// 新注册账号
        /// </summary>
        NewRegisterAccout = 1,

        /// <summary>
        /// 登陆成功
        /// </summary>
        LoginSuccess = 2,
        /// <summary>
        /// 新手引导完成了号
        /// </summary>
        NewHandEnd = 3,
        /// <summary>
        /// 公会相关事件
        /// </summary>
        GuildBaseEvent = 4,
        /// <summary>
        /// 创建公会了
        /// </summary>
        CreatGuild = 5,
        /// <summary>
        /// 升到第8级还在
        /// </summary>
        EighthLevelLogin = 6,
        /// <summary>
        /// 第一次付费钻石-副本的个数
        /// </summary>
        PayByDiamonEvent1 = 7,
        /// <summary>
        /// 钻石支付事件
        /// </summary>
        PayByDiamonEvent2 = 8,
        /// <summary>
        /// 金币支付事件
        /// </summary>
        PayByGoldEvent = 9,
        /// <summary>
        /// 粮草支付事件
        /// </summary>
        PayByFoodEvent = 10,
    }

    /// <summary>
    /// 公会行为类型
    /// </summary>
    public enum GuildType
    {
        /// <summary>
        /// 加入公会的ID
        /// </summary>
        JoinGuildNum = 1,
        /// <summary>
        /// 公会存在的ID有几个
        /// </summary>
        GuildExistNum = 2,
        GuildExitNum = 3,
        /// <summary>
        /// 公会怪物摇奖ID有几个
        /// </summary>
        GuildLuckRoll = 4,
        GuildEatFood = 5,
        GuildMoreFood = 6,
        /// <summary>
        /// 公会怪物财神ID有几个
        /// </summary>
        GuildSeeGoldGod = 7,
        GuildBoss = 8,
        /// <summary>
        /// 公会怪物搜索ID有几个
        /// </summary>
        GuildSerachMap = 9
    }

    /// <summary>
    /// 新手引导的剧情记录
    /// </summary>
    public enum NewHandStoryLevel
    {
        Story1 = 1,
        Story2 = 2,
        Story3 = 3,
        Story4 = 4,
        Story5 = 5,
        Story6 = 6,
        Story7 = 7,
        Story8 = 8,
        Story9 = 9,
        Story10 = 10,
        Story11 = 11,
        Story12 = 12,
        Story13 = 13,
        Story14 = 14,
        Story15 = 15,
        Story16 = 16,
        Story17 = 17,
        Story18 = 18,
        Story19 = 19,
        Story20 = 20,
        Story21 = 21,
        Story22 = 22,
        Story23 = 23,
        Story24 = 24,
        Story25 = 25,
        Story26 = 26,
        Story27 = 27,
        Story28 = 28,
        Story29 = 29,
        Story30 = 30,
        Story31 = 31,
        Story32 = 32,
        Story33 = 33,
        Story34 = 34,
        Story35 = 35,
        Story36 = 36,
        Story37 = 37,
        Story38 = 38,
        Story39 = 39,
        Story40 = 40,
        Story41 = 41,
        Story42 = 42,
        Story43 = 43,
        Story44 = 44,
        Story45 = 45,
        Story46 = 46,
        Story47 = 47,
        Story48 = 48,
        Story49 = 49,
        Story50 = 50,
        Story51 = 51,
        Story52 = 52,
        Story53 = 53,
        Story54 = 54,
        Story55 = 55,
        Story56 = 56,
        Story57 = 57,
        Story58 = 58,
        Story59 = 59,
        Story60 = 60,
        Story61 = 61,
        Story62 = 62,
        Story63 = 63,
        Story64 = 64,
        Story65 = 65,
        Story66 = 66,
        Story67 = 67,
        Story68 = 68,
        Story69 = 69,
        Story70 = 70,
        Story71 = 71,
        Story72 = 72,
        Story73 = 73,
        Story74 = 74,
        Story75 = 75,
        Story76 = 76,
        Story77 = 77,
        Story78 = 78,
        Story79 = 79,
        Story80 = 80,
        Story81 = 81,
        Story82 = 82,
        Story83 = 83,
        Story84 = 84,
        Story85 = 85,
        Story86 = 86,
        Story87 = 87,
        Story88 = 88,
        Story89 = 89,
        Story90 = 90,
        Story91 = 91,
        Story92 = 92,
        Story93 = 93,
        Story94 = 94,
        Story95 = 95,
        Story96 = 96,
        Story97 = 97,
        Story98 = 98,
        Story99 = 99,
        Story100 = 100,
        Story101 = 101,
        Story102 = 102,
        Story103 = 103,
        Story104 = 104,
        Story105 = 105,
        Story106 = 106,
        Story107 = 107,
        Story108 = 108,
        Story109 = 109,
        Story110 = 110,
        Story111 = 111,
        Story112 = 112,
        Story113 = 113,
        Story114 = 114,
        Story115 = 115,
    }

    /// <summary>
    /// 粮草支付类型
    /// </summary>
    public enum PayFoodEventType
    {
        /// <summary>
        /// 普通副本扣除粮草
        /// </summary>
        NorFBBattle = 1,
        /// <summary>
        /// 副本扣除粮草
        /// </summary>
        StoryFBBattle = 2,
        /// <summary>
        /// 副本扣除粮草
        /// </summary>
        FairyFBBattle = 3,
        /// <summary>
        /// 普通副本扣除粮草
        /// </summary>
        NorFBQuick = 4,
        /// <summary>
        /// 副本扣除粮草
        /// </summary>
        StoryFBQuick = 5,
        /// <summary>
        /// 副本扣除粮草
        /// </summary>
        FairyFBQuick = 6,
        /// <summary>
        /// 粮草屋加产量
        /// </summary>
        GoldRoomFoodUp = 7,
        /// <summary>
        /// 兵营加产量
        /// </summary>
        SoliderRoomFoodUp = 8,
        /// <summary>
        /// 缴纳金币劫掠
        /// </summary>
        PlunderBattle = 9,
    }

    /// <summary>
    /// 金币支付类型
    /// </summary>
    public enum PayGoldEventType
    {
        /// <summary>
        /// 购买英雄
        /// </summary>
        BuyHero = 1,
        /// <summary>
        /// 装备强化
        /// </summary>
        EquipUp = 2,
        /// <summary>
        /// 技能强化
        /// </summary>
        SkillUp = 3,
        /// <summary>
        /// TD建造
        /// </summary>
        TDCreate = 4,
        /// <summary>
        /// 粮仓加产
        /// </summary>
        FoodRoomGoldUp = 5,
        /// <summary>
        /// 主城升级
        /// </summary>
        MainCityGoldUp = 6,
        /// <summary>
        /// 城防升级
        /// </summary>
        CityDefendGoldUp = 7,
        /// <summary>
        /// 缴纳金币劫掠
        /// </summary>
        PlunderBattle = 8,
    }
}
