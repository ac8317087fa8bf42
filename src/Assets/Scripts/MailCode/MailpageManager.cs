/*
 * Connects the server mail list to the mail UI. It sends list, read, delete and attachment-collect
 * requests. On replies it rebuilds the list or shows collected rewards through MailUIControl.
 * LoadNewMailDate converts GameManager's shared mail list into MailDataStruct entries and resolves
 * attachment ids against the local generals and item tables. The read and collect paths remove
 * mails from that shared list, so later reloads omit them. curMailProperty holds the mails whose
 * attachments were last requested until ShowBox consumes them.
 */
using System.Collections.Generic;
using Common;
using GameData;
using UnityEngine;
using warprotocol;
using XTool;

namespace MailSystem
{
    public class MailpageManager : GameBehaviour
    {
        private MailUIControl mMailUICtrl;
        [HideInInspector]
        public List<MailDataStruct> curMailProperty;

        private void Awake()
        {
            mMailUICtrl = GetComponent<MailUIControl>();
            curMailProperty = new List<MailDataStruct>();
        }

        private void OnDestroy()
        {
            curMailProperty = null;
            mMailUICtrl = null;
        }

        /// <summary>
        /// Returns an empty list before any mail list has arrived. Otherwise it sets the new-mail
        /// count to the total number of mails, read or not, and builds one entry per mail.
        /// </summary>
        public List<MailDataStruct> LoadNewMailDate()
        {
            List<MailDataStruct> list = new List<MailDataStruct>();

            if (GameManager.Instance.MailList == null)
            {
                return list;
            }
            List<OneMail> tempMail = GameManager.Instance.MailList.mail;

            MailPageHelper.NewMailNum = tempMail.Count;
            for (int i = 0, count = tempMail.Count; i < count; i++)
            {
                MailDataStruct newMail = new MailDataStruct();
                newMail.id = tempMail[i].id;
                newMail.title = tempMail[i].title;
                newMail.content = tempMail[i].content;
                newMail.serverTime = tempMail[i].sendtime;
                newMail.localTime = GameManager.Instance.MailList.nowtime;
                // Any nonzero status counts as read.
                newMail.isRead = tempMail[i].status == 0 ? false : true;
                newMail.type = tempMail[i].type;
                newMail.fromName = tempMail[i].fromname.ToString();
                string str = string.Format("** mail ID: {0} , title ：{1},content:{2},isRead:{3},type:{4},localTime{5}",
               newMail.id, newMail.title, newMail.content, tempMail[i].status, newMail.type, newMail.localTime);
                XDebug.Log(str);
                // attachMent stays null when the server sent no items. It can still end up as an
                // empty list when every item is skipped below, and SendOneKeyGetMessage ignores
                // such mails.
                if (tempMail[i].mailitem != null && tempMail[i].mailitem.Count > 0)
                {
                    newMail.attachMent = new List<AttachMentProperty>();
                    for (int j = 0, c = tempMail[i].mailitem.Count; j < c; j++)
                    {
                        AttachMentProperty newAttachMent = new AttachMentProperty();
                        int tId = tempMail[i].mailitem[j].id;
                        // Item id 0 is skipped.
                        if (tId == 0)
                        {
                            continue;
                        }
                        XDebug.Log("mail item id:" + tId);
                        // Ids from 110001 to 119999 are resolved in the generals table, which uses
                        // its Resources value as the icon. Other ids use the item table. An id
                        // found in neither table is dropped.
                        if (tId > 110000 && tId < 120000)
                        {
                          
                            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(tId))
                            {
                                PBGeneralsProperty pbGeneral = GameManager.Instance.LocalPBGeneralsDictionary[tId];
                                if (pbGeneral != null)
                                {
                                    newAttachMent.Id = pbGeneral.ID;
                                    newAttachMent.Icon = pbGeneral.Resources.ToString();
                                    newAttachMent.Type = pbGeneral.Type;
                                    newAttachMent.Num = tempMail[i].mailitem[j].num;
                                    newAttachMent.Name = pbGeneral.Name;
                                    newMail.attachMent.Add(newAttachMent);
                                }

                            }
                        }
                        else
                        {
                            if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(tId))
                            {
                                continue;
                            }
                            PBItemProperty pbItem = GameManager.Instance.LocalPBItemDictionary[tId];
                            if (pbItem != null)
                            {
                                newAttachMent.Id = pbItem.ID;
                                newAttachMent.Icon = pbItem.Icon;
                                newAttachMent.Type = pbItem.Type;
                                newAttachMent.Num = tempMail[i].mailitem[j].num;
                                newAttachMent.Name = pbItem.Name;
                                newMail.attachMent.Add(newAttachMent);
                            }
                        }
                    }
                }
                list.Add(newMail);
            }

