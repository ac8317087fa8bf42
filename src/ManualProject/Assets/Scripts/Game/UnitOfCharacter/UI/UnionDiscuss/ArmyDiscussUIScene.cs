/*
 * The army hall panel shows the army name, notice, level with an experience bar, the members'
 * total combat power and a scrolling report log. AwakeInit finds the widgets, binds clicks and at
 * once calls ArmyUpOnClick, which asks the server for army experience and reports. The answers
 * reach ResponseHandler, which updates the cached UserInfo.armyInfo or the report list and redraws
 * through SetArmyBasic or InitArmyLoger. Editing the notice opens an input box; confirming sends
 * the text, and the set-notice reply copies it into the label. The static ArmyResponse forwards
 * packages to the open panel, or keeps only notice broadcasts in UserInfo while the panel is
 * closed.
 */
using UnityEngine;
using System.Collections.Generic;
using GameTool;
using GameData;
using warprotocol;

public class ArmyDiscussUIScene : UIScene
{
    UILabel Label_NoticeContext;//公告文本
    GridBuffer logGridBuffer;//日志GridBuffer
    GameObject changenotice;//修改公告
    UIInput noticeInput;//公告输入框
    UILabel Label_ArmyLv;//军团等级
    UISlider sliderLv;//军团经验进度条
    UILabel detailLv;//军团等级阐述
    /// <summary>
    /// Holds the notice text as it was when editing began.
    /// </summary>
    string recordNoitce = string.Empty;

    /// <summary>
    /// The reports response replaces this list with a new one instead of filling it.
    /// </summary>
    public List<SCArmyGroupReport> listArmyLoger = new List<SCArmyGroupReport>();//军团日志列表

    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;

        Label_ArmyLv = Global.FindChild<UILabel>(transform, "Logic/Hall/Label_ArmyLv");
        sliderLv = Global.FindChild<UISlider>(transform, "Logic/Hall/Foregound");
        detailLv = Global.FindChild<UILabel>(transform, "Logic/Hall/Foregound/Label_B");
        logGridBuffer = Global.FindChild<GridBuffer>(transform, "Logic/Hall/Sprite_23060/Scroll View/Grid");
        GameObject logPre = Global.FindChild(transform, "Logic/Hall/LogItem");
        // Each log row the grid creates is cloned from this LogItem template.
        logGridBuffer.prefabGo = logPre;
        changenotice = Global.FindChild(transform, "Logic/Hall/Notice/Changenotice");
        GetWidget("Notice").OnMouseClick = ModifiedNoticeOnClick;
        GetWidget("Btn_ChangeComfirm").OnMouseClick = ChangeNoticeConfirmOnClick;
        GetWidget("Toggle_Hall").OnMouseClick = ArmyUpOnClick;
        // Requests experience and reports as soon as the panel is built; the hall toggle reuses
        // the same handler to refresh.
        ArmyUpOnClick(null);
        
        // The input is looked up under the edit box before the box is hidden on the next line.
        noticeInput = Global.FindChild<UIInput>(changenotice.transform, "NoticeInputBox");
        changenotice.SetActive(false);
        UILabel battleForce = Global.FindChild<UILabel>(transform, "Logic/Hall/Label_BattleForce");
        // Total combat power is the sum of combatval over the static member list, computed once
        // here; members with 1200 and 800 show "2000".
        int sum = 0;
        for (int i = 0; i < ArmyMemberListUIScene.listMenber.Count; i++)
        {
            sum += ArmyMemberListUIScene.listMenber[i].combatval;
        }
        battleForce.text = sum.ToString();
        // Binds the log grid to the current list, which holds no rows from this panel until the
        // reports response arrives.
        logGridBuffer.SetListData(listArmyLoger, GridBufferSetLogItem);

