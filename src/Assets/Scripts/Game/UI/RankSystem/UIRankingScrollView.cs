/*
 * Shows a long list of ranking entries in an NGUI scroll view while reusing a small set of row
 * objects. Update calls Validate each frame. Validate keeps a contiguous run of rows in itemsList,
 * adds one row past any visible end, and returns a row to the pool once the two rows at an end are
 * both off screen. Rows come from GetItemFromLoop and go back through PutItemToLoop. InitItem
 * binds each row to a data index and hands it to OnItemInit for display. Init swaps in a new data
 * list, and RemoveChild drops one entry and re-binds the rows that remain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PVPSystem;
using UnityEngine;

namespace RankingSystem
{
    /// <summary>
    /// 纵向ScrollView 封装
    /// </summary>
    public class UIRankingScrollView : MonoBehaviour
    {
        /// <summary>
        /// Left_to_Right and Right_to_Left make InitDefault choose horizontal movement, and the
        /// others choose vertical. Down_to_Up and Right_to_Left flip the sign of the offset between
        /// neighbouring rows.
        /// </summary>
        public enum ArrageDirection : int
        {
            Left_to_Right = 0,
            Right_to_Left = 1,
            Up_to_Down = 2,
            Down_to_Up = 3,
        }

        public delegate void DelegateHandler(UIRankingItem item);

        public ArrageDirection arrageDirection;

        /// <summary>
        /// InitItem first places every bound row here. Only the first row of a fresh list stays
        /// here; every other row is then moved relative to a neighbour.
        /// </summary>
        public Vector3 itemStartPos = Vector3.zero;
        [HideInInspector] public GameObject itemPrefab;
        public GameObject itemParent;
        /// <summary>
        /// Gap added between the edges of neighbouring rows, in the same units as widget width and
        /// height.
        /// </summary>
        public float space = 0.0f;

        /// <summary>
        /// _fristItem holds the lowest data index currently shown and _lastItem the highest; both
        /// are ends of itemsList.
        /// </summary>
        private UIRankingItem _fristItem, _lastItem; //最下面，最上面的item  

        private UIScrollView scrollView = null;
        private List<UIRankingItem> itemsList;
        private List<UIArenaRankingData> datasList;

        public DelegateHandler OnItemInit;

        /// <summary>
        /// Inactive rows waiting to be reused; PutItemToLoop caps its size.
        /// </summary>
        private Queue<UIRankingItem> itemLoop = new Queue<UIRankingItem>();

        void Awake()
        {
            InitDefault();
        }

        void Update()
        {
            Validate();
        }

       
        /// <summary>
        /// 外部数据======================================================
        /// </summary>
        public void Init(List<UIArenaRankingData> datasList, DelegateHandler onItemInitCallback)
        {
            // The list is stored by reference, so changes the caller makes show up in later
            // Validate passes. Clearing itemsList makes the next Validate rebuild from entry 0.
            this.datasList = datasList;
            this.OnItemInit = onItemInitCallback;

            itemsList = null;

            // Only pooled rows are destroyed here. Rows that were in itemsList stay under their
            // parent, and the caller removes them.
            while (itemLoop.Count > 0)
            {
                UIRankingItem item = itemLoop.Dequeue();
                DestroyObject(item.widget.gameObject);
            }
        }

        public void InitDefault()
        {
            // Without itemParent or an enclosing UIScrollView, movement is left untouched.
            // Otherwise the direction decides the scroll axis, which AddToBack and AddToFront read
            // to choose between height and width.
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (itemParent == null || scrollView == null)
            {
                return;
            }

            if (arrageDirection == ArrageDirection.Left_to_Right || arrageDirection == ArrageDirection.Right_to_Left)
            {
                scrollView.movement = UIScrollView.Movement.Horizontal;
            }
            else
            {
                scrollView.movement = UIScrollView.Movement.Vertical;
            }
        }

        public void InitItem(UIRankingItem newItem, int newIndex, UIArenaRankingData newData)
        {
            newItem.index = newIndex;
            newItem.ItemData = newData;
            // The position is reset before the callback, so a row placed next to a neighbour must
            // be moved after this call, as AddToBack and AddToFront do.
            newItem.widget.transform.localPosition = itemStartPos;
            if (OnItemInit != null)
            {
                OnItemInit(newItem);
            }
        }

        private void Validate()
        {
            // Runs every frame; with no data it does nothing.
            if (datasList == null || datasList.Count <= 0)
            {
                return;
            }

            // A fresh list starts with one row bound to entry 0 at itemStartPos. The run then
            // grows from it by at most one row per frame at each end.
            if (itemsList == null || itemsList.Count == 0)
            {
                itemsList = new List<UIRankingItem>();
                UIRankingItem item = GetItemFromLoop();
                InitItem(item, 0, datasList[0]);
                _fristItem = _lastItem = item;
                itemsList.Add(item);
            }

            // When no row is visible, nothing is added or removed this frame, and the run stays as
            // it is until a row comes back into view.
            bool allnotVisible = true;

            foreach (UIRankingItem item in itemsList)
            {
                if (item.widget.isVisible) allnotVisible = false;
            }

            if (allnotVisible) return; //如果都不可见，不循环，减少运算量

            //底部
            if (_lastItem.widget.isVisible)
            {
                // While the last row is visible and more data follows, one row is appended per
                // frame. For example, with 50 entries and the last row at index 12, a row for
                // index 13 is placed after it.
                if (_lastItem.index < datasList.Count - 1)
                {
                    UIRankingItem item = GetItemFromLoop();
                    int newIndex = _lastItem.index + 1;
                    AddToBack(_lastItem, item, newIndex);
                    _lastItem = item;
                    itemsList.Add(item);
                }
            }
            else
            {
                // Trimming needs the last two rows off screen, so one hidden row stays as a buffer
                // past the visible end. The removed row goes back to the pool, and its predecessor
                // becomes the last row.
                if (itemsList.Count >= 2 && !itemsList[itemsList.Count - 1].widget.isVisible &&
                    !itemsList[itemsList.Count - 2].widget.isVisible)
                {
                    itemsList.Remove(_lastItem);
                    PutItemToLoop(_lastItem);
                    _lastItem = itemsList[itemsList.Count - 1];
                }
            }

            //前面的
            if (_fristItem.widget.isVisible)
            {
                // Mirrors the bottom step: a visible first row above index 0 gets a new row for
                // the previous entry, placed before it and inserted at the front of itemsList.
                if (_fristItem.index > 0)
                {
                    UIRankingItem item = GetItemFromLoop();
                    int newIndex = _fristItem.index - 1;
                    AddToFront(_fristItem, item, newIndex);
                    _fristItem = item;
                    itemsList.Insert(0, item);
                }
            }
            else
            {
                //优化不算最前面的2个
                if (itemsList.Count >= 2 && !itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
                {
                    // Reached only when the first two rows are hidden, which leaves one hidden row
                    // before the visible start.
                    itemsList.Remove(_fristItem);
                    PutItemToLoop(_fristItem);
                    _fristItem = itemsList[0];
                }
            }
        }
        

        //在后面添加
        private void AddToBack(UIRankingItem lastItem, UIRankingItem newItem, int index)
        {
            // The offset is half the last row's size plus space plus half the new row's size.
            // Heights 100 and 80 with space 10 give 50+10+40 = 100, so with Up_to_Down the new row
            // sits 100 below; Down_to_Up negates the offset and puts it 100 above.
            InitItem(newItem, index, datasList[index]);
            if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
                float distance = lastItem.widget.height * 0.5f + space + newItem.widget.height * 0.5f;
                if (arrageDirection == ArrageDirection.Down_to_Up) //方向
                {
                    distance *= -1.0f;
                }

                newItem.widget.transform.localPosition =
                    lastItem.widget.cachedTransform.localPosition - new Vector3(0.0f, distance, 0.0f);
            }
            else
            {
                // Left_to_Right places the new row that distance to the right of the last one;
                // Right_to_Left flips it to the left.
                float distance = lastItem.widget.width * 0.5f + space + newItem.widget.width * 0.5f;
                if (arrageDirection == ArrageDirection.Right_to_Left) //方向
                {
                    distance *= -1.0f;
                }

                newItem.widget.transform.localPosition =
                    lastItem.widget.cachedTransform.localPosition + new Vector3(distance, 0.0f, 0.0f);
            }
        }

        //在前面添加
        private void AddToFront(UIRankingItem firstItem, UIRankingItem newItem, int index)
        {
            // Uses the same distance as AddToBack with the opposite sign, so the new row lands
            // above the first row for Up_to_Down, or to its left for Left_to_Right.
            InitItem(newItem, index, datasList[index]);

            if (scrollView.movement == UIScrollView.Movement.Vertical) //纵向
            {
                float distance = firstItem.widget.height * 0.5f + space + newItem.widget.height * 0.5f;
                if (arrageDirection == ArrageDirection.Down_to_Up) //方向
                {
                    distance *= -1.0f;
                }

                newItem.widget.transform.localPosition =
                    firstItem.widget.cachedTransform.localPosition + new Vector3(0.0f, distance, 0.0f);
            }
            else
            {
                float distance = firstItem.widget.width * 0.5f + space + newItem.widget.width * 0.5f;
                if (arrageDirection == ArrageDirection.Right_to_Left) //方向
                {
                    distance *= -1.0f;
                }

                newItem.widget.transform.localPosition =
                    firstItem.widget.cachedTransform.localPosition - new Vector3(distance, 0.0f, 0.0f);
            }
        }

        //删除某个
        public void RemoveChild(GameObject go)
        {
            // Disabling the component stops Update from running Validate while rows are re-bound;
            // the component is enabled again at the end.
            enabled = false;

            var itemComponent = go.GetComponent<UIRankingItem>();

            itemsList.Remove(itemComponent);
            // The entry is removed at the row's index, so every later entry shifts down by one.
            datasList.RemoveAt(itemComponent.index);

            // The remaining rows are re-bound to consecutive indices starting from the first row's
            // index, each chained after the previous one. For example, with rows for 3..7 and 5
            // removed, rows 3 and 4 stay, and the rows that showed 6 and 7 are re-bound to indices
            // 5 and 6, which now hold that same data.
            if (itemComponent.index > 0)
            {
                int nFirstItemIndex = _fristItem.index;
                for (int i = 0, max = itemsList.Count; i < max; i++)
                {
                    if (i == 0)
                    {
                        InitItem(itemsList[i], nFirstItemIndex + i, datasList[i + nFirstItemIndex]);
                        continue;
                    }

                    AddToBack(itemsList[i - 1], itemsList[i], i + nFirstItemIndex);
                }
            }
            else
            {
                // When entry 0 is removed, the rows are re-bound from index 0 upward.
                for (int i = 0, max = itemsList.Count; i < max; i++)
                {
                    if (i == 0)
                    {
                        InitItem(itemsList[i], i, datasList[i]);
                        continue;
                    }

                    AddToBack(itemsList[i - 1], itemsList[i], i);
                }
            }

            // The end markers are refreshed only while data remains.
            if (datasList.Count > 0)
            {
                _fristItem = itemsList[0];
                _lastItem = itemsList[itemsList.Count - 1];
            }

            PutItemToLoop(itemComponent);

            // After the re-layout, the scroll view is moved back to its starting position.
            scrollView.ResetPosition();

            enabled = true;
        }

        //对象池管理
        UIRankingItem CreateNewItem()
        {
            // AddChild instantiates the prefab under itemParent. The widget is cached here because
            // the layout code reads it on every row.
            GameObject go = NGUITools.AddChild(itemParent, itemPrefab);
            UIRankingItem item = go.GetComponent<UIRankingItem>();
            item.widget = item.gameObject.GetComponent<UIWidget>();
            go.SetActive(true);
            return item;
        }

        void PutItemToLoop(UIRankingItem item)
        {
            // Once the pool holds more than three rows, a returned row is destroyed instead, so
            // the pool never holds more than four.
            if (itemLoop.Count > 3)
            {
                DestroyImmediate(item.widget.gameObject);
                return;
            }

            // Index -1 marks the row as unbound while it waits in the pool.
            item.index = -1;
            item.widget.gameObject.SetActive(false);
            itemLoop.Enqueue(item);
        }

        UIRankingItem GetItemFromLoop()
        {
            UIRankingItem item;
            // Pooled rows are reused before new ones are created; either way, the row is activated
            // before it is returned.
            if (itemLoop.Count <= 0)
            {
                item = CreateNewItem();
            }
            else
            {
                item = itemLoop.Dequeue();
            }

            item.widget.gameObject.SetActive(true);
            return item;
        }
    }
}
