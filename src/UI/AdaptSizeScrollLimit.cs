/*
 * Fits an NGUI panel's clip region to the grid's content along the scroll view's movement axis. A
 * short list is clipped to just its items, while a list at least one view long keeps the full
 * finalSize. ScrollModeSelect fixes the per-row step, the full size and the clip center; ViewLimit
 * then counts rows and either restores the full size or shrinks the clip and shifts its offset
 * according to order. ReViewLimit(Pos) moves the scroll view to Pos while holding the clip in
 * place, then calls the parameterless ReViewLimit.
 */
using UnityEngine;

/// <summary>
/// 让UIScrollView自动适配范围
/// </summary>
public class AdaptSizeScrollLimit : ScrollLimit {
    /// <summary>
    /// Which end a shortened clip region is pushed toward; the offsetDire cases in ViewLimit apply
    /// it.
    /// </summary>
    [SerializeField]
    private offsetDire order;
    /// <summary>
    /// Axis position the scroll view rests at; ReViewLimit sets the clip offset to this minus the
    /// new position.
    /// </summary>
    [SerializeField]
    private float scrollPos_X_Y;
    private int listRowCount;
    private Vector2 viewSize;
    private Vector2 finalCenter;
    /// <summary>
    /// Applied to both clip axes by ScrollModeSelect when not negative; -1 leaves the panel's own
    /// softness.
    /// </summary>
    public float clippingSoftness = -1;

    private void Start() {
        base.Start();
        clippingSoftness = 0;
    }

    protected override void ScrollModeSelect() {
        switch (scrollView.movement) {
            case UIScrollView.Movement.Horizontal:
                intervalDistance = grid.cellWidth;
                break;
            case UIScrollView.Movement.Vertical:
                intervalDistance = grid.cellHeight;
                break;
        }
        if (clippingSoftness >= 0) {
            panel.clipSoftness = new Vector2(clippingSoftness, clippingSoftness);
        }
        // A non-positive finalSize falls back to the panel's view length along the movement axis.
        if (finalSize <= 0) {
            finalSize = scrollView.movement == UIScrollView.Movement.Horizontal ? panel.GetViewSize().x : panel.GetViewSize().y;
        }
        // Stored so every later SetRect resizes around the same center point.
        finalCenter = new Vector2(panel.clipRange.x, panel.clipRange.y);
    }

    void ComputeViewCount() {
        switch (scrollView.movement) {
            case UIScrollView.Movement.Horizontal:
                if (finalSize > 0) {
                    // Rows that fit, rounded up: 500 / 120 = 4.17 gives 5.
                    viewCount = Mathf.CeilToInt(finalSize / intervalDistance);
                } else {
                    viewCount = Mathf.CeilToInt(panel.GetViewSize().x / intervalDistance);
                }
                break;
            case UIScrollView.Movement.Vertical:
                if (finalSize > 0) {
                    viewCount = Mathf.CeilToInt(finalSize / intervalDistance);
                } else {
                    viewCount = Mathf.CeilToInt(panel.GetViewSize().y / intervalDistance);
                }
                break;
        }
    }

    public override void ReViewLimit(float Pos) {
        if (Init()) {
            Vector3 initPos = scrollView.transform.localPosition;
            // The offset is the opposite of the move, so position plus offset stays at
            // scrollPos_X_Y: with 0 and Pos = -200 the offset becomes 200.
            float poor = scrollPos_X_Y - Pos;
            switch (scrollView.movement) {
                case UIScrollView.Movement.Horizontal:
                    panel.SetRect(finalCenter.x, finalCenter.y, finalSize, panel.finalClipRegion.w);
                    panel.clipOffset = new Vector2(poor, panel.clipOffset.y);
                    scrollView.transform.localPosition = new Vector3(Pos, initPos.y, initPos.z);
                    break;
                case UIScrollView.Movement.Vertical:
                    panel.SetRect(finalCenter.x, finalCenter.y, panel.finalClipRegion.z, finalSize);
                    panel.clipOffset = new Vector2(panel.clipOffset.x, poor);
                    scrollView.transform.localPosition = new Vector3(initPos.x, Pos, initPos.z);
                    break;
            }
            ReViewLimit();
        }
    }

