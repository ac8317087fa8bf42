/*
 * Base for components placed on a UIGrid under a UIScrollView. Init finds the grid on this object
 * and the scroll view and panel among its parents, then runs ScrollModeSelect once. ReViewLimit
 * applies the subclass's ViewLimit, and when the parts are not found yet it retries through a
 * zero-delay Invoke until they are.
 */
using UnityEngine;

/// <summary>
/// 添加在UIScrollView子节点下面
/// </summary>
public abstract class ScrollLimit : MonoBehaviour {
    public ExtraSizeHandler extraSizeHandler;
    protected UIGrid grid;
    protected UIPanel panel;
    protected UIScrollView scrollView;
    protected int limitNum;
    protected int viewCount;
    [HideInInspector]
    public float finalSize = -1;
    public int itemSize;

    /// <summary>
    /// 间隔距离只针对均匀布局的UIGrid
    /// </summary>
    protected float intervalDistance;


    /// <summary>
    /// Set by any ReViewLimit call, so Start skips its own call when OnEnable has already run one.
    /// </summary>
    protected bool initReViewFlag;

    protected virtual void Start() {
        if (!initReViewFlag) {
            ReViewLimit();
        }
    }

    protected virtual void OnEnable() {
        ReViewLimit();
    }

    protected bool Init() {
        if (panel == null || scrollView == null || grid == null) {
            grid = GetComponent<UIGrid>();
            scrollView = GetComponentInParent<UIScrollView>();
            panel = GetComponentInParent<UIPanel>();
            if (panel == null || scrollView == null || grid == null) {
                return false;
            }
            // Once all three parts are found, later calls return true at once, and maxPerLine and
            // the view values are not read again.
            limitNum = grid.maxPerLine;
            ScrollModeSelect();
        } else {
            return true;
        }
        return true;
    }


    public void ReViewLimit() {
        initReViewFlag = true;
        if (Init()) {
            // Releases the scroll view's press state through a deferred call.
            Invoke("Press", 0);
            ViewLimit();
        } else {
            Invoke("NextInit", 0);
        }
    }

    public virtual void ReViewLimit(float pos) {

    }


    protected virtual void ScrollModeSelect() {

    }

    private void NextInit() {
        ReViewLimit();
    }

    protected virtual void ViewLimit() {

    }

    private void Press() {
        scrollView.Press(false);
    }

    public delegate float ExtraSizeHandler();
}
