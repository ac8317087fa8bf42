/*
 * Keeps a fixed set of NGUI grid children, about three visible screens of rows, and rebinds them
 * to different items of a stored ArrayList as the panel scrolls, so the child count stays near
 * that size rather than the list length. SetListData stores the items and the ChangeState
 * callback, and Start (run by Unity or by the first public call that needs it) builds the
 * children; every binding goes through that callback with the item and the child's transform.
 * Update compares the panel position with upPos, and each whole-cell step moves a row of children
 * from one end of the grid to the other, shifts this object's own transform by one cell and
 * rebinds the moved children. listIndex, the data index of the last child, together with the child
 * count defines which slice of the list is bound, and Insert and RemoveAt patch children and these
 * counters in place instead of rebuilding. When every item fits in the buffer, scrolling logic is
 * off and a child's sibling index is treated as its data index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Uibuffer，可以实现在ScrollView无限滚动，避免创建出大量物体。缺陷是不支持不同大小物体。
//必须在ScrollView下，不支持修饰拖拽组件的其他物体
//使用以下接口
//SetListData(IList  listData, ChangeState  handle)设置数据集列表
//AddData(object  data)添加一条数据
//GetListCount()得到数据集长度
//GetDataByIndex(int  index)指定索引得到某条数据
//Remove()删除数据集最后一条数据, 成功返回true
//Insert(object  data,  int  index)插入数据到指定位置
//RemoveAt(int  index)删除指定索引数据
//RemoveLast(object  data)删除列表中最后相同内容数据
//Remove()删除数据集最后一条数据, 成功返回true
//Remove(object  data)删除数据集指定数据, 成功返回true
//Find<T>(Predicate<T>  match)读取数据,类似List文档
//GetGameGoByIndex(int  index)返回指定index数据所在物体
//GetGameGoByData(object  data)返回指定数据所在物体
public class GridBuffer : MonoBehaviour
{
    /// <summary>
    /// 改变状态委托
    /// </summary>
    public delegate void ChangeState(object data, Transform trans);
    /// <summary>
    /// Called with (item, child transform) whenever a child is bound or rebound; when null,
    /// children are still created and moved but never filled.
    /// </summary>
    private ChangeState changeStateHandle;
    /// <summary>
    /// Copy of the list passed to SetListData; Insert and RemoveAt change this copy, not the
    /// caller's list.
    /// </summary>
    private ArrayList _listData = new ArrayList();


    public GameObject prefabGo;


    private UIPanel panel;
    private UIScrollView scrollView;
    private UIGrid grid;
    /// <summary>
    /// Captured on the first Start only; each later Start, after ReInitGridBuffer, puts the grid
    /// position, panel position and clip offset back to these values.
    /// </summary>
    private Vector3 gridInitPos;
    private Vector2 initOffset;
    private Vector3 initPos;


    /// <summary>
    /// Panel coordinate on the scroll axis at the last cell step; Update fires a step each time the
    /// panel has moved a whole gridInterval past it, then moves it by exactly that interval.
    /// </summary>
    private float upPos;
    private float gridInterval;  //网格的间隔大小
    private int gridCountLimit;  //包含的网格数量限制
    private int viewRowCount;  //需要显示的总行数


    private int childIndex = 0;  //当前正在增加的物体
    private int canUpdateRowCount;  //可减少的行数
    private int curUpdateRowCount = 0; //当前已经减去的物体行


    /// <summary>
    /// Data index bound to the last grid child, -1 before any child exists; the first child's data
    /// index is listIndex - (childCount - 1).
    /// </summary>
    private int listIndex = -1;
    private bool notIint = true;
    /// <summary>
    /// False when the whole list fits in the buffer; then Update does nothing and Insert, RemoveAt
    /// and GetGameGoByIndex use the data index directly as the sibling index.
    /// </summary>
    bool isValid = false;

    private bool isVertival = true;
    /// <summary>
    /// Set by the first Start; Insert, RemoveAt, Find and GetGameGoByIndex call Start themselves
    /// when it is false, and this guard stops Unity's own Start from building the children a second
    /// time.
    /// </summary>
    private bool initFlag;
    /// <summary>
    /// 初始化函数
    /// </summary>
    void Start()
    {
        if (initFlag)
        {
            return;
        }
        initFlag = true;
        panel = GetComponentInParent<UIPanel>();
        scrollView = GetComponentInParent<UIScrollView>();
        grid = GetComponentInChildren<UIGrid>();
        if (!notIint)
        {
            panel.transform.localPosition = initPos;
            grid.transform.localPosition = gridInitPos;
            panel.clipOffset = initOffset;
        }
        else
        {
            notIint = false;
            gridInitPos = grid.transform.localPosition;
            initOffset = panel.clipOffset;
            initPos = panel.transform.localPosition;
        }
        // A maxPerLine of 0 is treated as one item per row, so later division and modulo by
        // gridCountLimit never see zero.
        gridCountLimit = grid.maxPerLine;
        if (gridCountLimit == 0)
        {
            gridCountLimit = 1;
        }

        // Step size is one cell along the scroll axis, and upPos starts at the panel's current
        // coordinate on that axis.
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            isVertival = true;
            isValid = true;
            gridInterval = grid.cellHeight;
            upPos = panel.transform.localPosition.y;
        }
        else if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            isVertival = false;
            isValid = true;
            gridInterval = grid.cellWidth;
            upPos = panel.transform.localPosition.x;
        }

        // Order matters: viewRowCount feeds the drag check, the number of children built,
        // JudgeValid and GetCanUpdateRowCount.
        viewRowCount = GetViewRowCount();
        ReScrollDragState();
        InitInstantiaGameObj();
        isValid = JudgeValid();
        canUpdateRowCount = GetCanUpdateRowCount();
    }

    /// <summary>
    /// 重新初始化ui
    /// </summary>
    public void ReInitGridBuffer()
    {
        // Children are destroyed back to front and all scroll counters reset; clearing initFlag
        // lets the invoked Start pass its guard and rebuild from the current list.
        int childCount = grid.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        grid.repositionNow = true;
        listIndex = -1;
        childIndex = 0;
        curUpdateRowCount = 0;
        initFlag = false;

        Invoke("Start", 0f);
    }

    /// <summary>
    /// 刷新显示界面
    /// </summary>
    public void FlushGridBuffer()
    {
        // Recomputes the sizes for the current list and rebinds each existing child in order from
        // the first bound data index, without adding or removing children; the list must hold at
        // least that index plus the child count items.
        viewRowCount = GetViewRowCount();
        ReScrollDragState();

        isValid = JudgeValid();
        canUpdateRowCount = GetCanUpdateRowCount();

        int beginListIndex = GetBeginListIndex();
        if (beginListIndex < 0)
        {
            beginListIndex = 0;
        }

        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Transform childTr = grid.GetChild(i);
            SetObjInfo(_listData[beginListIndex++], childTr.gameObject);
        }
    }

    /// <summary>
    /// 是否需要添加滚动组件
    /// </summary>
    private void ReScrollDragState()
    {
        // Dragging is enabled only when the list fills at least the visible cells: with
        // viewRowCount 4 and 2 per row, 8 items or more.
        scrollView.enabled = _listData.Count >= viewRowCount * gridCountLimit;
    }

    /// <summary>
    /// 获得可视区域的总行数
    /// </summary>
    /// <returns></returns>
    private int GetViewRowCount()
    {
        Vector2 viewSize = panel.GetViewSize();
        float viewTypeSize = isVertival ? viewSize.y : viewSize.x;
        // Partial rows count as whole ones: a 450-unit view with 100-unit cells gives 5 rows.
        int viewRowCount = Mathf.CeilToInt((float)viewTypeSize / gridInterval);
        return viewRowCount;
    }

    /// <summary>
    /// 得到可消除的数量
    /// </summary>
    private int GetCanUpdateRowCount()
    {
        // Total rows minus the rows the buffer holds (three views): how many rows the window can
        // advance before reaching the list end. 30 items, 2 per row and 4 visible rows give 15 -
        // 12 = 3; negative for a short list.
        return Mathf.CeilToInt((float)_listData.Count / gridCountLimit) - viewRowCount * 3;
    }

    /// <summary>
    /// 返回开始的列表索引值
    /// </summary>
    private int GetBeginListIndex()
    {
        // Uses the live child count, so children destroyed this frame still count until Unity
        // removes them at the end of the frame.
        return listIndex - (grid.transform.childCount - 1);
    }

    /// <summary>
    /// 是否满足滚动显示
    /// </summary>
    /// <returns></returns>
    private bool JudgeValid()
    {
        if (gridCountLimit == 0)
        {
            gridCountLimit = 1;
        }
        // True only when the list holds more items than InitInstantiaGameObj creates, that is
        // three views of full rows plus the list's partial-row remainder.
        int remainder = _listData.Count % gridCountLimit;
        return _listData.Count > viewRowCount * gridCountLimit * 3 + remainder;
    }

    /// <summary>
    /// 初始化物体
    /// </summary>
    private void InitInstantiaGameObj()
    {
        if (!prefabGo)
        {
            Debug.LogWarning("GridBuffer.PrefabGo没有被赋值!!!");
            return;
        }
        if (gridCountLimit == 0)
        {
            gridCountLimit = 1;
        }
        int remainder = _listData.Count % gridCountLimit;
        // View 400, cell 100, 2 per row and 30 items give 4*2*3+0 = 24 children bound to items
        // 0..23 and listIndex 23; with 25 items it is 24+1 = 25, so every item gets a child and
        // JudgeValid returns false.
        int getMax = viewRowCount * gridCountLimit * 3 + remainder;
        int forCount = _listData.Count > getMax ? getMax : _listData.Count;

        for (int i = 0; i < forCount; i++)
        {
            listIndex++;
            GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
            SetObjInfo(_listData[i], newGo);
        }
        grid.Reposition();
    }

    /// <summary>
    /// 调用委托,更新显示内容
    /// </summary>
    /// <param name="data">数据</param>
    /// <param name="go">游戏物体</param>
    private void SetObjInfo(object data, GameObject go)
    {
        if (changeStateHandle != null)
            changeStateHandle(data, go.transform);
    }

    /// <summary>
    /// 在Update方法中完成刷新逻辑
    /// </summary>
    void Update()
    {
        if (!isValid)
        {
            return;
        }
        if (isVertival)
        {
            VerticalUpdata();
        }
        else
        {
            HorizontalUpdata();
        }
    }

    /// <summary>
    /// 拖拽刷新
    /// </summary>
    private void DragUpdate(bool dragForwardDire)
    {
        // childIndex counts rows scrolled forward inside the buffer. Once it passes viewRowCount,
        // each further step recycles one row and holds childIndex there until curUpdateRowCount
        // reaches canUpdateRowCount; backward steps undo recycles while curUpdateRowCount is above
        // 0. With viewRowCount 4 the fifth forward step is the first to recycle.
        if (dragForwardDire)
        {
            childIndex++;
            if (childIndex > viewRowCount && curUpdateRowCount < canUpdateRowCount)
            {
                curUpdateRowCount++;
                childIndex -= 1;

                // The position shift runs before the row move because both check the items left
                // after listIndex, which BeginObjMuxToEnd advances; shifting this transform one
                // cell offsets the one-row shift Reposition gives the remaining children.
                BeginPosResetToEnd();
                BeginObjMuxToEnd();
                grid.Reposition();
            }
        }
        else
        {
            childIndex--;
            if (childIndex <= viewRowCount && curUpdateRowCount > 0)
            {
                curUpdateRowCount--;
                childIndex += 1;

                EndPosResetToBegin();
                EndObjMuxToBegin();
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 纵向滚动刷新
    /// </summary>
    private void VerticalUpdata()
    {
        // Panel y rising counts as forward; at most one step is handled per frame, so a fast drag
        // is caught up over later frames.
        if (panel.transform.localPosition.y >= upPos + gridInterval)
        {
            upPos += gridInterval;
            DragUpdate(true);
        }
        else if (panel.transform.localPosition.y < upPos - gridInterval)
        {
            upPos -= gridInterval;
            DragUpdate(false);
        }
    }

    /// <summary>
    /// 横向滚动刷新
    /// </summary>
    private void HorizontalUpdata()
    {
        // The sign is reversed from vertical: x falling counts as forward.
        if (panel.transform.localPosition.x < upPos - gridInterval)
        {
            upPos -= gridInterval;
            DragUpdate(true);
        }
        else if (panel.transform.localPosition.x >= upPos + gridInterval)
        {
            upPos += gridInterval;
            DragUpdate(false);
        }
    }

    /// <summary>
    /// 改变前面+后面物体之后，调用依次向前移动一位
    /// </summary>
    private void BeginPosResetToEnd()
    {
        // Items left after the last bound one; with less than a full row left, nothing moves,
        // matching the same check in BeginObjMuxToEnd.
        int viewCount = _listData.Count - 1 - listIndex;
        if (viewCount < gridCountLimit)
        {
            return;
        }
        if (isVertival)
        {
            // This GridBuffer's own transform moves, not the grid or the panel: down one cell when
            // vertical, right one cell when horizontal.
            float posY = transform.localPosition.y - gridInterval;
            transform.localPosition = new Vector3(transform.localPosition.x, posY, 0f);
        }
        else
        {
            float posX = transform.localPosition.x + gridInterval;
            transform.localPosition = new Vector3(posX, transform.localPosition.y, 0f);
        }

        scrollView.UpdateScrollbars(true);
    }

    /// <summary>
    /// 改变后面+前面物体后，调用依次向后移动一位
    /// </summary>
    private void EndPosResetToBegin()
    {
        int beginListIndex = GetBeginListIndex();
        // Moving back needs at least a full row of items before the first bound one.
        if ((beginListIndex + 1) < gridCountLimit)
        {
            return;
        }

        if (isVertival)
        {
            float posY = transform.localPosition.y + gridInterval;
            transform.localPosition = new Vector3(transform.localPosition.x, posY, 0f);
        }
        else
        {
            float posX = transform.localPosition.x - gridInterval;
            transform.localPosition = new Vector3(posX, transform.localPosition.y, 0f);
        }
        scrollView.UpdateScrollbars(true);
    }

    /// <summary>
    /// 用于改变前面+后面物体，是指持续滚动时的改变
    /// </summary>
    private void BeginObjMuxToEnd(bool isAddData = false)
    {
        // Moves a whole row, or one child when isAddData, from the front to the back; each moved
        // child is bound to the next item after listIndex.
        int count = isAddData ? 1 : gridCountLimit;
        int viewCount = _listData.Count - 1 - listIndex;
        if (viewCount < gridCountLimit)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            listIndex++;
            // Index 0 is the current front child each time, because the previous front child was
            // just sent to the back.
            Transform childTr = grid.transform.GetChild(0);
            childTr.SetAsLastSibling();

            if (changeStateHandle != null)
            {
                changeStateHandle.Invoke(_listData[listIndex], childTr);
            }
        }
    }

    /// <summary>
    /// 用于改变后面+前面物体,是指持续滚动时的改变
    /// </summary>
    private void EndObjMuxToBegin(bool isAddData = false)
    {
        // Mirror of BeginObjMuxToEnd: the back child goes to the front, is bound to the item
        // before the first bound one, and listIndex drops by one per child.
        int count = isAddData ? 1 : gridCountLimit;
        int beginListIndex = GetBeginListIndex();
        if ((beginListIndex + 1) < gridCountLimit)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            Transform childTr = grid.transform.GetChild(grid.transform.childCount - 1);
            childTr.SetAsFirstSibling();

            if (changeStateHandle != null)
            {
                changeStateHandle.Invoke(_listData[--beginListIndex], childTr);
            }
            listIndex--;
        }
    }

    /// <summary>
    /// 设置列表数据
    /// </summary>
    public void SetListData(IList listData, ChangeState handle)
    {
        changeStateHandle = handle;
        _listData.Clear();
        // Existing children keep their old bindings until FlushGridBuffer or ReInitGridBuffer
        // rebinds them.
        _listData.AddRange(listData);
    }

    /// <summary>
    /// 此函数需要接收方帮修改界面
    /// </summary>
    public void AddData(object data)
    {
        // Inserting at Count sends appends through Insert's after-window branch whenever scrolling
        // is active.
        int index = _listData.Count;
        Insert(data, index);
    }

    /// <summary>
    /// 获取数据长度
    /// </summary>
    /// <returns>数据集长度</returns>
    public int GetListCount()
    {
        return _listData.Count;
    }

    /// <summary>
    /// 指定索引获取数据
    /// </summary>
    /// <param name="index">索引</param>
    /// <returns>数据集指定数据</returns>
    public object GetDataByIndex(int index)
    {
        // No range check is done; ArrayList throws for an index outside the list.
        return _listData[index];
    }

    /// <summary>
    /// 插入指定位置数据
    /// </summary>
    public void Insert(object data, int index)
    {
        // After the item is inserted, three cases follow: everything still fits (a child is added
        // at the same sibling index), the index is at or before the last bound item (a child is
        // shifted into place and rebound), or it lies past the window (only the partial row at the
        // back changes).
        if (!initFlag)
        {
            Start();
        }
        bool isDynDestroy = false;
        _listData.Insert(index, data);
        canUpdateRowCount = GetCanUpdateRowCount();
        isValid = JudgeValid();

        if (!isValid)   //不刷新
        {
            GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
            newGo.transform.SetSiblingIndex(index);
            SetObjInfo(_listData[index], newGo);

            listIndex++;
        }
        else if (index <= listIndex)
        {
            int beginListIndex = GetBeginListIndex();
            if (index >= beginListIndex)
            {
                if (gridCountLimit > 1)
                {
                    int excessCount = ExcessObjCount();
                    // ExcessObjCount counts children beyond whole buffer rows; at rowWidth - 1,
                    // DynDestory removes that partial row from the back and its last survivor is
                    // reused for the new item instead of a new child being added.
                    if (excessCount == gridCountLimit - 1)   //动态消除情况
                    {
                        int childIndex = DynDestory();
                        isDynDestroy = true;

                        Transform findChild = grid.GetChild(childIndex);
                        // GetBeginListIndex still counts the destroyed children, which makes it
                        // rowWidth - 1 too small, so the offset is corrected by that amount.
                        int twIndex = index - GetBeginListIndex();
                        findChild.SetSiblingIndex(twIndex - (gridCountLimit - 1));
                        SetObjInfo(_listData[index], findChild.gameObject);
                    }
                    else
                    {
                        beginListIndex = GetBeginListIndex();
                        GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
                        beginListIndex = GetBeginListIndex();
                        int twIndex = index - beginListIndex;
                        // AddChild has already raised the child count while listIndex has not
                        // moved yet, lowering the begin index by one; the -1 compensates.
                        newGo.transform.SetSiblingIndex(twIndex - 1);
                        SetObjInfo(_listData[index], newGo);

                        listIndex++;
                    }
                }
                else
                {
                    // One item per row: the last child is moved to the insertion slot and rebound,
                    // so the child count stays the same and the former last item leaves the
                    // window.
                    Transform findChild = grid.GetChild(grid.transform.childCount - 1);
                    int twIndex = index - beginListIndex;
                    findChild.SetSiblingIndex(twIndex);
                    SetObjInfo(_listData[index], findChild.gameObject);
                }
            }
            else
            {
                // Index before the window: every bound item shifts up by one, so the item now at
                // the old first index is the one that was just before the window, and the child
                // placed at the front is bound to it.
                if (gridCountLimit > 1)
                {
                    int excessCount = ExcessObjCount();
                    if (excessCount == gridCountLimit - 1)   //动态消除情况
                    {
                        int childIndex = DynDestory();
                        isDynDestroy = true;

                        Transform findChild = grid.GetChild(childIndex);
                        findChild.SetAsFirstSibling();
                        // Adding rowWidth - 1 cancels the destroyed children that
                        // GetBeginListIndex still counts.
                        SetObjInfo(_listData[GetBeginListIndex() + (gridCountLimit - 1)], findChild.gameObject);
                    }
                    else
                    {
                        beginListIndex = GetBeginListIndex();
                        GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
                        newGo.transform.SetAsFirstSibling();
                        SetObjInfo(_listData[beginListIndex], newGo);

                        listIndex++;
                    }
                }
                else
                {
                    Transform findChild = grid.GetChild(grid.transform.childCount - 1);
                    findChild.SetAsFirstSibling();
                    SetObjInfo(_listData[GetBeginListIndex()], findChild.gameObject);
                }
            }
        }
        else
        {
            // Index past the window: bound items keep their indices; only the partial row is
            // trimmed, or grown by one child bound to the next item.
            if (gridCountLimit > 1)
            {
                int excessCount = ExcessObjCount();
                if (excessCount == gridCountLimit - 1)   //动态消除情况
                {
                    DynDestory();
                    isDynDestroy = true;
                }
                else
                {
                    GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
                    newGo.transform.SetAsLastSibling();
                    SetObjInfo(_listData[++listIndex], newGo);
                }
            }
        }
        // Performs one pending forward recycle when the children form whole rows and the scroll
        // had already gone past viewRowCount, now that canUpdateRowCount has been recomputed.
        InsertComputeUpdateInfo(isDynDestroy);
        // Reposition is deferred through Invoke, with DelayReposition also releasing the scroll
        // view and rechecking dragging.
        Invoke("DelayReposition", 0f);
    }

    /// <summary>
    /// 计算插入情况下的更新信息
    /// </summary>
    private void InsertComputeUpdateInfo(bool isDynDestroy)
    {
        int remainder = 0;
        int _childCount = grid.transform.childCount;
        if (isDynDestroy)
        {
            // Destroyed children stay in the hierarchy until the frame ends, so they are
            // subtracted here.
            _childCount -= (gridCountLimit - 1);
        }

        if (_childCount > viewRowCount * 3 * gridCountLimit)
        {
            remainder = _childCount % gridCountLimit;
        }

        if (remainder == 0 && childIndex > viewRowCount)
        {
            BeginPosResetToEnd();
            BeginObjMuxToEnd();

            childIndex--;
            curUpdateRowCount++;
        }
    }

    /// <summary>
    /// 动态消除
    /// </summary>
    private int DynDestory()
    {
        int childCount = grid.transform.childCount;

        // Destroys rowWidth - 1 children from the back and returns the index of the last one left;
        // listIndex drops with each, while childCount only changes once Unity removes them.
        int childIndex = childCount - 1;
        for (int i = 0; i < gridCountLimit - 1; i++)
        {
            Destroy(grid.GetChild(childIndex--).gameObject);
            listIndex--;
        }
        return childIndex;
    }

    /// <summary>
    /// 返回指定index数据所在物体
    /// </summary>
    /// <returns>指定数据物体</returns>
    public GameObject GetGameGoByIndex(int index)
    {
        if (!initFlag)
        {
            Start();
        }
        if (!isValid)
        {
            Transform twTr = grid.GetChild(index);
            if (twTr)
            {
                return twTr.gameObject;
            }
            return null;
        }

        // Only items inside the bound window have a child; items scrolled out of it return null.
        if (index <= listIndex)
        {
            int beginListIndex = GetBeginListIndex();
            if (index >= beginListIndex)
            {
                int twIndex = index - beginListIndex;
                Transform childTr = grid.GetChild(twIndex);
                return childTr.gameObject;
            }
        }
        return null;
    }

    public T GetGameGoByIndex<T>(int index) where T : Component
    {
        GameObject tempObj = GetGameGoByIndex(index);
        if (tempObj)
        {
            return (T)tempObj.GetComponent<T>();
        }
        return null;
    }

    public GameObject GetGameGoByData(object data)
    {
        // IndexOf finds the first equal item, so with duplicates the first one's child is
        // returned, if it is bound.
        int index = _listData.IndexOf(data);
        if (index >= 0)
        {
            return GetGameGoByIndex(index);
        }
        return null;
    }

    public T GetGameGoByData<T>(object data) where T : Component
    {
        GameObject tempObj = GetGameGoByData(data);
        if (tempObj)
        {
            return (T)tempObj.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// 根据筛选条件返回数据，没找到就返回默认值
    /// </summary>
    /// <param name="match">筛选条件</param>
    public T Find<T>(System.Predicate<T> match)
    {
        if (!initFlag)
        {
            Start();
        }
        T result = default(T);
        for (int index = 0; index < _listData.Count; index++)
        {
            // Every item up to the match is cast to T, so they must all be T-compatible; returns
            // the first match or default(T).
            T data = (T)_listData[index];
            if (match(data))
            {
                return (T)_listData[index];
            }
        }
        return result;
    }

    /// <summary>
    /// 删除数据集最后一条数据，删除失败返回false
    /// </summary>
    public bool Remove()
    {
        // Returns false on an empty list, otherwise RemoveAt's result.
        if (_listData.Count > 0)
        {
            return RemoveAt(_listData.Count - 1);
        }
        return false;
    }

    /// <summary>
    /// 删除数据集的指定数据，删除失败返回false
    /// </summary>
    /// <param name="data">数据</param>
    public bool Remove(object data)
    {
        int index = _listData.IndexOf(data);
        if (index >= 0)
        {
            return RemoveAt(index);
        }
        return false;
    }

    /// <summary>
    /// 删除列表中最后相同内容数据，删除失败返回false
    /// </summary>
    public bool RemoveLast(object data)
    {
        // LastIndexOf picks the last equal item when it occurs more than once.
        int index = _listData.LastIndexOf(data);
        if (index >= 0)
        {
            return RemoveAt(index);
        }
        return false;
    }

    /// <summary>
    /// 删除数据集的指定索引的数据，删除失败返回false
    /// </summary>
    /// <param name="index">索引</param>
    public bool RemoveAt(int index)
    {
        if (!initFlag)
        {
            Start();
        }
        // canUpdateRowCount is refreshed now but isValid only at the end, so the branches below
        // follow the scroll state from before the removal.
        _listData.RemoveAt(index);
        canUpdateRowCount = GetCanUpdateRowCount();

        if (!isValid)  //不在刷新范围
        {
            // Not scrolling: the child at the same sibling index is destroyed.
            Transform twChildTr = grid.GetChild(index);
            if (twChildTr)
            {
                Destroy(twChildTr.gameObject);
                listIndex--;
            }
            else
            {
                return false;
            }
        }
        else if (index <= listIndex)
        {
            int beginListIndex = GetBeginListIndex();
            if (index >= beginListIndex)
            {
                if (gridCountLimit > 1)  //Gird含有物体数量大于1
                {
                    int twIndex = index - beginListIndex;
                    Transform twChildTr = grid.GetChild(twIndex);
                    // After the removal, data[listIndex] is the first item after the window, if
                    // any; the freed child goes to the back and is bound to it. Otherwise the
                    // window slides back: the child goes to the front, bound to the item before
                    // the first bound one.
                    if (listIndex <= _listData.Count - 1)
                    {
                        twChildTr.SetAsLastSibling();
                        SetObjInfo(_listData[listIndex], twChildTr.gameObject);
                    }
                    else
                    {
                        listIndex--;
                        twChildTr.SetAsFirstSibling();
                        SetObjInfo(_listData[--beginListIndex], twChildTr.gameObject);
                    }

                    // With items still after the window, the partial row at the back is adjusted;
                    // at the list end the front is adjusted instead, and one recycled row is given
                    // back when no partial row is left.
                    if (listIndex < _listData.Count - 1)
                    {
                        ForwardDynCreateOrDestory();
                    }
                    else
                    {
                        if (ExcessObjCount() == 0)
                        {
                            curUpdateRowCount--;
                        }
                        EndDynCreateOrDestory();
                    }
                }
                else
                {
                    int twIndex = index - beginListIndex;
                    Transform twChildTr = grid.GetChild(twIndex);
                    if (listIndex <= _listData.Count - 1) //有后面的数据
                    {
                        twChildTr.SetAsLastSibling();
                        SetObjInfo(_listData[listIndex], twChildTr.gameObject);
                    }
                    else
                    {
                        twChildTr.SetAsFirstSibling();
                        SetObjInfo(_listData[beginListIndex], twChildTr.gameObject);
                        curUpdateRowCount--;
                        listIndex--;
                    }
                }
            }
            else
            {
                // The removed item was before the window, so every bound item's index drops by
                // one; the front child is then moved to the back for the next item while any
                // remain.
                listIndex--;
                if (gridCountLimit > 1)  //Gird含有物体数量大于1
                {
                    if (listIndex < _listData.Count - 1)
                    {
                        Transform twChildTr = grid.GetChild(0);
                        twChildTr.SetAsLastSibling();
                        SetObjInfo(_listData[++listIndex], twChildTr.gameObject);

                        ForwardDynCreateOrDestory();
                    }
                    else
                    {
                        if (ExcessObjCount() == 0)
                        {
                            curUpdateRowCount--;
                        }
                        EndDynCreateOrDestory();
                    }
                }
                else
                {
                    curUpdateRowCount--;
                }
            }
        }
        else
        {
            // The removed item was after the window: bound children are unchanged and only the
            // partial row at the back is adjusted.
            if (gridCountLimit > 1)  //Gird含有物体数量大于1
            {
                ForwardDynCreateOrDestory();
            }
        }
        isValid = JudgeValid();
        Invoke("DelayReposition", 0f);
        return true;
    }

    private void ForwardDynCreateOrDestory()  //前面动态创建和销毁
    {
        int excessCount = ExcessObjCount();
        // No partial row at the back: up to rowWidth - 1 children are added for the following
        // items, stopping at the list end; otherwise the last child is destroyed.
        if (excessCount == 0)
        {
            for (int i = 0; i < gridCountLimit - 1; i++)
            {
                if (listIndex == _listData.Count - 1) break;
                GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
                SetObjInfo(_listData[++listIndex], newGo);
            }
        }
        else
        {
            Destroy(grid.GetChild(grid.transform.childCount - 1).gameObject);
            listIndex--;  //缩减的方法不能把这句移出去,因为要做前后判断
        }
    }

    private void EndDynCreateOrDestory()  //后面动态创建和销毁
    {
        int excessCount = ExcessObjCount();
        if (excessCount == 0)
        {
            int beginListIndex = GetBeginListIndex();
            for (int i = 0; i < gridCountLimit - 1; i++)
            {
                // Stops once the first bound item is index 0; new children go to the front, bound
                // to earlier items.
                if (beginListIndex < 1)
                {
                    break;
                }
                GameObject newGo = NGUITools.AddChild(grid.gameObject, prefabGo);
                newGo.transform.SetAsFirstSibling();
                SetObjInfo(_listData[--beginListIndex], newGo);
            }
        }
        else
        {
            // listIndex is left as is here; GetBeginListIndex rises by one once Unity removes the
            // destroyed front child.
            Destroy(grid.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// 得到剩余物体数量
    /// </summary>
    private int ExcessObjCount()
    {
        int twChildCount = grid.transform.childCount;
        // Children beyond three views of full rows, as a count modulo the row width; 0 within that
        // size. With 4 rows and 2 per row, 25 children give 1.
        if (twChildCount > viewRowCount * 3 * gridCountLimit)
        {
            return twChildCount % gridCountLimit;
        }
        return 0;
    }

    /// <summary>
    /// 延时刷新
    /// </summary>
    private void DelayReposition()
    {
        // The scroll view is enabled and released first, then ReScrollDragState decides whether
        // dragging stays on for the new list size.
        scrollView.enabled = true;
        scrollView.Press(false);
        ReScrollDragState();

        grid.Reposition();
    }
}
