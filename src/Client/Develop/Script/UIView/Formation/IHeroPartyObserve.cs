/*
 * Callbacks a formation view implements so the model can refresh its hero, hot-hero and slot
 * displays and switch its buttons on or off.
 */
using System;
using UnityEngine;

/// <summary>
/// 阵型观察者
/// </summary>
public interface IHeroPartyObserve
{
    void UpdataHeroUI();
    void UpdataHotHeroUI();
    void UpdataSlotAttUI();
    void InitHeroFunction(Transform parent, bool isShow, UIHeroPartyData data, Action<UIHeroPartyData> aexit, Action achange);
    void InActiveButton();
    void ActiveButton();
}
