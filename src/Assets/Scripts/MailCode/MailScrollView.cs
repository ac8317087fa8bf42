/*
 * Recycles a small pool of MailItem rows so a long mail list is drawn with only the rows near the
 * visible area. Init supplies the data list and a per-row callback. Every frame, Update runs
 * Validate, which creates the first row, adds a row past any visible end and retires a row from an
 * end whose last two rows are hidden. Rows are stacked edge to edge along the scroll axis, with a
 * gap of space between them. RemoveChild deletes one entry and re-lays the shown rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XTool;

namespace MailSystem
{
    public class MailScrollView : MonoBehaviour
    {
        /// <summary>
        /// Selects the scroll axis in InitDefault and the sign of the offset between neighbouring
        /// rows in AddToBack and AddToFront.
        /// </summary>
        public enum ArrageDirection
        {
            Left_to_Right,// x>0
            Right_to_Left,//x<0
            Up_to_Down,
            Down_to_Up
        }

        public ArrageDirection arrageDirection;
        public GameObject itemPrefab;
        public GameObject itemParent;                //item的父物体
        public Vector3 itemStartPos = Vector3.zero;  //第一个item的位置
                                                     //item间的距离
        public float space;
        /// <summary>
        /// These are the shown rows with the lowest and highest data index. Validate grows or
        /// shrinks the list only at these two ends.
        /// </summary>
        private MailItem _fristItem;
        private MailItem _lastItem;

        private UIScrollView scrollView;
        /// <summary>
        /// PutItemToLoop holds at most four rows in this queue and destroys any extra ones.
        /// </summary>
        private Queue<MailItem> itemLoop = new Queue<MailItem>();//用来装载item对象的队列

        /// <summary>
        /// Kept in data-index order, so entry 0 is _fristItem and the last entry is _lastItem.
        /// </summary>
        private List<MailItem> itemsList;                 //显示中的item队列
        private List<MailDataStruct> datasList;                 //数据队列

        //委托方法
        public DelegateHandler OnItemInit;


        private void Awake()
        {
            InitDefault();
        }

        private void Update()
        {
            Validate();
        }

        /// <summary>
        /// Setting itemsList to null makes the next Validate rebuild from data index 0. Only pooled
        /// rows are destroyed here. Rows still shown stay in place, and InitAllMailItem destroys
        /// them separately. With null or empty data, Validate does nothing.
        /// </summary>
        public void Init(List<MailDataStruct> datasList, DelegateHandler onItemInitCallback)
        {
            this.datasList = datasList;
            OnItemInit = onItemInitCallback;
            this.itemsList = null;
            //须摧毁遗留对象，以便之前对象过多时不会影响渲染
            while (itemLoop.Count > 0)
            {
                var mail = itemLoop.Dequeue();
                DestroyObject(mail.widget.gameObject);
            }
        }

        //默认的初始化
        public void InitDefault()
        {
            // Needs itemParent to be assigned and a UIScrollView among the parents. If either is
            // missing, it logs an error and leaves the movement unchanged.
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (itemParent == null || scrollView == null)
            {
                XDebug.LogError("MailScrollView: 未设置参数");
                return;
            }
            if (arrageDirection == ArrageDirection.Left_to_Right || arrageDirection == ArrageDirection.Right_to_Left)
                scrollView.movement = UIScrollView.Movement.Horizontal;
            else
                scrollView.movement = UIScrollView.Movement.Vertical;
        }

        //初始化item, item在不同的地方调用
        public void InitItem(MailItem newItem, int newIndex, MailDataStruct newData)
        {
            // Each row is first reset to itemStartPos, and the callback runs before AddToBack or
            // AddToFront read the row's size to place it next to its neighbour.
            newItem.index = newIndex;
            newItem.mailData = newData;
            newItem.widget.transform.localPosition = itemStartPos;
            if (OnItemInit != null)
            {
                OnItemInit(newItem);
            }

        }

        //逻辑代码
        private void Validate()
        {
            // Nothing happens until Init has supplied a non-empty list.
            if (datasList == null || datasList.Count <= 0)
                return;

            //若还未获取第一个item, 掉用此方法
            if (itemsList == null || itemsList.Count == 0)
            {
                itemsList = new List<MailItem>();
                MailItem item = GetItemFromLoop();
                InitItem(item, 0, datasList[0]);
                _fristItem = _lastItem = item;
                itemsList.Add(item);
            }

            //判断顶部和底部都不显示时,不处理
          

            bool someVisible = false;
            // If no shown row is visible, the frame is skipped, so no row is added or dropped.
            foreach (var item in itemsList) {
                if (item.widget.isVisible)
                {
                    someVisible = true;
                }
            }
            if (!someVisible)
            {
                return;
            }
            //底部显示则在尾部添加
            if (_lastItem.widget.isVisible)
            {
                if (_lastItem.index < datasList.Count - 1)
                {
                    MailItem item = GetItemFromLoop();
                    int index = _lastItem.index + 1;
                    AddToBack(_lastItem, item, index);
                    //设置最底部的对象
                    _lastItem = item;
                    //加入活动队列中
                    itemsList.Add(item);
                }
            }
            else if (itemsList.Count >= 2) {
                //底部不显示则从尾部移出
                if (!itemsList[itemsList.Count - 1].widget.isVisible && !itemsList[itemsList.Count - 2].widget.isVisible)
                {
                    itemsList.Remove(_lastItem);
                    PutItemToLoop(_lastItem);
                    _lastItem = itemsList[itemsList.Count - 1];
                }
               
            }

            //顶部显示则在头部添加
            if (_fristItem.widget.isVisible)
            {
                if (_fristItem.index > 0)
                {
                    MailItem item = GetItemFromLoop();
                    int index = _fristItem.index - 1;
                    AddToFront(_fristItem, item, index);
                    //设置最顶部的对象
                    _fristItem = item;
                    //加入活动队列中
                    itemsList.Insert(0, item);
                }
            }
            else if (itemsList.Count>=2)
            {
              
                //顶部不显示则从头部移出
                if (!itemsList[0].widget.isVisible && !itemsList[1].widget.isVisible)
                {
                    itemsList.Remove(_fristItem);
                    PutItemToLoop(_fristItem);
                    _fristItem = itemsList[0];
                }
            }
        }
        //从后面添加
        private void AddToBack(MailItem lastItem, MailItem newItem, int index)
        {
            // Places the new row one step past lastItem, with a centre distance of half of each
            // row's size plus space. For example, heights 100 and 80 with space 10 give y = 50 +
            // 10 + 40 = 100, so in Up_to_Down the row sits 100 units lower. Down_to_Up flips the
            // sign of y, and Right_to_Left flips the sign of x.
            InitItem(newItem, index, datasList[index]);
            

                if (scrollView.movement == UIScrollView.Movement.Vertical)
                {
                    float y = (lastItem.widget.height * 0.5f) + space + (newItem.widget.height * 0.5f);
                    if (arrageDirection == ArrageDirection.Down_to_Up)
                        y *= -1;
                    newItem.widget.transform.localPosition = lastItem.widget.cachedTransform.localPosition - new Vector3(0, y, 0);

                }
                else {
                    float x = (lastItem.widget.width * 0.5f) + space + (newItem.widget.width * 0.5f);
                    if (arrageDirection == ArrageDirection.Right_to_Left)
                        x *= -1;
                    newItem.widget.transform.localPosition = lastItem.widget.cachedTransform.localPosition + new Vector3(x, 0, 0);
                }
        }
        //从前面添加
        private void AddToFront(MailItem firstItem, MailItem newItem, int index)
        {
            // Uses the same centre distance as AddToBack but applies it in the opposite direction
            // from firstItem. For example, in Up_to_Down the new row goes above.
            InitItem(newItem, index, datasList[index]);
            
                if (scrollView.movement == UIScrollView.Movement.Vertical)
                {
                    float y = (firstItem.widget.height * 0.5f) + space + (newItem.widget.height * 0.5f);
                    if (arrageDirection == ArrageDirection.Down_to_Up)
                        y *= -1;
                    newItem.widget.transform.localPosition = firstItem.widget.cachedTransform.localPosition + new Vector3(0, y, 0);
                }
                else {
                    float x = (firstItem.widget.width * 0.5f) + space + (newItem.widget.width * 0.5f);
                    if (arrageDirection == ArrageDirection.Right_to_Left)
                        x *= -1;
                    newItem.widget.transform.localPosition = firstItem.widget.cachedTransform.localPosition - new Vector3(x, 0, 0);
                }
        }

        //移除某个Item
        public void RemoveChild(GameObject go)
        {
            // Drops the row's entry from both lists, rebinds every remaining shown row to
            // consecutive indexes and re-stacks the rows with AddToBack. The component is disabled
            // during this work and enabled again at the end.
            this.enabled = false;
            MailItem item = go.GetComponent<MailItem>();
            itemsList.Remove(item);         //先从显示队列中移除
            // Uses the removed row's own index, so later entries shift down by one. For example,
            // removing index 3 of 8 makes the old entry 4 the new index 3.
            datasList.RemoveAt(item.index); //从数据队列中移除data

            if (item.index > 0)
            {
                // The removed row's index is still set here, so rebinding starts at the old first
                // shown index. For example, with rows 2 to 6 shown and row 4 removed, the four
                // remaining rows become entries 2, 3, 4 and 5.
                int  startIndex = _fristItem.index;
                XDebug.Log("start : " + startIndex);
                for (int i = 0, count = itemsList.Count; i < count; i++)
                {
                    if (i == 0)
                    {
                        InitItem(itemsList[i], startIndex + i, datasList[i+ startIndex]);
                    }
                    else
                    {
                        AddToBack(itemsList[i - 1], itemsList[i], i+startIndex);
                    }
                  
                }
            }
            else
            {
                // Removing entry 0 rebinds the remaining rows from index 0.
                for (int i = 0, count = itemsList.Count; i < count; i++)
                {
                    if (i == 0)
                    {
                        InitItem(itemsList[i], i, datasList[i]);
                    }
                    else
                    {
                        AddToBack(itemsList[i - 1], itemsList[i], i);
                    }

                }
            }
           
            // The removed row is pooled only after the rebuild, which resets its index to -1.
            PutItemToLoop(item);        //将多余item对象覆盖，以备下次复用
            // The end markers are refreshed only when entries remain.
            if (datasList.Count > 0)
            {
                _fristItem = itemsList[0];  //更新界面的第一个item
                _lastItem = itemsList[itemsList.Count - 1];//更新界面的最后一个item
            }          
            scrollView.ResetPosition(); //移除某item后调整scrollView
            this.enabled = true;
        }

        //Item制造工厂
        //将要被复用的Item包含在itemLoop中以供出队使用,此方法为初始化创造的item对象
        private MailItem CreateNewItem()
        {
            // Instantiates itemPrefab under itemParent and caches its UIWidget, which every layout
            // step reads.
            GameObject item = NGUITools.AddChild(itemParent, itemPrefab);
            MailItem newItem = item.GetComponent<MailItem>();
            //成员赋值
            newItem.widget = newItem.gameObject.GetComponent<UIWidget>();

            item.SetActive(true);

            return newItem;
        }


        //销毁Item对象
        private void PutItemToLoop(MailItem item)
        {
            // Once more than three rows are queued, further rows are destroyed, so the pool tops
            // out at four.
            if (itemLoop.Count > 3)
            {
                GameObject.DestroyImmediate(item.widget.gameObject);
                return;
            }
            // An index of -1 marks a pooled row as unbound.
            item.index = -1;
            item.widget.gameObject.SetActive(false);//失活
            itemLoop.Enqueue(item);//入队
        }

        //取用item
        private MailItem GetItemFromLoop()
        {
            // Takes the oldest queued row when one exists, otherwise creates a new row. Either way
            // the row is activated.
            MailItem item;
            if (itemLoop.Count <= 0)
            {
                item = CreateNewItem();//里面已经使用GameObject.SetActive(true)
            }
            else
            {
                item = itemLoop.Dequeue();
            }
            item.widget.gameObject.SetActive(true);//激活

            return item;
        }

        /// <summary>
        /// Signature of the per-row callback that InitItem invokes after it binds the row's index
        /// and data.
        /// </summary>
        public delegate void DelegateHandler(MailItem item);
    }

}
