/*
 * Chat state kept in static fields: one history list per channel, the channel ids, and flags that
 * DataManager resets on account switch. Receive turns a server push into ChatData, hands it to
 * ChatUIScene and the content view, then calls NotifyChat with -2. That call adds the message to
 * the world grid and to its own channel's grid. AddItem finds a grid by name under the open
 * ChatUIScene and adds one row built from its prefab. IsIntercept masks shield words in a string
 * in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;

/// <summary>
/// 聊天数据：各频道的聊天记录、频道号、敏感词，并把新消息放进聊天界面
/// </summary>
public class ChatManager
{
    static ChatManager instance;

    public static ChatManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ChatManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// These are static so they outlive any instance; DataManager.OnSwitchAccount clears them.
    /// </summary>
    public static List<ChatData> listWorldChatData = new List<ChatData>();
    public static List<ChatData> listArmyChatData = new List<ChatData>();
    public static List<ChatData> listTeamChatData = new List<ChatData>();
    public static List<ChatData> listSystemChatData = new List<ChatData>();
    public static List<ChatData> listPrivateChatData = new List<ChatData>();

    /// <summary>
    /// All channels start as "0"; DataManager.YVLoginArmy later sets armyChannel from the army id.
    /// </summary>
    public static string worldChannel = "0";
    public static string armyChannel = "0";
    public static string teamChannel = "0";

    /// <summary>
    /// 语音聊天服务本机没有，聊天不需要另行登录
    /// </summary>
    public static bool isLogin = true;
    public static bool isSwitch;
    public static bool isHaveTeam;

    public List<string> listPinyin = new List<string>();
    public char[] numberChar = new char[] { ' ' };
    /// <summary>
    /// The words IsIntercept masks; empty entries are ignored there.
    /// </summary>
    public List<string> listShieldWord = new List<string>();

    public static string GetCurrentTime()
    {
        // Local clock time as hours and minutes, for example 14:05.
        return DateTime.Now.ToString("HH:mm");
    }

    /// <summary>
    /// 频道图标：0 世界，1 军团，2 组队，-1 系统，3 私聊
    /// </summary>
    public string GetChannelSpriteBy(int channel)
    {
        // Channel 0 and any value not listed fall back to the world icon.
        switch (channel)
        {
            case 1: return "23138";
            case 2: return "23137";
            case -1: return "23136";
            case 3: return "23139";
            default: return "23135";
        }
    }

    /// <summary>
    /// 敏感词替换为 *，有替换时返回 true
    /// </summary>
    public bool IsIntercept(ref string content, string uid)
    {
        bool intercept = false;
        foreach (string word in listShieldWord)
        {
            // Words are applied in list order, so a later word is matched against text that
            // earlier words have already masked.
            if (!string.IsNullOrEmpty(word) && content.Contains(word))
            {
                // The mask keeps the word's length; for example, a three-letter word becomes
                // "***".
                content = content.Replace(word, new string('*', word.Length));
                intercept = true;
            }
        }
        return intercept;
    }

    /// <summary>
    /// 服务器推送的别人的聊天（发送类型 0 世界，1 私聊，2 军团，3 组队）：记入聊天记录，放进主城聊天和打开着的聊天界面
    /// </summary>
    public static void Receive(SCPackage package)
    {
        SCChatPush push = package.body.chatpush;
        ChatData chatData = new ChatData();
        chatData.type = 2;
        // Maps send type to display channel: send type 1 (private) becomes channel 3, 2 (army)
        // becomes 1 and 3 (team) becomes 2. A chattype outside 0–3 throws
        // IndexOutOfRangeException.
        chatData.channel = new int[] { 0, 3, 1, 2 }[push.chattype];
        chatData.uid = push.uid.ToString();
        chatData.name = push.name;
        chatData.vip = push.vip.ToString();
        chatData.headIcon = push.res.ToString();
        chatData.data = push.content;
        chatData.chatTime = GetCurrentTime();
        // Handed over before the checks for open windows, so this runs even when no chat window
        // exists.
        ChatUIScene.AddChatDataToList(chatData);
        if (ChatContentUIScene.Instance)
        {
            ChatContentUIScene.Instance.ChatNotify(chatData);
        }
        // -2 adds the message to the world grid and, if its channel differs, to that channel's
        // grid as well.
        Instance.NotifyChat(chatData, -2);
        if (ChatUIScene.Instance)
        {
            ChatUIScene.Instance.FlushGrid();
            ChatUIScene.Instance.ChatContextFixLastPos();
        }
    }

    /// <summary>
    /// 把聊天加入聊天界面对应频道的格子；channelFlag 为 -2 时加入世界频道和消息所在频道
    /// </summary>
    public void NotifyChat(ChatData chatData, int channelFlag)
    {
        ChatUIScene ui = ChatUIScene.Instance;
        if (ui == null)
        {
            return;
        }
        // Any other flag adds the message to that single grid and forces the add even into an
        // unopened grid.
        if (channelFlag != -2)
        {
            AddItem(ui, channelFlag, chatData, true);
            return;
        }
        AddItem(ui, 0, chatData, false);
        // Stops a world message from being added to the world grid twice.
        if (chatData.channel != 0)
        {
            AddItem(ui, chatData.channel, chatData, false);
        }
    }

    /// <summary>
    /// always skips the check below, which leaves an empty, hidden grid untouched.
    /// </summary>
    static void AddItem(ChatUIScene ui, int channel, ChatData chatData, bool always)
    {
        // Channel 0 and any unlisted value use the world grid.
        string gridName = "Grid_World";
        switch (channel)
        {
            case 1: gridName = "Grid_Army"; break;
            case 2: gridName = "Grid_Team"; break;
            case -1: gridName = "Grid_System"; break;
            case 3: gridName = "Grid_PrivateChat"; break;
        }
        ChatGrid grid = Global.FindChild<ChatGrid>(ui.transform, gridName);
        // 尚未打开过的频道，打开时从聊天记录生成
        if (!always && grid.transform.childCount == 0 && !grid.gameObject.activeSelf)
        {
            return;
        }
        GameObject item = NGUITools.AddChild(grid.gameObject, ui.chatItemPrefab);
        item.SetActive(true);
        item.GetComponent<ChatItem>().SetItem(chatData);
    }
}