        // Draws from the cached army info now; the experience response calls this again with fresh
        // data.
        SetArmyBasic();
        
    }


    void NoOpenOnClick(UISceneWidget widget)
    {
        // Shows the quick-prompt panel with an "in development" message.
        UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true).msg = "正在研發中";
    }

    void SetArmyBasic()
    {
        Global.FindChild<UILabel>(transform, "Label_ArmyName").text = GameManager.Instance.UserInfo.armyInfo.armygroupname;
        Label_NoticeContext = Global.FindChild<UILabel>(transform, "Hall/Notice/Label_NoticeContext");//公告文本
        // A null or empty notice shows a placeholder text instead.
        if (string.IsNullOrEmpty(GameManager.Instance.UserInfo.armyInfo.str))
        {
            Label_NoticeContext.text = "沒有公告";
        }
        else
        {

            Label_NoticeContext.text = GameManager.Instance.UserInfo.armyInfo.str;
        }

        bool mallOpen = false;
        // The level comes from total experience through the Legionlv table column; the out flag,
        // when true, makes the text below read as full level.
        int level = ExtraHelper.ComputeLvByExp(GameManager.Instance.UserInfo.armyInfo.exp, out mallOpen, p => p.Legionlv);//军团等级

        int currentExp = 0;
        int upGradeNeedExp = 0;
        // Besides the slider value, UpGradeRatio reports the experience within the level and the
        // amount needed; for example, 30 and 120 give the text "30/120".
        sliderLv.value = ExtraHelper.UpGradeRatio(level, GameManager.Instance.UserInfo.armyInfo.exp, out currentExp, out upGradeNeedExp, p => p.Legionlv);//军团经验比

        if (!mallOpen)
        {
            detailLv.text = currentExp + "/" + upGradeNeedExp;//军团等级阐述
        }
        else
        {
            detailLv.text = "滿級";
        }
        // Level 5, for example, is shown as "LV.5".
        Label_ArmyLv.text = "LV." + level.ToString();
    }

    void Start()
    {
        // Runs AdaptScreen in Start, after AwakeInit has set up the widgets.
        AdaptScreen();
    }


    GameObject Panel_Tips;//TIPS框

    /// <summary>
    /// Fills the Panel_Tips reference, clones the module template four times into the grid and
    /// fills each clone, then calls Reposition to lay them out.
    /// </summary>
    void InterModuleItem()
    {
        Panel_Tips = Global.FindChild(transform, "Panel_Tips");

        GameObject itemPre = Global.FindChild(transform, "Logic/HomeOffice/Scroll View/Item");//界面预设体
        GameObject proPre = Global.FindChild(transform, "Logic/HomeOffice/Prop");//道具预设体
        UIGrid moduleGrid = Global.FindChild<UIGrid>(transform, "Logic/HomeOffice/Scroll View/Grid");//模块界面GRID
        int modeleCount = 4;
        for (int i = 0; i < modeleCount; i++)
        {

            GameObject module = NGUITools.AddChild(moduleGrid.gameObject, itemPre);
            module.SetActive(true);
            SetModuleItemInfo(module.transform, proPre, null); //设置界面信息  
        }
        moduleGrid.Reposition();
    }

    //设置模具界面信息
    void SetModuleItemInfo(Transform item, GameObject propGo, object info)
    {
        UISprite titleSprite = Global.FindChild<UISprite>(item, "Sprite_TileIcon");
        UISprite texIcon = Global.FindChild<UISprite>(item, "Texture_Icon");
        UISceneWidget intoBtn = Global.FindChild<UISceneWidget>(item, "Btn_Into");
        UILabel desLabel = Global.FindChild<UILabel>(item, "Label_Des");

        //收获提示GRID
        UIGrid grid = Global.FindChild<UIGrid>(item, "Grid");

        // Each module gets four prop slots cloned from the prop template, and its grid is laid out
        // after that.
        int gridCount = 4;
        for (int i = 0; i < gridCount; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, propGo);
            SetProp(go, null);
        }
        grid.Reposition(); ;
    }

    /// <summary>
    /// prop[0] is the id, checked first in the generals table and then in the items table. The
    /// matching icon sprite is shown, the other one hidden, and the description is stored in the
    /// hidden Label_TipsStr for the press tooltip. An id found in neither table changes nothing.
    /// </summary>
    void SetProp(GameObject go, int[] prop)
    {
        int id = prop[0];
        UILabel Label_TipsStr = Global.FindChild<UILabel>(go.transform, "Label_TipsStr");
        if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(id))//武将
        {
            Global.FindChild(go.transform, "Sprite_Icon").SetActive(false);
            UISprite Sprite_HeroIcon = Global.FindChild<UISprite>(go.transform, "Sprite_HeroIcon");
            string[] icon = ExtraHelper.GetIconById(id);
            Sprite_HeroIcon.spriteName = icon[0];
            Sprite_HeroIcon.GetComponent<UISceneWidget>().OnMousePress = PropOnPress;
            GameData.PBGeneralsProperty mm = GameManager.Instance.LocalPBGeneralsDictionary[id];
            Label_TipsStr.text = mm.Description;

        }
        else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(id))//道具库
        {
            Global.FindChild(go.transform, "Sprite_HeroIcon").SetActive(false);
            UISprite Sprite_Icon = Global.FindChild<UISprite>(go.transform, "Sprite_Icon");
            Sprite_Icon.GetComponent<UISceneWidget>().OnMousePress = PropOnPress;
            string[] icon = ExtraHelper.GetIconById(id);
            Sprite_Icon.spriteName = icon[0];
            GameData.PBItemProperty mm = GameManager.Instance.LocalPBItemDictionary[id];
            Label_TipsStr.text = mm.Description;
        }
    }

    void PropOnPress(UISceneWidget widget, bool isDown)
    {
        // The tooltip is visible only while the icon is held; on press it copies the Label_TipsStr
        // text from the icon's parent slot.
        Panel_Tips.SetActive(isDown);
        if (isDown)
        {
            UILabel Label_TipsStr = Global.FindChild<UILabel>(widget.transform.parent, "Label_TipsStr");
            UILabel lablel = Global.FindChild<UILabel>(Panel_Tips.transform, "Label");
            lablel.text = Label_TipsStr.text;
        }
    }

    void ToinModuleOnClick(UISceneWidget widget)//前往模块
    {
        // Destroys this panel before asking UIManager to show the target panel.
        int siblingIndex = widget.transform.parent.GetSiblingIndex();
        GameObject.Destroy(gameObject);
        string uiName = string.Empty;
        UIManager.Instance.SetVisible(uiName);
    }

    void InitArmyLoger()
    {
        // The response assigns a new list object, so the grid is bound to it again before being
        // reinitialised.
        logGridBuffer.SetListData(listArmyLoger, GridBufferSetLogItem);
        logGridBuffer.ReInitGridBuffer();
    }

    /// <summary>
    /// Reports whose itype is in the log table are built from that entry's type and icon; any other
    /// report falls back to SetLogerInfo. Each line starts with the month and day, for example
    /// "3月7日 ", then the hour and minute.
    /// </summary>
    void GridBufferSetLogItem(object data, Transform trans)
    {
        SCArmyGroupReport armyLoger = data as SCArmyGroupReport;
        if (GameManager.Instance.localPBArmylogProperty.ContainsKey(armyLoger.itype))
        {
            PBArmylogProperty pBArmylog = GameManager.Instance.localPBArmylogProperty[armyLoger.itype];
            // NGUI reads [RRGGBB] as a colour start and [-] as a return to the previous colour, so
            // the date is drawn in this brown.
            string str = "[5F381E]";
            System.DateTime date = GameTool.Tool.GetTime(armyLoger.itime);
            str += date.Month + "月" + date.Day + "日 "; //月，日
            str += date.Hour + ":" + date.Minute; //时，分
            switch (pBArmylog.type)
            {
                case 1:
                    // Types 1 and 2 give the same layout: the defender's name in quality-4 colour,
                    // then the description. Type 3 adds "被" and the attacker's name. Any other
                    // type shows only the date.
                    str += GetContentColor("【" + armyLoger.defname + "】", 4) + "[-]" + pBArmylog.Description;
                    break;
                case 2:
                    str += GetContentColor("【" + armyLoger.defname + "】", 4) + "[-]" + pBArmylog.Description;
                    break;
                case 3:
                    str += GetContentColor("【" + armyLoger.defname + "】", 4) + "[-]被" + GetContentColor("【" + armyLoger.attname + "】", 4) + "[-]" + pBArmylog.Description;
                    break;
            }

            // The row background uses the log entry's icon number as its sprite name.
            trans.GetComponent<UISprite>().spriteName = pBArmylog.icon.ToString();
            UILabel Label_Des = Global.FindChild<UILabel>(trans, "Label_Des");
            Label_Des.text = str;
        }
        else
        {
            SetLogerInfo(armyLoger, trans);
        }
    }

    void SetLogerInfo(SCArmyGroupReport logData, Transform trans)
    {
        string str = "[5F381E]";
        System.DateTime date = GameTool.Tool.GetTime(logData.itime);
        str += date.Month + "月" + date.Day + "日 "; //月，日
        str += date.Hour + ":" + date.Minute; //时，分
        str += GetContentColor("   我軍團成員", 3); //我军团成员"

        str += GetContentColor("【" + logData.defname + "】", 1); //xx.
        str += GetContentColor("被", 3); //被
        str += GetContentColor("【" + logData.attname + "】", 2); //xx
        // Result 0 shows the plunder-success text, and any other value shows the attacked text.
        if (logData.result == 0)
        {
            str += GetContentColor("成功掠奪!", 3); //成功掠夺！
        }
        else
        {
            str += GetContentColor("攻擊了!", 3); //攻击了！
        }
        UILabel Label_Des = Global.FindChild<UILabel>(trans, "Label_Des");
        Label_Des.text = str;
        // Fallback rows always use this fixed log sprite.
        trans.GetComponent<UISprite>().spriteName = "23091"; //军团日志
    }

    /// <summary>
    /// Maps quality 1 to 4 to an NGUI colour prefix and anything else to white. Callers add "[-]"
    /// themselves where the colour must end.
    /// </summary>
    string GetContentColor(string content, int quality)
    {
        string str = string.Empty;
        switch (quality)
        {
            case 1:
                str = "[0f8ef0]" + content;
                break;

            case 2:
                str = "[f00f0f]" + content;
                break;
            case 3:
                str = "[5f381e]" + content;
                break;

            case 4:
                str = "[821E1E]" + content;
                break;

            default:
                str = "[ffffff]" + content;
                break;
        }
        return str;
    }



    void ModifiedNoticeOnClick(UISceneWidget widget)//修改公告
    {
        // Job 0 cannot edit, so the edit box never opens for that member.
        if (ArmyMemberListUIScene.myMember.job == 0)
            return; //如果是成员的话，就不能编辑
        changenotice.SetActive(true);
        // Moves the shown notice into the input and blanks the label while the edit box is open.
        string currentStr = Label_NoticeContext.text;
        Label_NoticeContext.text = string.Empty;
        noticeInput.value = currentStr;
        recordNoitce = currentStr;
    }

    void ChangeNoticeConfirmOnClick(UISceneWidget widget)
    {
        // The text sent is read from the input found by name under the whole panel; the reply
        // handler later reads the cached noticeInput.
        UIInput inputBox = Global.FindChild<UIInput>(transform, "NoticeInputBox");

        // SendRequest is called before each network send here, the same order the friend rows use.
        SendRequest();
        GameManager.Instance.NetworkManager.SendSetNotice(inputBox.value);
    }

    void ArmyUpOnClick(UISceneWidget widget)
    {
        SendRequest();
        GameManager.Instance.NetworkManager.SendReqArmyExp();
        GameManager.Instance.NetworkManager.SendArmyLoger();
    }

    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_REQ://军团设置公告
                // Copies the input text into the label and closes the edit box.
                // UserInfo.armyInfo.str is updated only by the broadcast case below.
                this.Label_NoticeContext.text = noticeInput.value;
                changenotice.SetActive(false);
                break;
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_BROAD://军团公告广播
                GameManager.Instance.UserInfo.armyInfo.str = package.body.armygrouprsq.setnoticebroad.str;
                this.Label_NoticeContext.text = GameManager.Instance.UserInfo.armyInfo.str;
                break;
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_EXP_REQ:
                int exp = package.body.armygrouprsq.expinfo.exp;
                // The experience is stored first so that SetArmyBasic, which reads UserInfo,
                // redraws the level and bar from it.
                GameManager.Instance.UserInfo.armyInfo.exp = exp;
                SetArmyBasic();
                break;
            case CS_CMD.CS_REQ_CMD_ARMY_REPORT_REQ:
                // Replaces the list and rebuilds the grid from it.
                listArmyLoger = package.body.armygrouprsq.reportpsq;
                InitArmyLoger();
                break;
        }
    }


    /// <summary>
    /// When the panel is open, every package goes to its Response. When it is closed, only notice
    /// broadcasts are kept, and only if armyInfo exists; other commands are dropped.
    /// </summary>
    public static void ArmyResponse(warprotocol.SCPackage package)
    {
        ArmyDiscussUIScene scene = UIManager.Instance.GetUI<ArmyDiscussUIScene>("Panel_ArmyDiscuss");
        if (scene != null)
            scene.Response(package);
        else
        {
            switch (package.head.cmd)
            {
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_BROAD://军团公告广播
                    if (GameManager.Instance.UserInfo.armyInfo != null)
                        GameManager.Instance.UserInfo.armyInfo.str = package.body.armygrouprsq.setnoticebroad.str;
                    break;
            }
        }
    }


    void OnDestroy()
    {
        // Clears the widget references when the panel is destroyed.
        Label_NoticeContext = null;
        logGridBuffer = null;
        changenotice = null;
        noticeInput = null;
        Label_ArmyLv = null;
        sliderLv = null;
        detailLv = null;
    }
}
