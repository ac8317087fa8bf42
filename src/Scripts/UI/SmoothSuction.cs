/*
 * Drags an object along one axis and snaps it to evenly spaced slots, itemSize apart, when the
 * drag ends. Start converts mouse pixels to UI units, takes the axis from the first two children
 * and derives the slots on either side of the current one. Each Update re-picks the slot if the
 * object is now nearer a neighbour, handles press and release by raycasting against its own
 * collider, moves it by the drag projected on the axis, and while suction is set eases it toward
 * curSuctionPos plus offse. Next and Previous change the slot from code and force the snap;
 * changeIndexCallback gets +1 or -1 on every index change.
 */
using UnityEngine;

/// <summary>
/// 物体拖动结束后的吸附动效
/// </summary>
public class SmoothSuction : MonoBehaviour
{
    /// <summary>
    /// 吸附力
    /// </summary>
    public float suctionForce = 10f;
    /// <summary>
    /// 移动超过此值,切换吸附点位置
    /// </summary>
    public float deviationScoreScope;
    /// <summary>
    ///限制拖拽范围(拖拽超过吸附点一个单位时,不在移动)
    /// </summary>
    public bool limitDrag = true;
    /// <summary>
    ///相机暂不读取,读取方式不确定
    /// </summary>
    public Camera applyCamera;

    /// <summary>
    /// Design height of the UI; divided by the screen height it gives ratio.
    /// </summary>
    public int realScreenHeight = 720;

    /// <summary>
    /// 当前吸附点
    /// </summary>
    public int curIndex;
    /// <summary>
    /// 吸附点总数
    /// </summary>
    public int sumCount;
    /// <summary>
    /// 吸附点间距
    /// </summary>
    public float itemSize;
    /// <summary>
    /// 偏移量
    /// </summary>
    public float offse;

    /// <summary>
    /// Called with +1 when the index grows and -1 when it shrinks.
    /// </summary>
    public ChangeIndexCallback changeIndexCallback;

    /// <summary>
    /// 方向(1.0.0) 0号位置到1号位置的方向
    /// </summary>
    public Vector3 direction;

    /// <summary>
    /// 实际窗口坐标和NGUI坐标比例值
    /// </summary>
    private float ratio;
    /// <summary>
    /// 下一个吸附点
    /// </summary>
    private Vector3 frontSuctionPos;
    /// <summary>
    /// 当前吸附点
    /// </summary>
    private Vector3 curSuctionPos;
    /// <summary>
    /// 上一个吸附点
    /// </summary>
    private Vector3 behindSuctionPos;
    /// <summary>
    /// 当前坐标
    /// </summary>
    private Vector3 curPos;
    /// <summary>
    /// 吸附间距单位
    /// </summary>
    private Vector3 suctionUnit;
    /// <summary>
    /// 最低显示界限
    /// </summary>
    private Vector3 zeroIndexPos;
    /// <summary>
    /// 最高显示界限
    /// </summary>
    private Vector3 endIndexPos;
    /// <summary>
    /// 强制吸附(Button操作)
    /// </summary>
    private bool forceSuction;
    /// <summary>
    /// 吸附开关
    /// </summary>
    private bool suction;
    /// <summary>
    /// 鼠标点击到此
    /// </summary>
    private bool isRayHit;
    /// <summary>
    /// 记录鼠标按下时,吸附点位置
    /// </summary>
    private Vector3 mouseDownSuction;
    /// <summary>
    /// 记录鼠标按下位置
    /// </summary>
    private Vector3 mouseUpDragPos;
    protected void Start()
    {
        // Makes sure a Rigidbody is present with gravity off, so physics does not pull the object
        // down.
        Rigidbody rb = GetComponent<Rigidbody>();
        if (!rb)
        {
            rb = gameObject.AddComponent<Rigidbody>();
        }
        rb.useGravity = false;

        // Example: 720 / 1080 gives 0.667, so a 300-pixel drag moves the object 200 UI units.
        ratio = (float)realScreenHeight / UnityEngine.Screen.height;
        curPos = transform.localPosition;
        // The starting position is taken as the slot for curIndex.
        curSuctionPos = curPos;
        // A sumCount of zero means "use the child count".
        if (sumCount == 0)
        {
            sumCount = transform.childCount;
        }
        if (sumCount > 1)
        {
            // With fewer than two children, direction keeps its inspector value and is only
            // normalized.
            direction = transform.GetChild(1).localPosition - transform.GetChild(0).localPosition;
        }
        direction.Normalize();
        suctionUnit = itemSize * direction.normalized;

        zeroIndexPos = curPos + itemSize * curIndex * (direction.normalized) + deviationScoreScope * direction.normalized;
        endIndexPos = curPos - itemSize * (sumCount - curIndex - 1) * (direction.normalized) - deviationScoreScope * direction.normalized;

        ComputeSuctionPos();
    }

