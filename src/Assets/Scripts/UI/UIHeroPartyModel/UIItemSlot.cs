/*
 * Base class for drag-and-drop hero slots. A subclass supplies the observed data, the cursor
 * parent and the Replace step. UpdateCursor shows a cursor for the dragged hero or clears it, and
 * SetItemBehavior followed by ExcuterBehavior runs one stored behavior.
 */
using System.Collections.Generic;
using UnityEngine;


public abstract class UIItemSlot : MonoBehaviour
{
    public static int AddHeroNum = 0;

    protected int MaxHeroNum;

    protected IHeroItemBehavior heroItem;

    protected UIHeroPartyData mItem;

    /// <summary>
    /// Static, so a hero picked up in one slot can be read by the slot it is dropped on.
    /// </summary>
    public static UIHeroPartyData mDraggedItem;

    abstract protected UIHeroPartyData observedItem { get; }


    // Current example
    abstract protected UIHeroPartyData Replace(UIHeroPartyData item);

    // Parent
    abstract protected Transform Parent { get; }

    public static List<UIHeroStorageSlot> occlusionMaskArea = null;

    protected void UpdateCursor()
    {


        // With a drag active, the cursor shows that hero's model on the NGUI layer under Parent;
        // otherwise the cursor is cleared.
        if (mDraggedItem != null)
        {
            DisableOcclusionMask();
            UIHeroCursor.Set(Parent, mDraggedItem.HeroModelID, false, LayerMask.NameToLayer("NGUI"));
        }
        else
        {
            EnableOcclusionMask();
            UIHeroCursor.Clear();
        }
    }

    public static void EnableOcclusionMask()
    {
    }

    protected void DisableOcclusionMask()
    {
    }

    protected void SetItemBehavior(IHeroItemBehavior behavior)
    {
        heroItem = behavior;
    }

    protected void ExcuterBehavior()
    {
        // Does nothing if no behavior has been set yet.
        if (heroItem != null)
        {
            heroItem.Execute();
        }
    }


}
