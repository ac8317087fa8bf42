/*
 * Runs a quiz tied to opening a box. EnableLast checks the activity window, picks an unanswered
 * question with id 10000 or more, lists the deduplicated rewards of the first picked question and
 * shows it through SetAnswer. Choosing an option disables every button and sends the question id,
 * option index and boxPos. A reply or an error for that command both count the question as
 * answered, record it in the static answerInfo and call AnswerState, which marks the choice and
 * calls SetAnswer two seconds later. SetAnswer shows the reward for a correct answer, then loads
 * the next question or ends the quiz once curAnswerNum reaches answerNum; between a reply and that
 * call, closeToggle blocks the close button.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameData;

/// <summary>
/// 砸宝箱题库界面
/// </summary>
public class BoxAnswerUIScene : UIScene
{
    /// <summary>
    /// Holds the questions already answered; RandomAnswerIDToList skips ids found in its
    /// questionrec, and both handlers append to it, creating it first when it is null.
    /// </summary>
    public static warprotocol.SCQuestionSysInfo answerInfo;
    /// <summary>
    /// 箱子的位置
    /// </summary>
    public int boxPos = 0;
    /// <summary>
    /// 题库的信息集合
    /// </summary>
    List<PBAnswerProperty> _listPBAnswerProperty;
    /// <summary>
    /// 当前题目
    /// </summary>
    PBAnswerProperty curAnswerProperty;
    /// <summary>
    /// 结果按钮集合
    /// </summary>
    Transform resultBtns;
    /// <summary>
    /// 当前选中的按钮
    /// </summary>
    int curSelectResult = 0;
    /// <summary>
    /// 题目数量
    /// </summary>
    int answerNum = 1;
    /// <summary>
    /// 当前答题数量
    /// </summary>
    int curAnswerNum = 0;
    /// <summary>
    /// 结果记录
    /// </summary>
    bool result = false;
    /// <summary>
    /// 是否初始化完毕
    /// </summary>
    bool isInit = false;
    /// <summary>
    /// 是否强制开启关闭按钮
    /// </summary>
    bool closeToggle = false;
    /// <summary>
    /// 开宝箱的protocol记录
    /// </summary>
    warprotocol.SCBoxQuestionRsp boxqurstionrsp;

    void Start()
    {
        // Assigns rather than adds the handler, replacing any earlier one.
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        AdaptScreen();
    }
    /// <summary>
    /// 当UI启动的时候(此方法会在每次打开的时候调用）
    /// </summary>
    public override void EnableLast()
    {
        // Stops at once when WeekTableOpenJudge(10) is false while localPBZhoulihdProperty holds
        // key 10, showing a prompt and destroying the panel.
        if (!WeekTableUIScene.WeekTableOpenJudge(10) && GameManager.Instance.localPBZhoulihdProperty.ContainsKey(10))//发送协议判断这个时间是否可以进入活动
        {
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true).msg = "不在活動範圍內";
            Destroy(this.gameObject);
            return;
        }
        // Resetting answerNum to 1 makes RandomAnswerIDToList pick one question; answerNum then
        // becomes the number it actually returned.
        answerNum = 1;
        _listPBAnswerProperty = RandomAnswerIDToList();

        answerNum = _listPBAnswerProperty.Count;
        //整理UI样式
        resultBtns = Global.FindChild<Transform>(transform, "Logic/SelectResultBtns");
        Transform scroll = Global.FindChild<Transform>(transform, "Logic/Scroll View/RewardProps");
        int scrollCount = scroll.transform.childCount;
        // Destroys the reward items left from an earlier opening before adding new ones.
        for (int i = scrollCount - 1; i >= 0; i--)
        {
            Transform child = scroll.GetChild(i);
            if (child)
            {
                Destroy(child.gameObject);
            }
        }

        // Rewards come from the question at curAnswerNum, which is 0 on a fresh panel.
        PBAnswerProperty property = _listPBAnswerProperty[curAnswerNum];
        string[] property_Rewards = DataManager.Instanta.TrimEnd(property.boxreward, '|');
        List<int> _listGoodsIDs = TidyPropID(property_Rewards);
        GameObject itemPrefab = Global.FindChild(transform, "Logic/Prop");
        GameData.PBItemProperty itemInstance = null;
        GameData.PBGeneralsProperty generalInstance = null;
        for (int i = 0; i < _listGoodsIDs.Count; i++)
        {
            GameObject goodsItem = NGUITools.AddChild(scroll.gameObject, itemPrefab);
            goodsItem.GetComponent<UISceneWidget>().OnMousePress = PropOnPress;
            UISprite spr_Icon = goodsItem.GetComponent<UISprite>();
            UILabel lab_Des = goodsItem.transform.Find("Label_Des").GetComponent<UILabel>();
            // Each id is tried as a general first, then as an item; an id in neither keeps the
            // prefab's own icon and text.
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(_listGoodsIDs[i]))
            {
                generalInstance = GameManager.Instance.LocalPBGeneralsDictionary[_listGoodsIDs[i]];
                lab_Des.text = generalInstance.Description;
                spr_Icon.spriteName = generalInstance.Resources.ToString();
            }
            else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(_listGoodsIDs[i]))
            {
                itemInstance = GameManager.Instance.LocalPBItemDictionary[_listGoodsIDs[i]];
                lab_Des.text = itemInstance.Description;
                spr_Icon.spriteName = itemInstance.Icon;
            }
        }
        // The grid and its drag limits are recalculated after all reward items are added.
        scroll.GetComponent<UIGrid>().Reposition();
        scroll.GetComponent<DragScrollLimit>().ReViewLimit();

        SetAnswer();

        int resultChilds = resultBtns.childCount;
        for (int i = 0; i < resultChilds; i++)
        {
            // Handlers are assigned here after SetAnswer has already enabled the buttons.
            resultBtns.GetChild(i).GetComponent<UISceneWidget>().OnMouseClick = SelectAnswerOnClick;
        }
    }
    /// <summary>
    /// 整理道具的id，将重复获得的道具id整理到不重复
    /// </summary>
    /// <param name="goodsIds"></param>
    /// <returns></returns>
    private List<int> TidyPropID(string[] goodsIds)
    {
        // Each entry is split on ':' and only its first number, the id, is kept in first-seen
        // order; e.g. {"5:2", "7:1", "5:3"} gives [5, 7].
        List<int> propIDList = new List<int>();
        for (int i = 0; i < goodsIds.Length; i++)
        {
            int[] reward = DataManager.Instanta.StrConvertInts(goodsIds[i], ':');
            if (propIDList.Contains(reward[0]))
            {
                continue;
            }
            propIDList.Add(reward[0]);
        }
        return propIDList;
    }
    /// <summary>
    /// 新的题目
    /// </summary>
    private void SetAnswer()
    {
        GameObject realAnswerTip = Global.FindChild(transform, "Logic/Sprite_RightAnswer");
        realAnswerTip.SetActive(false);
        // isInit is false on the first call, so the result handling is skipped and the first
        // question shows directly.
        if (isInit)
        {
            closeToggle = false;//强制开启关闭按钮
            //判断上一题的对错
            if (result)//回答正确给下一题
            {
                if (boxqurstionrsp != null)
                {
                    // Wraps the reply's item id and count in a one-entry list for the reward
                    // popup.
                    List<warprotocol.OneItem> listItem = new List<warprotocol.OneItem>();
                    warprotocol.OneItem oneItem = new warprotocol.OneItem();
                    oneItem.id = boxqurstionrsp.itemid;
                    oneItem.num = boxqurstionrsp.itemnum;
                    listItem.Add(oneItem);

                    // After the last question the panel is destroyed from the popup's callback, so
                    // it stays open until the popup calls back.
                    if (curAnswerNum >= answerNum)
                    {
                        Obtain.ShowItemOrHero(listItem, delegate(string s)
                        {
                            Destroy(this.gameObject);
                        }, System.String.Empty);
                        return;
                    }
                    else
                    {
                        Obtain.ShowItemOrHero(listItem, null, System.String.Empty);
                    }
                }
                // Reached when the reply held no reward; a correct last answer returns here
                // without destroying the panel.
                if (curAnswerNum >= answerNum)
                {
                    return;
                }
            }
            else//回答错误不给下一题，给一个正确答案框框
            {
                // A wrong answer does not end the quiz early; the next question loads unless all
                // have been answered.
                if (curAnswerNum >= answerNum)//题目答完给关闭按钮
                {
                    Destroy(this.gameObject); return;
                }
            }
        }

        // Questions are taken from the end of the list: with answerNum 3, counts 0, 1, 2 pick
        // indices 2, 1, 0.
        curAnswerProperty = _listPBAnswerProperty[answerNum - 1 - curAnswerNum];
        UILabel answerContent = Global.FindChild<UILabel>(transform, "Logic/Label_AnswerContent");
        answerContent.text = curAnswerProperty.subject;

        string[] answerItem = DataManager.Instanta.TrimEnd(curAnswerProperty.answer, '|');
        int resultChilds = resultBtns.childCount;
        for (int i = 0; i < resultChilds; i++)
        {
            Transform device = resultBtns.GetChild(i);
            device.GetComponent<BoxCollider>().enabled = true;
            Global.FindChild(device, "Sprite_Select").SetActive(false);
            Global.FindChild(device, "Sprite_Dark").SetActive(false);
            Global.FindChild(device, "Sprite_Result").SetActive(false);
            UILabel resultContent = Global.FindChild<UILabel>(device, "Label_ResultContent");
            // Options beyond the number of answers keep their earlier text.
            if (answerItem.Length > i)
                resultContent.text = answerItem[i];
        }
        isInit = true;
    }
    /// <summary>
    /// 随机生成题库集合
    /// </summary>
    /// <returns></returns>
    private List<PBAnswerProperty> RandomAnswerIDToList()
    {
        // Only table entries with id 10000 or more are candidates.
        List<PBAnswerProperty> tempList = GameManager.Instance.localAnswer.AnswerList.FindAll(p => p.id >= 10000);
        List<PBAnswerProperty> tempList1 = new List<PBAnswerProperty>();
        // Compares counts only, not which ids were answered.
        if (tempList.Count <= answerInfo.questionrec.Count)
        {
            tempList1.Add(tempList[0]);//这是保证出现在0点已经答过题，说明已经答完了，再次开启提示没有已经开过宝箱
            return tempList1;
        }
        for (int i = 0; i < answerNum; i++)
        {
            int count = tempList.Count;
            if (count == 0)
            {
                return tempList1;
            }
            // A pick already in questionrec repeats the same slot (i--) and stays in tempList; an
            // unanswered pick moves to the result, so it cannot be chosen twice.
            int n = UnityEngine.Random.Range(0, count);
            int reInt = answerInfo.questionrec.FindIndex(p => p.questionid == tempList[n].id);//筛选是否回答过这道题
            if (reInt != -1)
            {
                i--;
                continue;
            }
            tempList1.Add(tempList[n]);
            tempList.RemoveAt(n);
        }
        return tempList1;
    }
    /// <summary>
    /// 玩家选中答案
    /// </summary>
    /// <param name="widget"></param>
    private void SelectAnswerOnClick(UISceneWidget widget)
    {
        // The option index is the button's sibling position, 0 for the first child; AnswerState
        // compares it with the question's correct value.
        curSelectResult = widget.transform.GetSiblingIndex();
        int resultChilds = resultBtns.childCount;
        for (int i = 0; i < resultChilds; i++)
        {
            // Buttons stay disabled until SetAnswer enables them again, so each question sends one
            // answer.
            resultBtns.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }
        SendRequest();
        GameManager.Instance.NetworkManager.SendBoxAnswerResult(curAnswerProperty.id, curSelectResult, this.boxPos);
    }
    /// <summary>
    /// 关闭按钮的点击事件
    /// </summary>
    /// <param name="widget"></param>
    protected override void CloseOnClick(UISceneWidget widget)
    {
        // While closeToggle is set, from a reply until the next SetAnswer, clicks on close are
        // ignored.
        if (closeToggle) return;
        base.CloseOnClick(widget);
    }
    /// <summary>
    /// 题目对错的反馈 && 选项的状态
    /// </summary>
    private void AnswerState()
    {
        // Kept in a field so that SetAnswer, run two seconds later, can tell whether to show a
        // reward.
        result = curAnswerProperty.correct == curSelectResult;
        int resultChilds = resultBtns.childCount;
        for (int i = 0; i < resultChilds; i++)
        {
            Transform device = resultBtns.GetChild(i);
            Global.FindChild(device, "Sprite_Dark").SetActive(curSelectResult != i);
            Global.FindChild(device, "Sprite_Select").SetActive(curSelectResult == i);
            UISprite resultSprite = Global.FindChild<UISprite>(device, "Sprite_Result");
            resultSprite.gameObject.SetActive(i == curSelectResult);
            // Only the chosen option shows a result sprite: "25061" when it is correct, "25060"
            // otherwise.
            resultSprite.spriteName = this.result && i == curSelectResult ? "25061" : "25060";
            resultSprite.MakePixelPerfect();
        }
        GameObject realAnswerTip = Global.FindChild(transform, "Logic/Sprite_RightAnswer");
        realAnswerTip.SetActive(!result);
        if (!result)
        {
            UILabel sprLeb = Global.FindChild<UILabel>(realAnswerTip.transform, "Label_RightAnswer");
            // Turns the 0-based correct index into a letter, e.g. 0 gives A and 2 gives C.
            char content = (char)('A' + curAnswerProperty.correct);
            sprLeb.text = "正確答案:" + content;
        }
        // Invoke finds SetAnswer by its name string, so renaming that method breaks this call.
        Invoke("SetAnswer", 2.0f);
    }
    private void PropOnPress(UISceneWidget widget, bool isDown)
    {
        // Shows the prompt while pressed and hides it on release; the text comes from the pressed
        // item's Label_Des.
        QuickPromptUIScene quickPromptUIScene = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", isDown, true);
        if (isDown)
        {
            quickPromptUIScene.press = true;
            UILabel tempLebel = Global.FindChild<UILabel>(widget.transform, "Label_Des");
            quickPromptUIScene.msg = tempLebel.text;
        }
    }
    void OnDestroy()
    {
        MainCityManarge.Instance.RefreshActiveProblemSolvings();
    }
    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        warprotocol.CS_CMD cmd = package.head.cmd;
        switch (cmd)
        {
            // Records the question and counts it as answered, so SetAnswer either moves on or ends
            // the quiz.
            case warprotocol.CS_CMD.CS_REQ_CMD_BOX_QUESTION_ANSWER_REQ:
                closeToggle = true;
                if (package != null && package.body != null)
                {
                    // When the body is missing, the reply stored for an earlier question stays in
                    // place.
                    boxqurstionrsp = package.body.boxqurstionrsp;
                }
                curAnswerNum++;
                if (answerInfo == null)
                {
                    answerInfo = new warprotocol.SCQuestionSysInfo();
                }
                answerInfo.questionrec.Add(new warprotocol.OneQuestionRecord() { questionid = curAnswerProperty.id, questionanswer = curSelectResult, boxplace = this.boxPos });
                AnswerState();
                break;
        }

    }
    protected override void ErrorCodeHandler(warprotocol.SCPackageHead head)
    {
        warprotocol.CS_CMD cmd = head.cmd;
        switch (cmd)
        {
            // An error goes through the same bookkeeping as a reply, so the question still counts
            // as answered, but boxqurstionrsp is left unchanged.
            case warprotocol.CS_CMD.CS_REQ_CMD_BOX_QUESTION_ANSWER_REQ:
                closeToggle = true;
                curAnswerNum++;
                CloseErrorPrompt();
                if (answerInfo == null)
                {
                    answerInfo = new warprotocol.SCQuestionSysInfo();
                }
                answerInfo.questionrec.Add(new warprotocol.OneQuestionRecord() { questionid = curAnswerProperty.id, questionanswer = curSelectResult, boxplace = this.boxPos });
                AnswerState();
                break;
        }
    }
}
