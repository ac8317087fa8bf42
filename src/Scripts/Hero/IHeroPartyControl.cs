/*
 * Contract for the party formation controller: setting it up with view and model, the panel to go
 * back to, and handlers for button clicks and drag drops.
 */
using UnityEngine;

/// <summary>
/// 上阵界面控制
/// </summary>
public interface IHeroPartyControl
{
    void InitAddPartyUIView(HeroPartyUIView view, int uid = 0);
    void Init(UIHeroPartyView v, IHeroPartyModel m);
    void SetReturnPanel(RESOURCES_LOAD_PREFABS OpenUIPrefabName);
    void OnButtonCallback(GameObject go);
    void OnDropEvent(GameObject go, GameObject draggedObject);
}
