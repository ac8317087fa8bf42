/*
 * Static helpers for granting rewards, calling into the Android activity, building payment
 * arguments, confirming game exit and listing files. AddItem routes an id to a currency field, a
 * chip handler or the item collections, and reports most grants to the profiler tool. Pay builds
 * its extra argument through GetPayExtInfo, which joins user and channel data with
 * AddPayParamSpacing, and then goes through CallAndroidFunc, which does nothing off Android.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;
using GameTool;
using UnityEngine;

public class CommonUtily
{
    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="itemId"> 物品id </param> 
    /// <param name="num"> 物品数量 </param>
    public static void AddItem(int itemId, int num,string reason = "")
    {
        // Ids below 11 are currency-like values. Only 1, 2, 5, 6, 8 and 9 are handled, and any
        // other id in that range changes nothing. Experience, honors and scores are not reported
        // to the profiler.
        if (itemId < 11)
        {
            switch (itemId)
            {
                case 1:
                    GameManager.Instance.UserInfo.gold += num;
                    ChannelManager.Instance.profilerTool.GiveCoinBonus(num);
                    break;
                case 2:
                    GameManager.Instance.UserInfo.diamond += num;
                    ChannelManager.Instance.profilerTool.GiveDiamonBonus(num,reason);
                    break;
                case 5:
                    GameManager.Instance.UserInfo.exp += num;
                    break;
                case 6:
                    GameManager.Instance.UserInfo.food += num;
                    ChannelManager.Instance.profilerTool.GiveFoodBonus(num);
                    break;
                case 8:
                    GameManager.Instance.PVPBaseData.PvpHonors += num;
                    break;
                case 9:
                    GameManager.Instance.PVPBaseData.PvpScores += num;
                    break;
            }
        }
        else
        {
            // Ids above 151000 are handed to StudyObtainUIScene as a OneStudy record instead of
            // entering the item collections. The id 151000 itself falls through to the normal item
            // path.
            if (itemId > 151000)//是音智
            {
                warprotocol.OneStudy _tempData = new warprotocol.OneStudy();
                _tempData.id = itemId;
                _tempData.num = num;
                StudyObtainUIScene.ChipObtainHandler(_tempData,null);
                ChannelManager.Instance.profilerTool.GiveItemBonus(itemId, num);
                return;
            }

            // temp is the dictionary's own Item (a class, since Find can return null), so the
            // increment is stored there. The same object is appended to ItemList when no item with
            // this id is listed.
            if (GameManager.Instance.ItemDictionary.ContainsKey(itemId))
            {
                PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[itemId];
                Item u_item = GameManager.Instance.ItemList.Find(p => p.id == itemId);
                Item temp = GameManager.Instance.ItemDictionary[itemId];
                temp.num += num;
                if (u_item == null)
                {
                    GameManager.Instance.ItemList.Add(temp);
                }
                ChannelManager.Instance.profilerTool.GiveItemBonus(itemId, num);
            }
            else
            {
                Item temp = new Item();
                temp.id = itemId;
                temp.num = num;
                // A new item takes its type from the local item table, so itemId must be present
                // there or the indexer throws.
                temp.type = GameManager.Instance.LocalPBItemDictionary[itemId].Type;
                GameManager.Instance.ItemDictionary.Add(itemId, temp);
                if (!GameManager.Instance.ItemList.Contains(temp))
                {
                    GameManager.Instance.ItemList.Add(temp);
                }
                ChannelManager.Instance.profilerTool.GiveItemBonus(itemId, num);
            }
        }
    }

    public static void CallAndroidFunc(string funcName, params object[] args)
    {
        try
        {
            // Off Android this does nothing. On Android it calls the named method on the current
            // Unity activity, and any exception, including one for a missing method, is logged and
            // swallowed.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                using (AndroidJavaObject obj = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj.Call(funcName, args);
                }
            }
        }
        catch (Exception ex)
        {
            XTool.XDebug.Log(ex.Message);
        }
    }

    public static string GetPayExtInfo(ChannelSystem.ChannelData data)
    {
        // Fields are joined in this order: serverID, uid, channel data ID, a fixed 1, channel
        // type, account, platform.
        var extInfo = AddPayParamSpacing(GameManager.Instance.UserInfo.serverID, GameManager.Instance.UserInfo.uid, data.ID, "1", data.Type, GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.platform);
        XTool.XDebug.Log("Pay extInfo: " + extInfo);
        return extInfo;
    }

    public static void Pay(string strParams,ChannelSystem.ChannelData data)
    {
        XTool.XDebug.Log("Pay Params:" + strParams);
        CallAndroidFunc("Pay", strParams, GetPayExtInfo(data));
    }

    public static void Login()
    {
        CallAndroidFunc("Login");
    }

    public static string AddPayParamSpacing(params object[] objs)
    {
        string tempStr = string.Empty;
        for (var i = 0; i < objs.Length; i++)
        {
            // Every value, the last one included, is followed by a comma, e.g. (7, a) gives 7,a,
            // with a trailing comma. A null element throws on ToString.
            tempStr += objs[i].ToString() + ",";
        }
        return tempStr;
    }

    public static void ExitGame()
    {
        Action lauchTwoDelegateButton = delegate
        {
            // Both delegates set Time.timeScale to 1.5 when BattleSpeed is 1, and to 1 otherwise.
            // This one then quits, and the other resets the back-key listener.
            Time.timeScale = Config.BattleSpeed == 1 ? 1.5f : 1f;
            Application.Quit();
        };
        Action lauchOneDelegateButton = delegate
        {
            Time.timeScale = Config.BattleSpeed == 1 ? 1.5f : 1f;
            ChannelManager.Instance.escKeyListening.ResetKeyValue();
        };

        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtQuitGame), lauchOneDelegateButton, lauchTwoDelegateButton);
    }

    public static void Recursive(string path, ref List<string> files, ref List<string> paths)
    {
        if (!Directory.Exists(path))
        {
            return;
        }
        string[] strFile = Directory.GetFiles(path);
        string[] strFolder = Directory.GetDirectories(path);

        foreach (string file in strFile)
        {
            string ext = Path.GetExtension(file);
            // Path.GetExtension on .DS_Store returns the whole name, so those files and Unity
            // .meta files are left out.
            if (ext.Equals(".meta") || ext.Equals(".DS_Store"))
            {
                continue;
            }

            files.Add(file.Replace('\\', '/'));
        }

        // Depth-first: each subfolder is appended to paths before its own contents. Results are
        // appended to the caller's lists, which are not cleared, and the root itself is not added.
        foreach (string folder in strFolder)
        {
            paths.Add(folder.Replace('\\', '/'));
            Recursive(folder, ref files, ref paths);
        }
    }

    public void CreateDirFormPath(string path)
    {
        string datapath = path;
        // Keeps the text from :\ onward, e.g. C:\a\b.txt becomes :\a\b.txt. A path without :\
        // makes IndexOf return -1, and Remove then throws.
        datapath = datapath.Remove(0, datapath.IndexOf(":\\"));

        string[] floders = datapath.Split(new char[] { '\\' });
        // Stops before the last segment, which in the example is the file name.
        for (int i = 0; i < floders.Length - 1; i++)
        {
            if (floders[i] != string.Empty)
            {
            }
        }
    }
}