            return list;
        }

        public void SendOneKeyGetMessage()
        {
            // Calling LoadNewMailDate here resets NewMailNum to the count before these removals.
            // Each mail with at least one resolved attachment and a nonzero id is recorded in
            // curMailProperty and removed from the shared list. If there are no such mails, no
            // request goes out.
            List<OneMail> tempMail = GameManager.Instance.MailList.mail;

            List<onemailid> mIdList = new List<onemailid>();

            List<MailDataStruct> mailList = LoadNewMailDate();
            curMailProperty.Clear();
            for (int i = 0, count = mailList.Count; i < count; i++)
            {
                if (mailList[i].attachMent != null && mailList[i].attachMent.Count > 0)
                {
                    if (mailList[i].id == 0)
                    {
                        continue;
                    }
                    onemailid tempid = new onemailid();
                    tempid.id = mailList[i].id;
                    mIdList.Add(tempid);
                    curMailProperty.Add(mailList[i]);

                    // The lambda runs synchronously inside FindIndex, so mailList[i] is the mail
                    // being processed.
                    int index = tempMail.FindIndex(a => mailList[i].id == a.id);
                    if (index >= 0)
                    {
                        tempMail.RemoveAt(index);
                    }
                }
            }
            if (mIdList.Count > 0)
            {
                SendMailAttachMentMessage(mIdList);
            }
        }
        public void SendMailListMessage()
        {
            // The reply arrives as CS_REQ_CMD_MAIL_LIST_REQ in onMessageSuccessCallback, which
            // rebuilds the list UI.
            LoadNetWork(false,false);
            GameManager.Instance.NetworkManager.SendMailListReq();
        }

        public void SendMailAttachMentMessage(List<onemailid> mailIdList)
        {
            // The reply arrives as CS_REQ_CMD_MAIL_COLLECT_REQ, which triggers RefreshPropInfo and
            // ShowBox.
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendMailAttachMentReq(mailIdList);
        }

        public void SendMailDelMessage(int mailId)
        {
            GameManager.Instance.NetworkManager.SendMailDelReq(mailId);
        }

        public void SendMailReadMessage(int mailId)
        {
            // The mail is removed from the shared list first, so the next LoadNewMailDate omits
            // it, and then the server is told.
            List<OneMail> tempMail = GameManager.Instance.MailList.mail;

            int index = tempMail.FindIndex(a => mailId == a.id);
            if (index >= 0)
            {
                tempMail.RemoveAt(index);
            }
           
            GameManager.Instance.NetworkManager.SendMailReadReq(mailId);
        }


        private void RefreshPropInfo()
        {
            // Removes each mail in curMailProperty from the shared list by id, leaving
            // curMailProperty intact for ShowBox. For mails already removed, Find returns null and
            // nothing changes.
            if (GameManager.Instance.MailList == null)
            {
                return;
            }
            List<OneMail> tempMail = GameManager.Instance.MailList.mail;
            for (int j = 0; j < curMailProperty.Count; j++)
            {
                var removemail = tempMail.Find((OneMail a) =>
                {
                    return a.id == curMailProperty[j].id;
                });
                if (removemail != null)
                {
                    tempMail.Remove(removemail);
                }
            }
        }

        protected override void onMessageSuccessCallback(SCPackage packet)
        {
            // Read replies are only logged.
            switch (packet.head.cmd)
            {
                case CS_CMD.CS_REQ_CMD_MAIL_READ_REQ:
                    XDebug.Log("读取邮件:成功");
                    break;
               
                case CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ:
                    XDebug.Log("获取邮件列表:成功");
                    mMailUICtrl.InitAllMailItem(LoadNewMailDate());
                    break;
                case CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ:
                    XDebug.Log("获取邮件附件:成功");
                    RefreshPropInfo();
  
                    // ShowBox runs as a coroutine on MailUIControl, one frame later, and empties
                    // curMailProperty.
                    mMailUICtrl.StartCoroutine(mMailUICtrl.ShowBox());
                    break;
            }
        }

        protected override void onMessageFailCallback(NET_MSG_NAME name)
        {
            // List and attachment failures are ignored, and any other name logs an error.
            switch (name)
            {
                case NET_MSG_NAME.MAIL_LIST_REQUEST:        //邮件列表

                    break;
                case NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST:  //邮件附件

                    break;
                default:
                    XDebug.LogError("消息回调失败: 没有对应消息名");
                    break;
            }
        }

    }
}
