/*
 * A bare panel that only binds its close button in AwakeInit and calls AdaptScreen in Start.
 */
using UnityEngine;

public class ArmyGreatGeneralsUIScene : UIScene {

    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
    }

    void Start()
    {
        AdaptScreen();
    }
}
