/*
 * Drives one shop entry. Awake caches the child widgets, uses the entry's own object as the buy
 * button, and hides the NoExistFlag object. Init fills the name, price, amount and icon from the
 * data and sets the click handler. SetBuyImageUI then picks the currency sprite from the data's
 * Type. Both return this, so UIArenaShop can chain them.
 */
using UnityEngine;
using System;

namespace PVPSystem
{
    public class UIArenaShopItem : MonoBehaviour
    {
        private UILabel txtName;
        private UILabel txtPrice;
        private UILabel txtNum;
        private UISprite sprIcon;
        private UISprite sprScoreImg;
        private GameObject sprAlsoBuyedFlag;
        private GameObject btnBuy;
        private UIArenaShopData ItemData;
        private Action<UIArenaShopData> action;
        private void Awake()
        {
            // The whole entry is the click target, not a separate button child.
            btnBuy = gameObject;
            txtName = transform.Find("Icon/Name").GetComponent<UILabel>();
            txtPrice = transform.Find("scoreImg/Num").GetComponent<UILabel>();
            sprScoreImg = transform.Find("scoreImg").GetComponent<UISprite>();
            txtNum = transform.Find("Num").GetComponent<UILabel>();
            sprIcon = transform.Find("Icon").GetComponent<UISprite>();
            sprAlsoBuyedFlag = transform.Find("NoExistFlag").gameObject;
            sprAlsoBuyedFlag.SetActive(false);
        }

        public UIArenaShopItem Init(UIArenaShopData ItemData, Action<UIArenaShopData> action)
        {
            this.ItemData = ItemData;
            this.action = action;
            txtName.text = ItemData.Name;
            txtPrice.text = ItemData.Price.ToString();
            txtNum.text = string.Format("x{0}", ItemData.Num);
			// IDs below 151001 take their icon from LocalPBItemDictionary, which must contain that
			// ID. IDs of 151001 and above use "Item_" plus the ID, so 151002 gives "Item_151002".
			sprIcon.spriteName = ItemData.ID < 151001 ? GameManager.Instance.LocalPBItemDictionary[ItemData.ID].Icon : string.Format("Item_{0}", ItemData.ID);
            // The flag is set on every call, so reusing an entry for new data updates it.
            sprAlsoBuyedFlag.SetActive(ItemData.NoHad);
            // When NoHad is true, a click only plays a sound. Otherwise a click plays a different
            // sound and passes the stored ItemData to the action.
            if (ItemData.NoHad)
            {
                UIEventListener.Get(btnBuy).onClick = go =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.dianji2);
                };
            }
            else
            {
                UIEventListener.Get(btnBuy).onClick = go =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.menu_click1);
                    if (action != null)
                    {
                        // Reads this.ItemData at click time, so it always gets the data from the
                        // latest Init.
                        action(this.ItemData);
                    }
                };
            }
            return this;
        }

        public UIArenaShopItem SetBuyImageUI(int type = 0)
        {
            // Types 0, 1, 2, 11 and 19 each pick their own sprite; any other type falls back to
            // the same sprite as type 0.
            switch (type)
            {
                case 0:
                    sprScoreImg.spriteName = "200500";
                    break;
                case 11:
                    sprScoreImg.spriteName = "2006064";
                     break;
                case 1:
                    sprScoreImg.spriteName = "201057";

                    break;
                case 2:
                    sprScoreImg.spriteName = "201058";
                    break;
                case 19:
                    sprScoreImg.spriteName = "301058";
                    break;
                default:
                    sprScoreImg.spriteName = "200500";
                    break;
            }
            return this;
        }

        private void OnDestroy()
        {
            sprAlsoBuyedFlag = null;
            action = null;
            ItemData = null;
            txtName = null;
            txtPrice = null;
            sprIcon = null;
            btnBuy = null;
            txtNum = null;
            sprScoreImg = null;
        }
    }
}
