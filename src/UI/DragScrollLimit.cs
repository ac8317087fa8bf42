/*
 * Turns dragging of an NGUI scroll view on only when the grid has enough rows to fill the visible
 * area. When locked, it returns the panel to the position and clip offset recorded on first init.
 * ReViewLimit(Pos) moves the view to a given coordinate on its scroll axis and shifts the clip
 * offset to match.
 */
using UnityEngine;

/// <summary>
/// 超过scrollView时候可以拖动，没有超过的时候锁定其位置
/// </summary>
public class DragScrollLimit : ScrollLimit {

    //初始剪裁偏移
    private Vector2 initialOffse;
    //初始位置
    private Vector3 initialPos;
    private int listRowCount;

    protected override void ScrollModeSelect() {
        switch (scrollView.movement) {
            case UIScrollView.Movement.Horizontal:
                finalSize = panel.GetViewSize().x;
                intervalDistance = grid.cellWidth;
                break;
            case UIScrollView.Movement.Vertical:
                finalSize = panel.GetViewSize().y;
                intervalDistance = grid.cellHeight;
                break;
        }
        // Recorded only on the first successful Init; these values are what a locked view is reset
        // to.
        initialOffse = panel.clipOffset;
        initialPos = panel.transform.localPosition;
        // Example: a view of 500 with 120-unit cells gives ceil(4.17), which is 5 rows.
        viewCount = Mathf.CeilToInt(finalSize / intervalDistance);
    }

    public override void ReViewLimit(float Pos) {
        if (Init()) {
            Vector3 initPos = scrollView.transform.localPosition;
            switch (scrollView.movement) {
                case UIScrollView.Movement.Horizontal:
                    scrollView.transform.localPosition = new Vector3(Pos, initPos.y, initPos.z);
                    // The clip offset moves opposite to the transform so the visible region stays
                    // fixed on screen. Example: moving from 0 to -200 adds 200 to the clip offset.
                    panel.clipOffset = new Vector2(initialOffse.x - (Pos - initialPos.x), 0);
                    break;
                case UIScrollView.Movement.Vertical:
                    scrollView.transform.localPosition = new Vector3(initPos.x, Pos, initPos.z);
                    panel.clipOffset = new Vector2(0, initialOffse.y - (Pos - initialPos.y));
                    break;
            }
            ReViewLimit();
        }
    }

    protected override void ViewLimit() {
        listRowCount = grid.transform.childCount;
        if (limitNum != 0) {
            // Children are counted in rows. Example: 7 children at 3 per line give 3 rows.
            listRowCount = Mathf.CeilToInt(listRowCount / (float)limitNum);
        }
        if (listRowCount >= viewCount) {
            scrollView.enabled = true;
        } else {
            if (extraSizeHandler != null) {
                // Fewer rows can still scroll if the handler's extra size is larger than itemSize.
                scrollView.enabled = (int)extraSizeHandler() > itemSize;
            } else {
                scrollView.enabled = false;
            }
            if (!scrollView.enabled) {
                panel.transform.localPosition = initialPos;
                panel.clipOffset = initialOffse;
            }
        }
    }
}
