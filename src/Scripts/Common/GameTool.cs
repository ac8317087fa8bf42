/*
 * Static helpers that extend the common Tool class. They cover the writable path, conversions
 * between Unix seconds or milliseconds and DateTime, a real-time wait for coroutines, parsing of
 * "id:num" item strings, and one- or two-button message boxes. Both message-box helpers go through
 * CreateMessageBox, which loads the prefab from its configured path and adds a new instance under
 * the UI camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;

namespace GameTool
{
    /// <summary>
    /// 游戏工具类（加载预制体等沿用 JalbeRex.Common.Tool）
    /// </summary>
    public class Tool : JalbeRex.Common.Tool
    {
        /// <summary>
        /// The epoch is in UTC kind so that ToLocalTime and the subtraction below convert
        /// correctly.
        /// </summary>
        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 可写目录，以 / 结尾
        /// </summary>
        public static string PersistentDataPath
        {
            get { return Application.persistentDataPath + "/"; }
        }

        /// <summary>
        /// 服务器时间（秒）转本地时间
        /// </summary>
        public static DateTime GetTime(long seconds)
        {
            // For example, 3600 is one hour past the epoch, shown in the device's time zone.
            return UnixEpoch.AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// 毫秒时间戳转 UTC 时间
        /// </summary>
        public static DateTime CovertDataTime(long milliseconds)
        {
            // Unlike GetTime, the result stays in UTC.
            return UnixEpoch.AddMilliseconds(milliseconds);
        }

        public static long DateTimeToUnixTimestamp(DateTime time)
        {
            // A local time is converted to UTC first, and the cast truncates fractional seconds
            // toward zero.
            return (long)(time.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// 不受 timeScale 影响的等待
        /// </summary>
        public static IEnumerator WaitForRealSeconds(float seconds)
        {
            // Based on realtimeSinceStartup, so the wait ends on wall-clock time even while
            // Time.timeScale is 0; it checks once per frame and can overrun by up to one frame.
            float end = Time.realtimeSinceStartup + seconds;
            while (Time.realtimeSinceStartup < end)
            {
                yield return null;
            }
        }

        /// <summary>
        /// 解析表中 "id:num|id:num" 格式的物品
        /// </summary>
        public static List<OneItem> AnalysisDateTable(string data)
        {
            List<OneItem> items = new List<OneItem>();
            // Empty segments, such as one after a trailing '|', are dropped, so "1001:2|1002:5|"
            // gives two items; a segment without ':' or with non-numeric parts throws.
            foreach (string item in data.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split(':');
                items.Add(new OneItem { id = int.Parse(pair[0]), num = int.Parse(pair[1]) });
            }
            return items;
        }

        /// <summary>
        /// 单按钮提示框
        /// </summary>
        public static void CreateWarnView(string title, string btn, string content, Action callback = null)
        {
            CreateMessageBox().Show(title, btn, content, callback);
        }

        /// <summary>
        /// 双按钮提示框
        /// </summary>
        public static void CreateWarnTwoView(string title, string btnL, string btnR, string content, Action leftCallback, Action rightCallback)
        {
            CreateMessageBox().Show(title, btnL, btnR, content, leftCallback, rightCallback);
        }

        static MessageBox CreateMessageBox()
        {
            GameObject prefab = Resources.Load<GameObject>(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox]);
            return NGUITools.AddChild(GameObject.Find("UI Root/Camera"), prefab).GetComponent<MessageBox>();
        }
    }
}
