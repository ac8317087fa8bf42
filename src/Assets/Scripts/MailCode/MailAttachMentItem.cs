/*
 * Shows one attachment in a slot. Awake caches the mask, icon, name and count widgets from child
 * transforms with these exact names. Init then fills those widgets from an AttachMentProperty and
 * tints the mask and the lower gradient of the name by quality. Init must run after Awake because
 * it writes to the cached widgets.
 */
using UnityEngine;

namespace MailSystem
{
    public class MailAttachMentItem : MonoBehaviour
    {
        private UISprite itemMask;
        private UISprite itemIcon;
        private UILabel itemName;
        private UILabel itemNum;
        public AttachMentProperty attachMent;

        private void Awake()
        {
            // If a child named here is missing, Find returns null and the GetComponent call
            // throws.
            itemMask = transform.Find("Mask").GetComponent<UISprite>();
            itemIcon = transform.Find("Icon").GetComponent<UISprite>();
            itemName = transform.Find("Name").GetComponent<UILabel>();
            itemNum = transform.Find("Num").GetComponent<UILabel>();
        }

        private void OnDestroy()
        {
            itemMask = null;
            itemIcon = null;
            itemName = null;
            itemNum = null;
        }

        public void Init(AttachMentProperty attach)
        {
            attachMent = attach;
            Color col = Color.white;
            // Qualities 1 to 4 each pick a tint. Any other value, including 0, keeps white.
            switch (attachMent.Quality)
            {
                case 1: col = new Color(244f/255f,243f/255f,220f/255f);  break;
                case 2: col = new Color(210f/255f, 1, 0);                break;
                case 3: col = new Color(0, 194f/255f, 1);                break;
                case 4: col = new Color(224f/255f, 115f/255f, 0);        break;
                default: break;
            }
            itemIcon.spriteName = attachMent.Icon.ToString();
            itemMask.spriteName = "changehead_icon_baijie";
            itemMask.color = col;

            itemName.text = attachMent.Name;
            // The name keeps a white base colour, and only the bottom of its gradient takes the
            // quality tint.
            itemName.gradientBottom = col;
            itemName.color = Color.white;
            itemNum.text = string.Format("x{0}", attachMent.Num);
        }

        private void OnPreViewCallback(GameObject go)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            var newItem = NGUITools.FindInParents<MailAttachMentItem>(go);
            GameObject showPage = GameTool.Tool.LoadPrefab("Prefabs/MailPage/GiftShowPage", GameObject.Find("Camera").transform);
        }
    }
}
