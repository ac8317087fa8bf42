/*
 * One row of the mail list. InitUI stores the mail data and a completion callback, shows the
 * title, the send date and a read or unread icon, and registers a click handler on this object. A
 * click loads the detail page under the first UI root and switches the icon to the read sprite. It
 * then passes the row's data, its GameObject and the callback on to that page.
 */
using System;
using UnityEngine;

namespace MailSystem
{
    public class MailItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel txtContent;
        [SerializeField]
        private UILabel txtTime;
        public UISprite imgIcon;
        public UIWidget widget;
        public int index;
        public int mailId;

        public MailDataStruct mailData;
        public Action<MailDataStruct, GameObject> action;

        private void Awake()
        {
            mailData = new MailDataStruct();
        }

        private void OnDestroy()
        {
            ClearAll();
        }

        private void ClearAll()
        {
            txtContent = null;
            txtTime = null;
            widget = null;
            mailData = null;
            action = null;
            imgIcon = null;
        }

        public void InitUI(MailDataStruct mailDataStc, Action<MailDataStruct, GameObject> action)
        {
            mailData = mailDataStc;
            this.action = action;
            mailId = mailData.id;
            txtContent.text = mailDataStc.title;
            // The cast to long happens before the multiplication by 1000, so a large serverTime
            // can't overflow int arithmetic. The converted time is shown as a local calendar date.
            txtTime.text = GameTool.Tool.CovertDataTime((long)mailDataStc.serverTime*1000).ToLocalTime().ToString("yyyy-MM-dd");
            imgIcon.spriteName = mailDataStc.isRead ? "201272":"201273";
            UIEventListener.Get(gameObject).onClick = OnClickCallback;
        }

        private void OnClickCallback(GameObject go)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            MailItem parent = null; 
            GameObject childObj = GameTool.Tool.LoadPrefab("Prefabs/MailPage/MailShowPage", UIRoot.list[0].transform);
            // The listener was registered on this row's own gameObject, so go is this row and
            // parent is this component.
            parent = go.GetComponent<MailItem>();
            parent.imgIcon.spriteName = "201272";
            childObj.GetComponent<MailShowPage>().Init(parent.mailData, parent.gameObject, parent.action);
        }
    }

}
