/*
 * Shows a plot dialogue after a battle, then opens the win panel. Callers check HoldCartoon and
 * then call ShowHoldCartoon, which opens the panel and stores the battle results on it. AwakeInit
 * fills the dialogue and icon from the plot entry keyed by passId plus 1000 and schedules the
 * close collider to turn on. CloseOnClick opens Panel_Win with the stored results.
 */
using System;
using UnityEngine;
using warprotocol;

public class BattleCartoonUIScene : UIScene
{
    string[] firstFixedObtain;
    SCLogicCopyInfo copyInfo;
    Hero[] heros;
    SoldierData[] soldiers;
    bool isGoodLuck;
    Action WinHandler;

    protected  override void AwakeInit()
    {
        UILabel text_Content = Global.FindChild<UILabel>(transform, "Frame/Texture/Label_Content");

        GetWidget("Bg_Btn_Close").OnMouseClick=new UISceneWidget.onMouseClick(CloseOnClick); 

        // The indexer needs the key to exist, which HoldCartoon checks; passId 5 reads entry 1005.
        GameData.PBPlotProperty plotProperty = GameManager.Instance.LocalPBPlotProperty[PassUIScene.passId+ 1000];

        text_Content.text = plotProperty.Dialogue;

        if (!string.IsNullOrEmpty(plotProperty.Icon))
        {
            UITexture icon = Global.FindChild<UITexture>(transform, "Texture");
            icon.mainTexture = Resources.Load<Texture>("cyletor/Texture/" + plotProperty.Icon);
        }
        // DelayHandle turns on the close button's collider 0.6 seconds after opening.
        StartCoroutine(TimerHandler(0.6f, DelayHandle));
    }

    void DelayHandle(string s=null)
    {
        Global.FindChild<BoxCollider>(transform, "Bg_Btn_Close").enabled=true; 
    }

    protected override void CloseOnClick(UISceneWidget widget)
    {
        base.CloseOnClick(widget);
        // The win panel is shown with the results stored by ShowHoldCartoon, so those fields must
        // be set before closing.
        WinUIScene win = UIManager.Instance.SetVisible<WinUIScene>("Panel_Win");
        win.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.UICopy, "Camera/UICopy", null);
        win.action = BattleOverPort.handler;
        win.isResponse = false;
        win.SetWinInfo(firstFixedObtain,this.copyInfo, true, heros,soldiers, isGoodLuck);
    }
    
    public static bool HoldCartoon()
    {
        // Same key as AwakeInit, so a true result means the dialogue lookup will find its entry.
        int number = PassUIScene.passId + 1000;

        //根据纺纱ID取得对应的配置表数据
        return GameManager.Instance.LocalPBPlotProperty.ContainsKey(number);
    }

    public static void ShowHoldCartoon(string[] firstFixedObtain,SCLogicCopyInfo copyInfo, Hero[] heros, SoldierData[] soldiers, bool isGoodLuck,Action WinHandler)
    {
        // Fields are set after SetVisible; this works because they are only read on close, not in
        // AwakeInit.
        BattleCartoonUIScene ui = UIManager.Instance.SetVisible<BattleCartoonUIScene>("Panel_BattleCartoon");
        ui.firstFixedObtain = firstFixedObtain;
        ui.copyInfo = copyInfo;
        ui.heros = heros;
        ui.soldiers = soldiers;
        ui.isGoodLuck = isGoodLuck;
        ui.WinHandler = WinHandler;
    }
}
