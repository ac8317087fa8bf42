/*
 * One hero entry in the party list below the formation. A click adds the hero to the first empty
 * formation slot. A drag starts carrying the hero on UIHeroCursor. A drop onto the list ends the
 * current drag and takes off a hero that was dragged out of a formation slot. Drag state and the
 * counts are the inherited mDraggedItem, AddHeroNum and MaxHeroNum.
 */
using UnityEngine;

/// <summary>
/// 上阵界面下方英雄列表的一个英雄:点击上阵到第一个空位,拖到格子上阵
/// </summary>
public class UIHeroItemSlot : UIItemSlot
{
    private UIHeroPartyData heroPartyData;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickEvent;
        UIEventListener.Get(gameObject).onDrag = OnDragEvent;
        UIEventListener.Get(gameObject).onDrop = OnDropEvent;
    }

    void OnDestroy()
    {
        heroPartyData = null;
    }

    public void Init(UIHeroPartyData herodata)
    {
        heroPartyData = herodata;
        transform.Find("Icon").GetComponent<UISprite>().spriteName = herodata.IconId.ToString();
        transform.Find("Name").GetComponent<UILabel>().text = herodata.Name;
        transform.Find("Lv").GetComponent<UILabel>().text = herodata.Lv.ToString();
        transform.Find("Battle").GetComponent<UILabel>().text = herodata.Battle.ToString();
        transform.Find("AddFlag").gameObject.SetActive(herodata.isAdd);
    }

    //未上阵且阵型未满才能上阵
    private bool CanAdd()
    {
        // Returns false when there is no data or the hero is already fielded.
        if (observedItem == null || observedItem.isAdd)
            return false;
        // The maximum is reloaded before each check. For example, with a maximum of 5 and 5 heroes
        // fielded, the check fails.
        UIHeroPartyModel.Instance.LoadMaxAddHeroCount(ref MaxHeroNum);
        return AddHeroNum < MaxHeroNum;
    }

    void OnClickEvent(GameObject go)
    {
        // A click while something is being dragged is treated as dropping it onto this entry.
        if (mDraggedItem != null)
        {
            OnDropEvent(go, null);
            return;
        }
        if (!CanAdd())
            return;
        int index = UIHeroPartyModel.Instance.LoadAddHeroIndex();
        // A negative index means there is no free slot.
        if (index < 0)
            return;
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        SetItemBehavior(new HeroAddBehavior(observedItem, index));
        ExcuterBehavior();
    }

    void OnDragEvent(GameObject go, Vector2 delta)
    {
        if (mDraggedItem == null && CanAdd())
        {
            // With BasedOnDelta, releasing after the drag has moved far enough does not also count
            // as a click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.AddBehavior;
            // Replace ignores its argument and returns this entry's data, so this hero becomes the
            // dragged item.
            mDraggedItem = Replace(null);
            UpdateCursor();
            // Buttons stay off during the drag and are switched back on after the drop.
            UIHeroPartyModel.Instance.InActiveButton();
        }
    }

    //落回英雄列表:从列表拖出的放回,从格子拖出的下阵
    void OnDropEvent(GameObject go, GameObject draggedObject)
    {
        if (mDraggedItem == null)
            return;
        // Any cursor behaviour other than AddBehavior means the drag started from a formation
        // slot, so dropping here takes the hero off the formation. A drag that started from the
        // list is simply cancelled.
        if (UIHeroCursor.instance.mUICursorBehavior != UIHeroCursor.UICursorBehaviorType.AddBehavior)
        {
            SetItemBehavior(new HeroExitBehavior(mDraggedItem));
            ExcuterBehavior();
        }
        mDraggedItem = null;
        UpdateCursor();
        UIHeroPartyModel.Instance.ActiveButton();
    }

    override protected UIHeroPartyData observedItem
    {
        get { return heroPartyData; }
    }

    override protected UIHeroPartyData Replace(UIHeroPartyData item)
    {
        return observedItem;
    }

    override protected Transform Parent
    {
        get { return UIHeroPartyModel.Instance.transform; }
    }
}
