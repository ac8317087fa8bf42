/*
 * Drives the mail window. Awake finds the list and buttons, ensures a MailpageManager on the same
 * object and requests the mail list, whose reply comes back into InitAllMailItem. Each row gets a
 * callback chosen by whether its mail has attachments. That callback reports the mail, removes the
 * row and decrements the new-mail count. ShowBox runs after an attachment-collect reply and shows
 * the collected items from the manager's curMailProperty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Common.Audio;
using XTool;
using warprotocol;

namespace MailSystem
{
    public class MailUIControl : MonoBehaviour
    {
        public GameObject mainObject;
        private MailpageManager mPageMgr;
        private GameObject btnReturn;
        private MailScrollView mailParent;
        private UIScrollView sv;
        private string mail_root_path = "FramePanel/FramePanel1/Scroll View/Grid";
        private string return_btn_path = "FramePanel/FramePanel1/Btn_Close";
        private string get_btn_path = "FramePanel/FramePanel1/Btn_All";
        private void Awake()
        {
            InitDefault();
        }

        private void OnDestroy()
        {
            ClearAll();
            Resources.UnloadUnusedAssets(); 
        }

        private void ClearAll()
        {
            mainObject = null;
            mPageMgr = null;
            return_btn_path = null;
            mail_root_path = null;
            btnReturn = null;
            sv = null;
            mailParent = null;
        }

        private void InitDefault()
        {
            mailParent = transform.Find(mail_root_path).GetComponent<MailScrollView>();
            btnReturn = transform.Find(return_btn_path).gameObject;
            sv = NGUITools.FindInParents<UIScrollView>(mailParent.gameObject);
            // Return destroys the whole window immediately, and OnDestroy then clears references
            // and unloads unused assets.
            UIEventListener.Get(btnReturn).onClick = delegate (GameObject go)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                GameObject.DestroyImmediate(gameObject);
            };

            // Collect-all sends one request for every mail with attachments. It then rebuilds the
            // list from the shared mail list, from which SendOneKeyGetMessage has already removed
            // those mails.
            UIEventListener.Get(transform.Find(get_btn_path).gameObject).onClick = delegate (GameObject go)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                mPageMgr.SendOneKeyGetMessage();
                InitAllMailItem(mPageMgr.LoadNewMailDate());
                MainCityManarge.Instance.UpdateRedPointInfo();
            };
            // MailpageManager.Awake looks up this component, so this control must already be on
            // the object when the manager is added.
            mPageMgr = this.GetComponent<MailpageManager>();
            if (mPageMgr == null)
            {
                mPageMgr = gameObject.AddComponent<MailpageManager>();
            }
            mPageMgr.SendMailListMessage();
        }

        public void InitAllMailItem(List<MailDataStruct> mailList)
        {
            if (mailList == null)
                return;

            List<GameObject> goList = new List<GameObject>();
            // Passing null data stops MailScrollView's Validate and clears its pool before the
            // rows still shown are destroyed below.
            mailParent.Init(null, null);
            // Only active children are collected, because pooled rows are inactive and Init
            // already destroyed them.
            for (int i = 0, count = mailParent.transform.childCount; i < count; i++)
            {
                GameObject go = mailParent.transform.GetChild(i).gameObject;
                if (NGUITools.GetActive(go))
                    goList.Add(go);
            }

            for (int i = 0, count = goList.Count; i < count; i++)
            {
                GameObject.DestroyImmediate(goList[i]);
            }

            //初始化效果赋值
            var prefab = Resources.Load("Prefabs/MailPage/MailItem", typeof(GameObject)) as GameObject;
            mailParent.itemPrefab = prefab;
            mailParent.Init(mailList, MailCallback);
        }

        private void MailCallback(MailItem item)
        {
            // Callback for mails without attachments: it marks the mail read on the server, drops
            // the row, decrements the count and refreshes the red points.
            System.Action<MailDataStruct, GameObject> myaction = delegate (MailDataStruct data,GameObject parent)
            {
                mPageMgr.SendMailReadMessage(data.id);
                mailParent.RemoveChild(parent);
                MailPageHelper.NewMailNum--;
                MainCityManarge.Instance.UpdateRedPointInfo();


            };

            // Mails with attachments use a different callback. It makes this one mail the only
            // entry in curMailProperty and requests its attachments, and ShowBox reads that queue
            // later.
            if (item.mailData.attachMent != null)
            {
                myaction = delegate (MailDataStruct data, GameObject parent)
                {
                    mPageMgr.curMailProperty.Clear();
                    mPageMgr.curMailProperty.Add(data);
                    List<onemailid> mIdList = new List<onemailid>();
                    onemailid tempid = new onemailid();
                    tempid.id = data.id;
                    mIdList.Add(tempid);
                    mPageMgr.SendMailAttachMentMessage(mIdList);
                    mailParent.RemoveChild(parent);
                    MailPageHelper.NewMailNum--;
                    MainCityManarge.Instance.UpdateRedPointInfo();

                };
            }
            item.InitUI(item.mailData, myaction);
        }
        /// <summary>
        /// Waits one frame, then turns every attachment of each queued mail into id and count pairs
        /// for the reward popup. Afterwards it empties the queue.
        /// </summary>
        public IEnumerator ShowBox()
        {
            yield return 0;//等待下一帧;
            if (mPageMgr.curMailProperty == null)
            {
                yield break;
            }
            List<OneItem> listPropItem = new List<OneItem>();
            for (int i = 0; i < mPageMgr.curMailProperty.Count;i++ )
            {
                for(int j=0;j<mPageMgr.curMailProperty[i].attachMent.Count;j++)
                {
                    OneItem item = new OneItem();
                    item.id = mPageMgr.curMailProperty[i].attachMent[j].Id;
                    item.num = mPageMgr.curMailProperty[i].attachMent[j].Num;
                    listPropItem.Add(item);
                }
            }
            Obtain.ShowItemOrHero(listPropItem, null,LanguageMgr.Get(R.Strings.txtMailJL));

            mPageMgr.curMailProperty.Clear();
        }
    }
}
