/*
 * Detail popup for one mail. Awake finds its widgets, hides the object named MailPanel(Clone) and
 * wires the close and confirm buttons. Init then shows the content, lays out one icon per
 * attachment and sets the confirm label. Both buttons show the hidden panel again, mark the mail
 * read and destroy the popup. Confirm always runs the stored callback. Close runs it only for
 * mails without attachments, and otherwise sends a read request directly.
 */
using UnityEngine;
using Common;
using Common.Audio;
using warprotocol;
namespace MailSystem
{
    public class MailShowPage : GameBehaviour
    { 
        private UISprite btnOK;
        private UILabel txtMailContext;
        private GameObject mailAttachMent;
        private GameObject btnClose;
        [SerializeField]
        private GameObject attItem;
        private GameObject mainObj;
        [SerializeField]
        private UIAtlas heroAtlas;
        public GameObject parent;
        public System.Action<MailDataStruct,GameObject> action;
        private MailDataStruct Tempdata;
        private void Awake()
        {
            InitDefaultUI();
        }

        private void OnDestroy()
        {
            btnOK               = null;
            btnClose            = null;
            txtMailContext      = null;
            mailAttachMent      = null;
            parent              = null;
            Tempdata            = null;
            action              = null;
            mainObj             = null;
            attItem             = null;
            heroAtlas          = null;
        }

        private void InitDefaultUI()
        {
            btnOK               = transform.Find("FramePanel/FramePanel1/btnGet").GetComponent<UISprite>();
            btnClose            = transform.Find("FramePanel/FramePanel1/btnClose").gameObject;
            txtMailContext      = transform.Find("FramePanel/FramePanel1/MailSV/SV/Content").GetComponent<UILabel>();
            mailAttachMent      = transform.Find("FramePanel/FramePanel1/AttWidget/AttachSV").gameObject;
            // GameObject.Find only finds active objects, so the popup must open while the list
            // panel is active, or SetActive below throws.
            mainObj                 = GameObject.Find("MailPanel(Clone)");
            mainObj.SetActive(false);
            UIEventListener.Get(btnClose).onClick = delegate (GameObject go) 
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                mainObj.SetActive(true );
                // Tempdata is set by Init, so both buttons rely on Init having run before any
                // click.
                Tempdata.isRead = true;
                // For a mail with attachments, closing skips the callback, so no attachments are
                // collected and the row stays. The mail is only reported as read.
                if (action!=null&&Tempdata.attachMent==null)
                {
                    action(Tempdata, parent);
                }
                if (Tempdata.attachMent != null)
                {
                    GameManager.Instance.NetworkManager.SendMailReadReq(Tempdata.id);
                }
                Destroy(gameObject);
            };
            UIEventListener.Get(btnOK.gameObject).onClick = delegate(GameObject go)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                mainObj.SetActive(true);
                Tempdata.isRead = true;
                if (action != null)
                {
                    action(Tempdata, parent);
                }
                Destroy(gameObject);
            };
        }

        public void Init(MailDataStruct data, GameObject parent,System.Action<MailDataStruct, GameObject> action)
        {
            // Must run after Awake, which caches the widgets. Without attachments the button keeps
            // the close text, and with attachments it switches to the collect text.
            txtMailContext.text = data.content;
            this.action         = action;
            this.parent             = parent;
            string BtnText = LanguageMgr.Get(R.Strings.btnClose);
            Tempdata = data;
            if (data.attachMent != null)
            {   
                for (int i = 0, count = data.attachMent.Count; i < count; i++)
                {
                    GameObject item = NGUITools.AddChild(mailAttachMent, attItem);
                    // Slots start at x = -210 and step 110 to the right, so the third attachment
                    // (i = 2) sits at x = 10.
                    item.transform.localPosition = new Vector3(-210 + i * 110, 0, 0);
                    // Ids strictly between 110000 and 120000 use heroAtlas. This is the same range
                    // that LoadNewMailDate resolves from the generals table. Other ids keep the
                    // prefab's atlas.
                    if (data.attachMent[i].Id >110000&&data.attachMent[i].Id<120000)
                    {
                        item.GetComponent<UISprite>().atlas = heroAtlas;
                    }
                    item.GetComponent<UISprite>().spriteName = data.attachMent[i].Icon;
                    item.transform.Find("Num").GetComponent<UILabel>().text = string.Format("x{0}", 
                        data.attachMent[i].Num);
                    item.SetActive(true);
                }
                BtnText = LanguageMgr.Get(R.Strings.btnGet);
            }
            btnOK.transform.GetComponentInChildren<UILabel>().text = BtnText;
        }


        protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
        {
        }

        protected override void onMessageFailCallback(NET_MSG_NAME name)
        {
            switch (name)
            {
                case NET_MSG_NAME.NEWLEAD:

                    break;
            }
        }
    }
}
