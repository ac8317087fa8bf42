/*
 * Base class for analytics reporting. Each public method turns one game event into an event name
 * and a comma-separated detail string and passes both to Report, which a subclass implements for
 * its channel. Enum arguments are reported by their member names, numbers by their default
 * ToString, and absent details as an empty string. ProfilerToolHelp reaches an instance through
 * ChannelManager.Instance.profilerTool.
 */
using System.Collections.Generic;

namespace ProfilerTools
{
    /// <summary>
    /// 数据统计：把游戏事件整理后交给具体的统计渠道上报
    /// </summary>
    public abstract class ProfilerTool
    {
        /// <summary>
        /// Every public method below ends in exactly one call to this method, so a subclass sees
        /// every event through this single entry point.
        /// </summary>
        protected abstract void Report(string eventName, string detail);

        public void Create()
        {
            Report("Create", string.Empty);
        }

        public void Init(string channel)
        {
            Report("Init", channel);
        }

        public void LoginObserve(string uid, string platform)
        {
            Report("Login", uid + "," + platform);
        }

        public void LogOutObserve()
        {
            Report("LogOut", string.Empty);
        }

        public void SendUserData(string data)
        {
            Report("UserData", data);
        }

        public void SetUserLevel(int level)
        {
            Report("UserLevel", level.ToString());
        }

        public void EventObserve(EventName name, Dictionary<string, string> data = null)
        {
            // string.Join over a dictionary uses each KeyValuePair's ToString in enumeration
            // order, so a:1 and b:2 become "[a, 1],[b, 2]".
            Report(name.ToString(), data == null ? string.Empty : string.Join(",", data));
        }

        public void GuildEventObserve(GuildType type)
        {
            // All guild events share one event name and differ only by the guild type written in
            // the detail.
            Report(EventName.GuildBaseEvent.ToString(), type.ToString());
        }

        public void StartLevel(string level)
        {
            Report("StartLevel", level);
        }

        public void FinishLevel(string level)
        {
            Report("FinishLevel", level);
        }

        public void FailLevel(string level)
        {
            Report("FailLevel", level);
        }

        public void StartStoryLevel(NewHandStoryLevel level)
        {
            Report("StartStoryLevel", level.ToString());
        }

        public void FinishStoryLevel(NewHandStoryLevel level)
        {
            Report("FinishStoryLevel", level.ToString());
        }

        public void PayDiamon(string reason, double num)
        {
            // The detail is the reason and amount joined by a comma; for example, reason
            // "BuildingUp3" with 50 gives "BuildingUp3,50".
            Report(EventName.PayByDiamonEvent2.ToString(), reason + "," + num);
        }

        public void PayGold(PayGoldEventType type, int num)
        {
            // The enum is written by its member name, followed by a comma and the amount.
            Report(EventName.PayByGoldEvent.ToString(), type + "," + num);
        }

        public void PayFood(PayFoodEventType type, int num)
        {
            Report(EventName.PayByFoodEvent.ToString(), type + "," + num);
        }

        public void GiveDiamonBonus(int num, string reason)
        {
            Report("GiveDiamon", num + "," + reason);
        }

        public void GiveCoinBonus(int num)
        {
            Report("GiveCoin", num.ToString());
        }

        public void GiveFoodBonus(int num)
        {
            Report("GiveFood", num.ToString());
        }

        public void GiveItemBonus(int itemId, int num)
        {
            Report("GiveItem", itemId + "," + num);
        }

        public void Use(int itemId, int num, int price)
        {
            // The detail is id, count and price joined by commas; for example, itemId 1001, num 2
            // and price 30 give "1001,2,30".
            Report("Use", itemId + "," + num + "," + price);
        }
    }
}