    /// <summary>
    /// 计算两侧吸附点坐标
    /// </summary>
    void ComputeSuctionPos()
    {
        // At an end, the missing neighbour is set to the current slot, so the nearest-slot test in
        // ChangeCurSuction stops at that end.
        if (curIndex == sumCount - 1)
        {
            frontSuctionPos = curSuctionPos;
            behindSuctionPos = curSuctionPos + suctionUnit;
        }
        else if (curIndex == 0)
        {
            frontSuctionPos = curSuctionPos - suctionUnit;
            behindSuctionPos = curSuctionPos;
        }
        else
        {
            frontSuctionPos = (curSuctionPos - suctionUnit);
            behindSuctionPos = (curSuctionPos + suctionUnit);
        
        }
    }
    /// <summary>
    /// Slot re-picking runs before input, so a change made by last frame's drag is already counted
    /// when this frame's drag and snap run.
    /// </summary>
    void Update()
    {
        //超出移动距离自动归为吸附点
        ChangeCurSuction();
        //鼠标监听
        MouseListen();
        //鼠标拖拽
        MouseDragListen();
        if (suction)
        {
            SuctionHandle();
            Vector3 v1 = transform.localPosition;
            Vector3 v2 = direction * offse + curSuctionPos;
            // Covers deltaTime * suctionForce of the remaining gap each frame. Example: 0.016 * 10
            // moves it 16% closer.
            transform.localPosition = Vector3.Lerp(v1, v2, Time.deltaTime * suctionForce);
            curPos = transform.localPosition;
            float dire = Vector3.Distance(v2, curPos);
            float force = suctionForce / 10;
            // Within suctionForce / 10 units (1 with the default), it jumps exactly onto the slot
            // and clears both snap flags.
            if (dire <= force)
            {
                transform.localPosition = v2;
                curPos = transform.localPosition;
                suction = false;
                forceSuction = false;
            }
        }
    }
    /// <summary>
    /// 吸附处理器
    /// </summary>
    protected virtual void SuctionHandle()
    {
    }
    /// <summary>
    /// 点击控制
    /// </summary>
    void MouseListen()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 inPos = Input.mousePosition;
            // Stored on every press, before the camera check, so OffsePosCompute can tell which
            // side of the press-time slot the object ends on.
            mouseDownSuction = curSuctionPos;
            if (applyCamera == null)
            {
                return;
            }
            Ray ray = applyCamera.ScreenPointToRay(inPos);
            RaycastHit hit;
            if (UnityEngine.Physics.Raycast(ray, out hit))
            {
                SmoothSuction suction = hit.transform.GetComponent<SmoothSuction>();
                // Only a hit on this same component starts a drag; it also stops any snap in
                // progress.
                if (ReferenceEquals(this, suction))
                {
                    this.suction = false;
                    this.isRayHit = true;
                    this.mouseUpDragPos = inPos*ratio;
                }
            }
        }
        if (Input.GetMouseButtonUp(0)&&isRayHit)
        {
            float a = Vector3.Distance(transform.localPosition, curSuctionPos);
            // A release within deviationScoreScope of the slot leaves the object where it is;
            // offse then records that small offset for later snaps.
            if (deviationScoreScope < a)
            {
                suction = true;
            }
            isRayHit = false;

            OffsePosCompute();
        }
    }
    /// <summary>
    /// 拖动控制
    /// </summary>
    void MouseDragListen()
    {
        if (isRayHit)
        {
            Vector3 inPos = Input.mousePosition * ratio;
            // The delta is measured from the previous frame's pointer (updated at the end), so
            // each frame applies only the new movement.
            Vector3 offsePos = inPos - mouseUpDragPos;
            float angle = Vector3.Angle(offsePos, direction);
            float modulus = offsePos.magnitude;
            // Projects the delta onto direction. Example: delta (30,40) with direction (1,0,0)
            // makes about a 53.13° angle, and 50 * 0.6 gives 30.
            float dire=Mathf.Cos(angle * Mathf.Deg2Rad) * modulus;
            Vector3 dragTarget=curPos + direction * dire;
            if (limitDrag)
            {
                OffsePosCompute();
                // At the first and last slot, a step is allowed only by comparing offse with
                // deviationScoreScope; normalPos is this step's sign along the axis (±direction,
                // or zero).
                if (curIndex == 0)
                {
                    Vector3 normalPos = direction * dire;
                    normalPos.Normalize();
                    if (normalPos == -direction)
                    {
                        if (-offse < deviationScoreScope || curIndex != sumCount - 1)
                        {
                            transform.localPosition = dragTarget;
                            curPos = dragTarget;
                        }
                    }
                    else
                    {
                        if (offse < deviationScoreScope)
                        {
                            transform.localPosition = dragTarget;
                            curPos = dragTarget;
                        }
                    }
                }
                else if (curIndex == sumCount - 1)
                {
                    Vector3 normalPos = direction * dire;
                    normalPos.Normalize();
                    if (normalPos == direction)
                    {
                        if (offse > deviationScoreScope || curIndex > 0)
                        {
                            transform.localPosition = dragTarget;
                            curPos = dragTarget;
                        }
                    }
                    else
                    {
                        if (-offse < deviationScoreScope)
                        {
                            transform.localPosition = dragTarget;
                            curPos = dragTarget;
                        }
                    }
                }
                else
                {
                    transform.localPosition = dragTarget;
                    curPos = dragTarget;
                }
            }
            else
            {
                transform.localPosition = dragTarget;
                curPos = dragTarget;
            }
            mouseUpDragPos = inPos;
        }
    }
    /// <summary>
    /// 偏移量计算
    /// </summary>
    void OffsePosCompute()
    {
        Vector3 tempPos = mouseDownSuction-transform.localPosition;//按下时的吸附点减去当前坐标
        tempPos.Normalize();
        // The magnitude is the distance from the current slot, capped at deviationScoreScope; the
        // sign comes from the press-time slot.
        offse = Vector3.Distance(curSuctionPos, transform.localPosition);
        if (deviationScoreScope< offse)
        {
            offse = deviationScoreScope;
        }
        // Negative when the press-time slot lies along +direction from the object. Example: cap
        // 50, object 80 units toward -direction, gives offse -50.
        if (tempPos == direction)
        {
            offse = -offse;
        }
    }
    /// <summary>
    /// 跳转下一个吸附点
    /// </summary>
    public bool Next()
    {
        // Returns false at the last slot and changes nothing.
        if (curIndex == sumCount - 1)
        {
            return false;
        }
        curIndex++;
        // Moves the target to the front neighbour and recomputes both neighbours around it before
        // forcing the snap.
        curSuctionPos = frontSuctionPos;
        ComputeSuctionPos();
        suction = true;
        forceSuction = true;
        if (changeIndexCallback != null)
        {
            changeIndexCallback(1);
        }
        return true;
    }
    /// <summary>
    /// 跳转前一个吸附点
    /// </summary>
    public bool Previous()
    {
        // Returns false at slot 0 and changes nothing.
        if (curIndex == 0)
        {
            return false;
        }
        curIndex--;
        curSuctionPos = behindSuctionPos;
        ComputeSuctionPos();
        suction = true;
        forceSuction = true;
        if (changeIndexCallback != null)
        {
            changeIndexCallback(-1);
        }
        return true;
    }
    /// <summary>
    /// 如果是反向布局，将整个list往后偏移movePosNum个单位
    /// </summary>
    /// <param name="movePosNum"></param>
    public void OffseUnitPos(int movePosNum)
    {
        if (sumCount > 1)
        {
            direction = transform.GetChild(1).localPosition - transform.GetChild(0).localPosition;
        }
        direction.Normalize();
        suctionUnit = itemSize * direction.normalized;
        // Shifts the object by whole slots along +direction; Start then treats the new position as
        // the slot for curIndex and rebuilds every slot from there.
        transform.localPosition = transform.localPosition + suctionUnit * movePosNum;
        curPos = transform.localPosition;
        Start();//需要重新计算吸附点
    }
    /// <summary>
    /// 忽略小误差
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
    bool ErrorLimit(Vector3 v1, Vector3 v2)
    {
        // Returns true when the two points lie within realScreenHeight / 90 units, which is 8
        // units at 720.
        float a = Vector3.Distance(v1, v2);
        float b = realScreenHeight / 90f;
        return a <= b;
    }
    /// <summary>
    /// 限制当前吸附点
    /// </summary>
    void ChangeCurSuction()
    {
        if (!forceSuction)
        {
            // Runs only when the position changed since it was last read, and moves at most one
            // slot per frame.
            if (curPos != transform.localPosition)//由position变化所带来的当前点变化
            {
                curPos = transform.localPosition;
                float curDire = Vector3.Distance(curPos, curSuctionPos);
                float frontDire = Vector3.Distance(curPos, frontSuctionPos);
                float behindDire = Vector3.Distance(curPos, behindSuctionPos);
                float dire = float.MaxValue;
                if (curDire < dire)
                {
                    dire = curDire;
                }
                if (frontDire < dire)
                {
                    dire = frontDire;
                }
                if (behindDire < dire)
                {
                    dire = behindDire;
                }

                // On ties, the front slot is checked first, then the behind slot; if the current
                // slot is strictly nearest, nothing changes.
                if (dire == frontDire)
                {
                    if (curIndex == sumCount - 1)
                    {
                        return;
                    }
                    curIndex++;
                    if (changeIndexCallback != null)
                    {
                        changeIndexCallback(1);
                    }
                    curSuctionPos = frontSuctionPos;
                    ComputeSuctionPos();
                }
                else if (dire == behindDire)
                {
                    if (curIndex == 0)
                    {
                        return;
                    }
                    curIndex--;
                    if (changeIndexCallback != null)
                    {
                        changeIndexCallback(-1);
                    }
                    curSuctionPos = behindSuctionPos;
                    ComputeSuctionPos();
                }
            }
        }
    }


    public delegate void ChangeIndexCallback(int dire);
}
