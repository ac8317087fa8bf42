/*
 * Holds a static UI event hook and a new-mail count kept in PlayerPrefs. The count is stored under
 * a key built from the current user's uid, so each user keeps a separate count, and every set
 * saves at once.
 */
using UnityEngine;
using XTool;

namespace MailSystem
{
    public class MailPageHelper
    {
        public static MailUIEvent MailUIEventCallBack;
        public delegate void MailUIEvent();
        //新邮件个数
        public static int NewMailNum
        {
            get
            {
                string key = "MailNum_Uid=" + GameManager.Instance.UserInfo.uid;
                return PlayerPrefs.GetInt(key, 0);
            }
            set
            {
                string key = "MailNum_Uid=" + GameManager.Instance.UserInfo.uid;
                PlayerPrefs.SetInt(key, value);
                PlayerPrefs.Save();
            }
        }
    }
}
