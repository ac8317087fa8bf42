/*
 * Shows a red packet that the player opens once. Clicking Open sends a request. The response
 * raises the static getNum, swaps the Open view for the Obtain view, grants every received item
 * through ExtraHelper.PutItem, and fills up to three item slots. IsOpen reports the packet as
 * available only while getNum is still zero and the week table enables random gifts.
 */
using UnityEngine;
using warprotocol;

public class RedPacketUIScene : UIScene
{
    /// <summary>
    /// Static count of packets opened in this session; IsPrompt and IsOpen are true only while it
    /// is zero.
    /// </summary>
    public static int getNum = 0;
    protected override void AwakeInit()
    {
        GetWidget("Bg_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_Open").OnMouseClick = OpenOnClick;
    }

    void Start()
    {
        AdaptScreen();
    }

    void OpenOnClick(UISceneWidget widget)
    {
        print("拆开红包");
        SendRequest();
        GameManager.Instance.NetworkManager.SendGetRedPacket();
    }

    /// <summary>
    /// After closing, the main city re-evaluates its red envelope button, if the main city exists.
    /// </summary>
    protected override void CloseOnClick(UISceneWidget widget)
    {
        base.CloseOnClick(widget);
        if (MainCityManarge.Instance)
        {
            MainCityManarge.Instance.RedEnvelopesBtnJudge();
        }
    }


    /// <summary>
    /// Shows the item's description in a quick prompt while the slot is held and hides it on
    /// release.
    /// </summary>
    void PropOnPress(UISceneWidget widget, bool isDown)
    {
        QuickPromptUIScene script = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", isDown,true);
        if (isDown)
        {
            script.press = true;

            UILabel des = Global.FindChild<UILabel>(widget.transform, "Label_Des");
            script.msg = des.text;
        }
    }

    /// <summary>
    /// Generals are looked up before items; an id found in neither keeps the prefab's icon and
    /// description, though the count is still set.
    /// </summary>
    void SetProp(GameObject go, OneItem prop)
    {
        UISprite icon = go.GetComponent<UISprite>();
        UILabel des = Global.FindChild<UILabel>(go.transform, "Label_Des");
        Global.FindChild<UILabel>(go.transform, "Label_Num").text = prop.num.ToString();
        go.GetComponent<UISceneWidget>().OnMousePress = PropOnPress;

        if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(prop.id))
        {
            GameData.PBGeneralsProperty prop2 = GameManager.Instance.LocalPBGeneralsDictionary[prop.id];
            des.text = prop2.Description;
            icon.spriteName = prop2.Resources.ToString();
        }
        else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(prop.id))
        {
            GameData.PBItemProperty prop2 = GameManager.Instance.LocalPBItemDictionary[prop.id];
            des.text = prop2.Description;
            icon.spriteName = prop2.Icon;
        }
    }


    public static bool IsPrompt()
    {
        return getNum==0;
    }
    public static bool IsOpen()
    {
        return IsPrompt() && WeekTableUIScene.WeekTableOpenJudge((int)WeekTableType.RandomGift);
    }

    protected override void ResponseHandler(SCPackage package)
    {
        getNum++;
        Global.FindChild<UISprite>(transform, "Sprite_State").spriteName = "23292";
        Global.FindChild(transform, "Open").SetActive(false);
        Global.FindChild(transform, "Obtain").SetActive(true);
        GameObject prop0 = Global.FindChild(transform, "Obtain/Prop0");
        GameObject prop1 = Global.FindChild(transform, "Obtain/Prop1");
        GameObject prop2 = Global.FindChild(transform, "Obtain/Prop2");
        // Without a welfare body, the view still switches to Obtain but the slots keep their
        // prefab contents.
        if (package != null && package.body != null && package.body.welfarersp != null)
        {
            System.Collections.Generic.List<OneItem> itemList = package.body.welfarersp.welfareitem;
            foreach ( OneItem item in itemList )
            {
                ExtraHelper.PutItem(item, false, LanguageMgr.Get(R.Strings.txtRedBaoJL));
            }
            // One slot per received item; zero or more than three items hide all slots, though
            // every item was already granted above.
            if (itemList.Count == 1)
            {
                prop1.SetActive(false);
                prop2.SetActive(false);
                SetProp(prop0, itemList[0]);
            }
            else if (itemList.Count == 2)
            {
                prop2.SetActive(false);
                SetProp(prop0, itemList[0]);
                SetProp(prop1, itemList[1]);
            }
            else if (itemList.Count == 3)
            {
                SetProp(prop0, itemList[0]);
                SetProp(prop1, itemList[1]);
                SetProp(prop2, itemList[2]);
            }
            else
            {
                prop0.SetActive(false);
                prop1.SetActive(false);
                prop2.SetActive(false);
            }
        }
    }

}
