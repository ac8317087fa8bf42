/*
 * Shows one purchasable gift bag. SetItem parses the bag's item and cost strings, loads the reward
 * icons through the scene, and picks whether the buy button, the bought label or the not-enough
 * label shows. Clicking buy either sends the reward request, after leaving this row, its cost and
 * a reward flag on the shared PayActivityUIScene, or sends the player to recharge and destroys
 * that scene.
 */
using UnityEngine;
using GameData;
using System.Collections.Generic;
using System;
using warprotocol;

public class LotItem : MonoBehaviour
{
    public PBGiftActivityProperty giftActivity;
    public List<int[]> listProp;

    int lotCostDiamond;
    PayActivityUIScene payActiInstance;

    /// <summary>
    /// Clearing first stops a reused row from gaining a second BuyOnClick handler.
    /// </summary>
    void Start()
    {
        UIButton button = Global.FindChild<UIButton>(this.transform, "Btn_Buy");
        button.onClick.Clear();
        button.onClick.Add(new EventDelegate(BuyOnClick));
    }

    public void SetItem(PBGiftActivityProperty giftProperty, PayActivityUIScene payInstance)
    {
        payActiInstance = payInstance;
        UILabel labelCostDiamond = Global.FindChild<UILabel>(this.transform, "Label_CostDiamond");
        UILabel labelGiftBag = Global.FindChild<UILabel>(this.transform, "Label_GiftBagName");
        Transform transProp = Global.FindChild<Transform>(this.transform, "Props");
        labelGiftBag.text = giftProperty.describe;
        giftActivity = giftProperty;

        string fee = giftProperty.item;
        string[] listFee = DataManager.Instanta.TrimEnd(fee, '|');
        // Each entry of the item string is split on ':' into ints, and listProp keeps them for
        // PropOnPress.
        listProp = new List<int[]>();
        for (int i = 0; i < listFee.Length; i++)
        {
            int[] kvStr = DataManager.Instanta.StrConvertInts(listFee[i], ':');
            listProp.Add(kvStr);
        }
        payActiInstance.LoadProp(transProp, listProp, 75, PropOnPress);

        string cost = giftActivity.cost;
        string[] listCost = DataManager.Instanta.TrimEnd(cost, '|');
        // Only the first cost entry is read, and its second number is the price, so an entry that
        // parses to {1, 300} sets the cost to 300.
        int[] costStrKyIn = DataManager.Instanta.StrConvertInts(listCost[0], ':');
        lotCostDiamond = costStrKyIn[1];
        labelCostDiamond.text = lotCostDiamond.ToString();
        // This runs last because the diamond check compares against lotCostDiamond.
        JudgeButtonActivity();
    }

    public void JudgeButtonActivity()
    {
        GameObject labYetBuyGo = Global.FindChild(this.transform, "Label_YetBuy");
        GameObject labNoReach = Global.FindChild(this.transform, "Label_NoReach");
        GameObject buyButton = Global.FindChild(this.transform, "Btn_Buy");
        // An existing activity record for this gift takes precedence over the diamond check, so a
        // bought bag never shows the buy button. Otherwise 250 diamonds against a cost of 300
        // shows the not-reached label.
        if (GameManager.Instance.UserInfo.listActivityRecord.FindIndex(p => p.id == giftActivity.id) != -1)
        {
            labYetBuyGo.SetActive(true);
            buyButton.SetActive(false);
            labNoReach.SetActive(false);
        }
        else if (GameManager.Instance.UserInfo.diamond >= lotCostDiamond)
        {
            buyButton.SetActive(true);
            labYetBuyGo.SetActive(false);
            labNoReach.SetActive(false);
        }
        else
        {
            buyButton.SetActive(false);
            labYetBuyGo.SetActive(false);
            labNoReach.SetActive(true);
        }
    }

    void Setprop(GameObject go, int[] prop)
    {
        string[] heroIconName = ExtraHelper.GetIconById(prop[0]);
        UISprite spIcon = Global.FindChild<UISprite>(go.transform, "Sprite_Icon");
        UISprite spHeroIcon = Global.FindChild<UISprite>(go.transform, "Sprite_HeroIcon");
        UILabel propNum = go.GetComponent<UILabel>();
        // Ids from 110001 to 119999 use the hero sprite and leave the count label untouched, while
        // other ids show the count and the plain icon.
        if (110001 <= prop[0] && prop[0] <= 119999)
        {
            spHeroIcon.gameObject.SetActive(true);
            spIcon.gameObject.SetActive(false);
            spHeroIcon.spriteName = heroIconName[0];
        }
        else
        {
            spHeroIcon.gameObject.SetActive(false);
            spIcon.gameObject.SetActive(true);
            propNum.text = prop[1].ToString();
            spIcon.spriteName = heroIconName[0];
        }
    }

    void BuyOnClick()
    {
        // The balance is checked again at click time rather than relying on the button state.
        if (GameManager.Instance.UserInfo.diamond >= lotCostDiamond)
        {
            payActiInstance.SendRequest();
            payActiInstance.handleItem = this;
            payActiInstance.lotCostDiamond = lotCostDiamond;
            payActiInstance.rewardFlag = 1;
            GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(giftActivity.id);
        }
        else
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", p => { Destroy(payActiInstance.gameObject); });
        }
    }

    /// <summary>
    /// Passes this row's own prop list so the scene receives the rewards that match the pressed
    /// widget.
    /// </summary>
    void PropOnPress(UISceneWidget widget, bool isDown)
    {
        payActiInstance.PropOnPress(widget, isDown, listProp);
    }
}