    protected override void ViewLimit() {
        viewSize = panel.GetViewSize();
        listRowCount = grid.transform.childCount;
        ComputeViewCount();
        // With limitNum items per line, children become lines: 7 children and limitNum 3 give 3.
        if (limitNum != 0) {
            listRowCount = Mathf.CeilToInt(listRowCount / (float)limitNum);
        }
        // Enough rows to fill the view: restore the full clip length and leave the offset
        // untouched.
        if (listRowCount >= viewCount) {
            switch (scrollView.movement) {
                case UIScrollView.Movement.Horizontal:
                    panel.SetRect(finalCenter.x, finalCenter.y, finalSize, panel.finalClipRegion.w);
                    break;
                case UIScrollView.Movement.Vertical:
                    panel.SetRect(finalCenter.x, finalCenter.y, panel.finalClipRegion.z, finalSize);
                    break;
            }
            return;
        }
        // Because this starts at zero, the center case sets the clip offset to zero rather than
        // keeping it.
        Vector2 offse = Vector2.zero;
        switch (scrollView.movement) {
            case UIScrollView.Movement.Horizontal:
                float temp_vsize_x = viewSize.x;
                // One itemSize plus one step per further row: 3 rows at 120 with item 100 give
                // 340; an empty grid gives itemSize minus a step, clamped at 0.
                float temp_cuipsize_x = Mathf.Clamp((listRowCount - 1) * intervalDistance + itemSize, 0, int.MaxValue);
                if (extraSizeHandler != null) {
                    temp_cuipsize_x += extraSizeHandler();
                }
                panel.SetRect(finalCenter.x, finalCenter.y, temp_cuipsize_x, panel.finalClipRegion.w);
                switch (order) {
                    case offsetDire.forward:
                        // viewSize was read before SetRect, so this is half the removed width;
                        // forward moves the clip left by it, e.g. (500 - 340) / 2 = 80.
                        offse = new Vector2(panel.clipOffset.x - (temp_vsize_x - panel.width) / 2, panel.clipOffset.y);
                        break;
                    case offsetDire.reverse:
                        offse = new Vector2(panel.clipOffset.x + (temp_vsize_x - panel.width) / 2, panel.clipOffset.y);
                        break;
                    case offsetDire.center:
                        break;
                }
                panel.clipOffset = offse;
                break;
            case UIScrollView.Movement.Vertical:
                float temp_vsize_y = viewSize.y;
                float temp_cuipsize_y = Mathf.Clamp((listRowCount - 1) * intervalDistance + itemSize, 0, int.MaxValue);
                if (extraSizeHandler != null) {
                    temp_cuipsize_y += extraSizeHandler();
                }
                panel.SetRect(finalCenter.x, finalCenter.y, panel.finalClipRegion.z, temp_cuipsize_y);
                switch (order) {
                    case offsetDire.forward:
                        // Vertically, forward moves the clip up by half the removed height and
                        // reverse moves it down.
                        offse = new Vector2(panel.clipOffset.x, panel.clipOffset.y + (temp_vsize_y - panel.height) / 2);
                        break;
                    case offsetDire.reverse:
                        offse = new Vector2(panel.clipOffset.x, panel.clipOffset.y - (temp_vsize_y - panel.height) / 2);
                        break;
                    case offsetDire.center:
                        break;
                }
                panel.clipOffset = offse;
                break;
        }
    }


    //剪裁偏移方向
    public enum offsetDire {
        /// <summary>
        /// forward anchors a short list to the left or top, reverse to the right or bottom, center
        /// zeroes the offset.
        /// </summary>
        forward = 0,
        reverse,
        center
    }
}
