/*
 * Lazily created singleton that turns building and battle spending into calls on
 * ChannelManager.Instance.profilerTool, choosing the event type from its arguments.
 */
using ProfilerTools;

/// <summary>
/// 把建筑升级、副本消耗等换算为统计事件
/// </summary>
public class ProfilerToolHelp
{
    static ProfilerToolHelp instance;

    public static ProfilerToolHelp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ProfilerToolHelp();
            }
            return instance;
        }
    }

    /// <summary>
    /// 钻石加速建筑升级
    /// </summary>
    public void UpByDiamon(int buildingType, int diamond)
    {
        // The building type is folded into the reason; for example, type 3 gives "BuildingUp3".
        ChannelManager.Instance.profilerTool.PayDiamon("BuildingUp" + buildingType, diamond);
    }

    /// <summary>
    /// 建筑升级消耗金币（isGold）或粮草
    /// </summary>
    public void UpByFoodOrGold(int buildingType, int consume, bool isGold)
    {
        if (isGold)
        {
            ChannelManager.Instance.profilerTool.PayGold(PayGoldEventType.MainCityGoldUp, consume);
        }
        else
        {
            ChannelManager.Instance.profilerTool.PayFood(PayFoodEventType.GoldRoomFoodUp, consume);
        }
    }

    /// <summary>
    /// 副本战斗扣粮草：关卡类型 1 普通、2 剧情、3 仙境；扫荡另记
    /// </summary>
    public void BattleByFood(int passType, int food, bool isExplor)
    {
        // Depends on PayFoodEventType values lining up with pass types: pass type 2 gives value 2,
        // and a sweep adds 3, so pass type 2 swept gives value 5.
        PayFoodEventType type = (PayFoodEventType)(passType + (isExplor ? 3 : 0));
        ChannelManager.Instance.profilerTool.PayFood(type, food);
    }
}
