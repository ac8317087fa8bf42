/*
 * Holds the nine formation slots Grid/Slot1 to Grid/Slot9 and places each fielded hero in the slot
 * whose number equals the hero's Position. It registers itself as an observer of UIHeroPartyModel
 * while filling and unregisters when destroyed. UpdataStorageUI reloads the fielded heroes from
 * the model and fills the slots again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阵型的9个上阵格子(Slot1~Slot9,位置1~9)
/// </summary>
public class UIHeroStorage : MonoBehaviour, IHeroStorageObserver
{
    private const int MaxSlotCount = 9;
    private List<UIHeroStorageSlot> slots = new List<UIHeroStorageSlot>(MaxSlotCount);

    void OnDestroy()
    {
        if (UIHeroPartyModel.Instance != null)
        {
            UIHeroPartyModel.Instance.UnRegisterObserver(this);
        }
        slots.Clear();
    }

    /// <summary>
    /// 按上阵位置把英雄放进格子
    /// </summary>
    public void InitStorageData(List<UIHeroPartyData> heroData)
    {
        if (UIHeroPartyModel.Instance != null)
        {
            UIHeroPartyModel.Instance.RegisterObserver(this);
        }
        // Starting after the slots already collected means the slot lookup runs only once; later
        // calls just fill the slots again.
        for (int i = slots.Count + 1; i <= MaxSlotCount; i++)
        {
            UIHeroStorageSlot item = transform.Find("Grid/Slot" + i).GetComponent<UIHeroStorageSlot>();
            item.slot = i;
            item.storage = this;
            slots.Add(item);
        }
        for (int i = 0; i < slots.Count; i++)
        {
            int pos = slots[i].slot;
            // Find returns null for a position with no hero, so that slot's Init receives null.
            slots[i].Init(heroData.Find(a => a.Position == pos));
        }
    }

    public void UpdataStorageUI()
    {
        List<UIHeroPartyData> heroData = new List<UIHeroPartyData>();
        UIHeroPartyModel.Instance.LoadAddHeroList(ref heroData);
        InitStorageData(heroData);
    }
}
