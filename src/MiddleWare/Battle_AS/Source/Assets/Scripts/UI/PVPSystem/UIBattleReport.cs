/*
 * Shows the battle report list in a UIGrid inside a scroll view. Init adds one scaled row per
 * report. RefreshUI reuses rows built earlier by index and adds rows for any extra reports, then
 * repositions the grid and resets the scroll position. Closing hides the window instead of
 * destroying it, so the rows stay for the next refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using warprotocol;

namespace PVPSystem
{
    public class UIBattleReport : MonoBehaviour
    {
        [SerializeField]
        private GameObject reportItemPrefab;
        private GameObject btnClose;
        private UIScrollView scrollView;
        private UIGrid uiGridParent;
        private BetterList<UIBattleReportItem> itemList = new BetterList<UIBattleReportItem>();
        /// <summary>
        /// Empty constructor; setup happens in Awake through InitDefaultUI.
        /// </summary>
        public UIBattleReport()
        {
        }
        private void Awake()
        {
            InitDefaultUI();
        }
        private void InitDefaultUI()
        {
            btnClose = transform.Find("FramePanel/Content/btnClose").gameObject;
            uiGridParent = transform.Find("FramePanel/Content/SV/ScrollView/UIGrid").GetComponent<UIGrid>();
            // The scroll view is taken from the grid's parent, so the grid must sit directly under
            // the ScrollView object.
            scrollView = uiGridParent.transform.parent.GetComponent<UIScrollView>();
            UIEventListener.Get(btnClose).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                gameObject.SetActive(false);
            };
        }
        /// <summary>
        /// Init does not reposition the grid itself; RefreshUI does that after building or updating
        /// rows.
        /// </summary>
        public void Init(List<OneReportInfo> itemData)
        {
            for (int i = 0, imax = itemData.Count; i < imax; i++)
            {
                UIBattleReportItem item = NGUITools.AddChild(uiGridParent.gameObject, reportItemPrefab).GetComponent<UIBattleReportItem>();
                item.gameObject.SetActive(true);
                item.Init(itemData[i]);
                // Rows are scaled to 0.8 in x and y, with z scale 0.
                item.transform.localScale = new Vector3(0.8f, 0.8f, 0f);
                itemList.Add(item);
            }
        }

        public void RefreshUI(List<OneReportInfo> itemData)
        {
            // Null or empty data leaves the existing rows and layout unchanged.
            if (itemData == null || itemData.Count == 0)
            {
                return;
            }
            if (itemList.size == 0)
            {
                Init(itemData);
            }
            else
            {
                for (int i = 0; i < itemData.Count; i++)
                {
                    // Rows past itemData.Count are kept as they were.
                    if (i < itemList.size)
                    {
                        itemList[i].Init(itemData[i]);
                    }
                    else
                    {
                        UIBattleReportItem item = NGUITools.AddChild(uiGridParent.gameObject, reportItemPrefab).GetComponent<UIBattleReportItem>();
                        item.gameObject.SetActive(true);
                        item.Init(itemData[i]);
                        item.transform.localScale = new Vector3(0.8f, 0.8f, 0f);
                        itemList.Add(item);
                    }
                }
            }
            // The grid is laid out after the rows change, and only then is the scroll position
            // reset.
            uiGridParent.Reposition();
            scrollView.ResetPosition();
        }

        private void OnDestroy()
        {
            for (int i = 0; i < itemList.size; i++)
            {
                itemList[i] = null;
            }
            itemList.Release();
            itemList = null;
            btnClose = null;
            uiGridParent = null;
            scrollView = null;
            reportItemPrefab = null;
        }
    }
}
