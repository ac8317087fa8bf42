/*
 * Places the children of this object in a single row or column. SortBasedOnScrollMovement picks
 * the axis from the nearest UIScrollView on this object or its parents. It orders the children by
 * their current coordinate on that axis, then respaces them itemSize apart from the origin.
 * ClearAllChildren destroys every child at once so that new items can be added and laid out in the
 * same frame. mChildren is a scratch list that is rebuilt on each sort.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滚动列表的格子:按滚动方向排列子节点
/// </summary>
public class UIGirdMask : MonoBehaviour
{
    /// <summary>
    /// Spacing in local units between neighbouring children: with 140, the third child (i = 2) goes
    /// to x = 280 when horizontal, or y = -280 when vertical.
    /// </summary>
    public int itemSize = 140;

    /// <summary>
    /// Reused by every sort call instead of allocating a new list each time; it holds nothing
    /// between calls that later code depends on.
    /// </summary>
    private List<Transform> mChildren = new List<Transform>();

    /// <summary>
    /// Drops the held Transform references when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        mChildren.Clear();
    }

    /// <summary>
    /// 删除所有子节点
    /// </summary>
    public void ClearAllChildren()
    {
        // Walks backwards because DestroyImmediate removes the child at once and shrinks
        // childCount; counting up from 0 would skip every other child.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            // DestroyImmediate rather than Destroy, so childCount is already 0 when this returns;
            // Destroy waits until the end of the frame, and a sort in the same frame would still
            // see the old children.
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
        mChildren.Clear();
    }

    /// <summary>
    /// 横向滚动按x、纵向滚动按y排序,再按 itemSize 依次排列
    /// </summary>
    public void SortBasedOnScrollMovement()
    {
        // Searches this object first, then its ancestors.
        UIScrollView scroll = GetComponentInParent<UIScrollView>();
        // Horizontal is the fallback: with no scroll view found, or a movement of Horizontal, the
        // children form a row. Every other movement value gives a column.
        bool horizontal = scroll == null || scroll.movement == UIScrollView.Movement.Horizontal;

        // Rebuilt from the live hierarchy so children added or removed since the last call are
        // included.
        mChildren.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            mChildren.Add(transform.GetChild(i));
        }
        // Horizontal sorts by ascending x; vertical sorts by descending y, so the highest child
        // comes first. List.Sort is not stable, so children with equal coordinates may swap order.
        if (horizontal)
            mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else
            mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));

        // Only the order of the old positions matters: x values 300, 0 and 150 end up at 0, 140
        // and 280. The other axis and z are reset to 0, and sibling indices are not changed. With
        // no children, nothing happens.
        for (int i = 0; i < mChildren.Count; i++)
        {
            mChildren[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }
}
