/*
 * Shows the arena ranking list through a RankingScrollView that builds its rows from a prefab.
 * InitAllItem resets the view and destroys its active child rows. It then points the view at the
 * RankingItem prefab loaded from Resources and passes it the new list with ItemInitCallBack. That
 * callback forwards each row's own data and the stored head-click action to
 * UIArenaRankingItem.InitUI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVPSystem
{

    public class UIArenaRanking : MonoBehaviour
    {
        private GameObject btnClose;
        private RankingScrollView rankParent;
        private UIScrollView scrollView;
        private Action<UIArenaRankingData> actionHead;
        private void Awake()
        {
            rankParent = transform.Find("FramePanel/Content/SV/Scroll View/LoopCache").GetComponent<RankingScrollView>();
            scrollView = NGUITools.FindInParents<UIScrollView>(rankParent.gameObject);
            btnClose = transform.Find("FramePanel/Content/btnClose").gameObject;
            UIEventListener.Get(btnClose).onClick = (GameObject go) =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                Destroy(gameObject);
            };
        }

        public void InitAllItem(List<UIArenaRankingData> mailList, Action<UIArenaRankingData> action)
        {
            // A null list leaves the current rows and the stored action as they are.
            if (mailList == null)
            {
                return;
            }
            // A null action keeps whatever action an earlier call stored.
            if (action != null)
            {
                actionHead = action;
            }
            BetterList<GameObject> tempList = new BetterList<GameObject>();
            rankParent.Init(null, null);
            for (int i = 0, imax = rankParent.transform.childCount; i < imax; i++)
            {
                GameObject go = rankParent.transform.GetChild(i).gameObject;
                // Only active children are collected and destroyed; inactive children under the
                // view stay.
                if (NGUITools.GetActive(go))
                {
                    tempList.Add(go);
                }
            }
            // The children are collected first and destroyed afterward, because DestroyImmediate
            // removes a child at once and would shift the indices GetChild uses.
            for (int i = 0, imax = tempList.size; i < imax; i++)
            {
                DestroyImmediate(tempList[i]);
            }
            GameObject reportItemPrefab = Resources.Load("Prefabs/ArenaPanel/RankingItem", typeof(GameObject)) as GameObject;
            rankParent.itemPrefab = reportItemPrefab;
            rankParent.Init(mailList, ItemInitCallBack);
            reportItemPrefab = null;
            tempList.Release();
        }

        /// <summary>
        /// Reads the data already stored on the row instead of taking it as a separate argument.
        /// </summary>
        private void ItemInitCallBack(UIArenaRankingItem item)
        {
            item.InitUI(item.ItemData, actionHead);
        }

        private void OnDestroy()
        {
            btnClose = null;
            scrollView = null;
            rankParent = null;
            actionHead = null;
        }

    }
}
