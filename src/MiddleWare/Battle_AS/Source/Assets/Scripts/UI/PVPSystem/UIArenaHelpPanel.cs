/*
 * Builds a help panel for arena rank rewards. Awake looks up the labels, shows the stored old and
 * new ranking, sets the three reward counts to zero and makes the close button destroy the panel.
 * Init then adds one prefab row per reward bracket under the scroll view. For the bracket whose
 * RankingMin..RankingMax contains the player's NewRanking, Init also fills the current-ranking
 * text and reward counts. Init must run after Awake, because it uses the scroll view and labels
 * that Awake finds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PVPSystem
{
    public class UIArenaHelpPanel : MonoBehaviour
    {
        private UILabel txtOldRanking; 
        private UILabel txtCurRanking;
        private GameObject btnClose;
        private UIScrollView scrollView;
        private UILabel txtDiamonNum;
        private UILabel txtGoodNum;
        private UILabel txtFoodNum;
        private UILabel txtRankingInfo;
        /// <summary>
        /// Assigned in the inspector; every row in the list is a copy of this object.
        /// </summary>
        [SerializeField]
        private GameObject itemPrefab;

        private void Awake()
        {
            txtOldRanking = transform.Find("FramePanel/FramePanel/HistroyRanking/Num").GetComponent<UILabel>();
            txtCurRanking = transform.Find("FramePanel/FramePanel/CurrentRanking/Num").GetComponent<UILabel>();
            btnClose = transform.Find("FramePanel/FramePanel/btnClose").gameObject;
            txtRankingInfo = transform.Find("FramePanel/FramePanel/CurrentRanking/Info1").GetComponent<UILabel>();

            txtOldRanking.text = GameManager.Instance.PVPBaseData.OldRanking.ToString();
            txtCurRanking.text = GameManager.Instance.PVPBaseData.NewRanking.ToString();
            txtDiamonNum = transform.Find("FramePanel/FramePanel/CurrentRanking/imgDiamon/Num").GetComponent<UILabel>();
            txtGoodNum = transform.Find("FramePanel/FramePanel/CurrentRanking/imgGold/Num").GetComponent<UILabel>();
            txtFoodNum = transform.Find("FramePanel/FramePanel/CurrentRanking/imgFood/Num").GetComponent<UILabel>();
            // Counts start at zero, so they still show 0 when the ranking falls in no bracket or
            // the matching bracket has no entry for a count.
            txtDiamonNum.text = "0";
            txtGoodNum.text = "0";
            txtFoodNum.text = "0";
            scrollView = transform.Find("FramePanel/FramePanel/OtherRanking/Scroll View").GetComponent<UIScrollView>();
            // Closing destroys the whole panel, so OnDestroy runs and a new panel has to be
            // created to show it again.
            UIEventListener.Get(btnClose).onClick = go => 
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                Destroy(gameObject);
            };
        }

        private void InitCurrentRankingItem(UIArenaRankingHelpData ItemData)
        {
            // Ranks below 4 get a text formatted with the rank itself. Any other rank gets the
            // bracket's bounds: NewRanking 10 in bracket 6..20 shows the range text with 6 and 20.
            txtRankingInfo.text = GameManager.Instance.PVPBaseData.NewRanking < 4 ?
                string.Format(LanguageMgr.Get(R.Strings.txtArenaItemInfo), GameManager.Instance.PVPBaseData.NewRanking)
                :
                string.Format(LanguageMgr.Get(R.Strings.txtArenaItemGetRange), ItemData.RankingMin, ItemData.RankingMax);
            // Map key 1 fills the label under imgGold, key 2 the label under imgDiamon and key 6
            // the label under imgFood; other keys are ignored.
            foreach (KeyValuePair<int,int> item in ItemData.ItemDataMap)
            {
                if (item.Key == 1)
                {
                    txtGoodNum.text = item.Value.ToString();
                }
                else if (item.Key == 2)
                {
                    txtDiamonNum.text = item.Value.ToString();
                }
                else if (item.Key == 6)
                {
                    txtFoodNum.text = item.Value.ToString();
                }
            }
        }

        public void Init(List<UIArenaRankingHelpData> ItemList)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject item = NGUITools.AddChild(scrollView.gameObject, itemPrefab);
                // Rows stack downward 45 units apart, starting at y 51.7: row 0 sits at 51.7 and
                // row 2 at -38.3.
                item.transform.localPosition = new Vector3(0f, 51.7f - i * 45, 0f);
                item.SetActive(true);
                item.GetComponent<UIArenaHelpItem>().Init(ItemList[i]);
                item = null;
                // Both bounds are inclusive. If several brackets contain the ranking, each is
                // applied in list order, so the last match sets the text and any counts it
                // carries.
                if (ItemList[i].RankingMin <= GameManager.Instance.PVPBaseData.NewRanking && ItemList[i].RankingMax >= GameManager.Instance.PVPBaseData.NewRanking)
                {
                    InitCurrentRankingItem(ItemList[i]);
                }
            }
        }

        /// <summary>
        /// Drops the cached references once the panel is destroyed, including the serialized
        /// prefab.
        /// </summary>
        private void OnDestroy()
        {
            txtOldRanking = null;
            txtCurRanking = null;
            btnClose = null;
            scrollView = null;
            txtDiamonNum = null;
            txtGoodNum = null;
            txtFoodNum = null;
            itemPrefab = null;
            txtRankingInfo = null;
        }
    }
}
