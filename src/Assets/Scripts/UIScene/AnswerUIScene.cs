/*
 * Runs a timed quiz panel. On wake it reads the question count from the constants table, with 15
 * as the fallback, and draws that many minus the already answered questions at random. It also
 * fills in two reward slots and starts a once-per-second countdown to the activity's end hour.
 * Progress lives in the static answerInfo, which IsOpen also reads. Clicking an option locks the
 * buttons and sends the choice; the response handler records it, adds gold and food, and calls
 * AnswerState, which marks the choice and schedules SetAnswer two seconds later to show the next
 * question or the finished state.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using GameData;
using GameTool;
using System;

public class AnswerUIScene : UIScene {

    /// <summary>
    /// Built once in AwakeInit with one entry per unanswered slot. SetAnswer reads it from the back
    /// at index answerNum - 1 - answered: with 15 questions and 3 answered, the list has 12 entries
    /// and index 11 is used; after the next answer, index 10 is used.
    /// </summary>
    private List<PBAnswerProperty> _listPBAnswerProperty;
    private PBAnswerProperty curAnswerProperty;
    /// <summary>
    /// Static, so recorded answers outlive this panel and are visible to IsOpen. It stays null
    /// until the first answer response creates it, and every reader treats null as zero answers.
    /// </summary>
    public static SCQuestionSysInfo answerInfo;
    private Transform resultBtns;
    private UILabel Label_ActiveSurpTime;
    private UILabel Label_RewardGoldNum;
    private UILabel Label_RewardFoodNum;
    /// <summary>
    /// Sibling index of the clicked option button. It is compared with the question's correct
    /// field, sent to the server, and used as the highlighted button index.
    /// </summary>
    private int curSelectResult;
    private int answerNum;
    private int rewardGoldNum;
    private int rewardFoodNum;
    /// <summary>
    /// Seconds left until the end hour; RepeatingUpdateTime counts it down by one per tick.
    /// </summary>
    private int activeSurpTime;

    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        // An entry with key 96 overrides the default count of 15; IsOpen repeats the same rule.
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(96))
        {
            answerNum = (int)GameManager.Instance.LocalPBConstParaProperty[96].num;
        }
        else
        {
            answerNum = 15;
        }

        // Must run after answerNum is set, because the draw size is answerNum minus the recorded
        // answers.
        _listPBAnswerProperty = RandomAnswerIDToList();
        DateTime nowTime = GameTool.Tool.GetTime(BZListUIScene.nowTime);

        // Entry 6 supplies the open and end hours as whole hours of the day.
        int endTime = GameManager.Instance.localPBZhoulihdProperty[6].edtimea;
        int openTime = GameManager.Instance.localPBZhoulihdProperty[6].optimea;

        UILabel Label_ActivityTime = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_ActivityTimeDes");
        Label_ActivityTime.text = "週一至週五" + openTime + "點至" + endTime + "點\n開啟,界面內回答" + answerNum + "題";

        //活動結束時間
        DateTime zeroTime;
        // DateTime accepts hours 0 to 23 only, so an end hour of 24 becomes midnight of the next
        // day. For example, at 22:30 this gives 5400 seconds remaining.
        if (endTime == 24)
        {
			zeroTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 0, 0, 0);
			zeroTime = zeroTime.AddDays(1);           
        }
        else
        {
            zeroTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, endTime, 0, 0);            
        }
		// If the end hour has already passed, the value is zero or negative, and the first timer
		// tick switches the panel to the ended state.
		activeSurpTime = (int)zeroTime.Subtract(nowTime).TotalSeconds;

        Label_RewardGoldNum = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_RewardGoldNum");
        Label_RewardFoodNum = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_RewardFoodNum");
        resultBtns = Global.FindChild<Transform>(gameObject.transform, "Logic/SelectResultBtns");
        Label_ActiveSurpTime = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_ActiveSurpTime");
        int childs = resultBtns.childCount;
        // A delay of 0 fills the countdown label at once instead of after the first second.
        InvokeRepeating("RepeatingUpdateTime", 0, 1);

        //初始化獎勵
        Transform rewardProps = Global.FindChild<Transform>(gameObject.transform, "Logic/RewardProps");
        // The first two children of RewardProps are the item widgets, and children 2 and 3 are
        // their matching condition labels, reached through GetChild(rpChilds + i).
        int rpChilds = 2;
        for (int i = 0; i < rpChilds; i++)
        {
            //初始化道具
            Transform prop = rewardProps.GetChild(i);
            // If there are fewer reward rows than slots, the first uncovered slot is hidden and
            // the loop stops.
            if (GameManager.Instance.localAnswerRd.AnswerRdList.Count <= i)
            {
                prop.gameObject.SetActive(false);
                break;
            }
            PBAnswerRdProperty answerRewardProperty = GameManager.Instance.localAnswerRd.AnswerRdList[i];
            UILabel Label_ReceiveCondition = rewardProps.GetChild(rpChilds + i).GetComponent<UILabel>();

            prop.GetComponent<UISceneWidget>().OnMousePress = PropOnPress;
            UISprite icon = prop.GetComponent<UISprite>();
            UILabel Label_Des = prop.Find("Label_Des").GetComponent<UILabel>();
            UILabel Label_Name = prop.Find("Label_Name").GetComponent<UILabel>();

            Label_ReceiveCondition.text = "答對" + answerRewardProperty.CorrectN + "題獲得";

            // Only the first reward entry is displayed. Its first number is looked up in the
            // generals table first, then in the items table; if neither has it, the labels keep
            // their prefab text.
            string[] rewardStr = DataManager.Instanta.TrimEnd(answerRewardProperty.reward, '|');
            if (rewardStr.Length == 0)
            {
                continue;
            }
            int[] rewardSection = DataManager.Instanta.StrConvertInts(rewardStr[0], ':');
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(rewardSection[0]))
            {
                PBGeneralsProperty generalsProperty = GameManager.Instance.LocalPBGeneralsDictionary[rewardSection[0]];
                Label_Name.text = generalsProperty.Name;
                Label_Des.text = generalsProperty.Description;
                icon.spriteName = generalsProperty.Resources.ToString();
            }
            else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(rewardSection[0]))
            {
                PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[rewardSection[0]];
                Label_Name.text = itemProperty.Name;
                Label_Des.text = itemProperty.Description;
                icon.spriteName = itemProperty.Icon;
            }
        }

        // Both calls depend on the transforms and labels found above, so they must come after
        // those lookups.
        SetAnswer();
        FlushReward();
        //綁定相關事件
        for (int i = 0; i < childs; i++)
        {
            resultBtns.GetChild(i).GetComponent<UISceneWidget>().OnMouseClick = SelectAnswerOnClick;
        }
    }

    void Start()
    {
        AdaptScreen();
    }

    /// <summary>
    /// The value is shown before it is decremented, so 0 is displayed on the same tick that stops
    /// the timer and hides the question, answer marker and buttons.
    /// </summary>
    void RepeatingUpdateTime()
    {
        Label_ActiveSurpTime.text = Global.GetCommonTime(activeSurpTime);
        if (activeSurpTime > 0)
        {
            activeSurpTime--;
        }
        else
        {
            CancelInvoke("RepeatingUpdateTime");
            resultBtns.gameObject.SetActive(false);
            Global.FindChild(gameObject.transform, "Logic/Sprite_RightAnswer").SetActive(false);
            Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerContent").gameObject.SetActive(false);
            UILabel Label_End = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerEnd");
            Label_End.gameObject.SetActive(true);
            Label_End.text = "活動已結束";
        }
    }

    /// <summary>
    /// True only when the weekly table reports entry 6 open and fewer answers are recorded than the
    /// configured count; with no answerInfo, the recorded count is 0.
    /// </summary>
    public static bool IsOpen()
    {
        int answerNum = 15;
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(96))
        {
            answerNum = (int)GameManager.Instance.LocalPBConstParaProperty[96].num;
        }
        return WeekTableUIScene.WeekTableOpenJudge(6) && answerNum > (answerInfo != null ? answerInfo.questionrec.Count : 0);
    }

    /// <summary>
    /// Recounts correct answers from every record by looking up its question id. A record whose id
    /// is absent from the table still counts in the denominator but never in the numerator. The
    /// index label shows answered + 1, the question now on screen.
    /// </summary>
    private void SetAnswer()
    {
        UILabel Label_Exact = Global.FindChild<UILabel>(gameObject.transform,"Logic/Label_Exact");
        UILabel Label_AnswerIndex = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerIndex");
        if(answerInfo != null)
        {
            Label_AnswerIndex.text = "第" + (answerInfo.questionrec.Count + 1) + "/" + answerNum + "題";
            int exactNum = 0;
            for (int i = 0; i < answerInfo.questionrec.Count; i++)
            {
                OneQuestionRecord question = answerInfo.questionrec[i];
                if (GameManager.Instance.localPBAnswerProperty.ContainsKey(question.questionid))
                {
                    PBAnswerProperty answerProperty = GameManager.Instance.localPBAnswerProperty[question.questionid];
                    if (answerProperty.correct == question.questionanswer)
                    {
                        exactNum++;
                    }
                }

            }
            Label_Exact.text = exactNum + "/" + answerInfo.questionrec.Count;
        }
        else
        {
            Label_Exact.text = "0/0";
            Label_AnswerIndex.text = "第0/" + answerNum + "題";
        }
        
        GameObject Sprite_RightAnswer = Global.FindChild(gameObject.transform, "Logic/Sprite_RightAnswer");
        Sprite_RightAnswer.SetActive(false);
        UILabel Label_End = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerEnd");
        // Once the configured count is reached, the buttons and question text are hidden and the
        // index label drops the +1, so it reads 15/15, not 16/15.
        if (answerInfo != null && answerInfo.questionrec.Count >= answerNum)
        {
            resultBtns.gameObject.SetActive(false);
            Label_End.gameObject.SetActive(true);
            Label_End.text = "活動已完成,獎勵已發到郵箱";
            Label_AnswerIndex.text = "第" + answerInfo.questionrec.Count + "/" + answerNum + "題";
            Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerContent").gameObject.SetActive(false);
        }
        else
        {
            Label_End.gameObject.SetActive(false);
            curAnswerProperty = _listPBAnswerProperty[answerNum - 1 - (answerInfo != null ? answerInfo.questionrec.Count : 0)];
            UILabel Label_AnswerContent = Global.FindChild<UILabel>(gameObject.transform, "Logic/Label_AnswerContent");
            Label_AnswerContent.text = curAnswerProperty.subject;
            string[] resultStrs = DataManager.Instanta.TrimEnd(curAnswerProperty.answer, '|');
            // Colliders are re-enabled here because SelectAnswerOnClick disabled them. Buttons
            // beyond the number of option strings keep their previous text.
            int childs = resultBtns.childCount;
            for (int i = 0; i < childs; i++)
            {
                Transform resultBtn = resultBtns.GetChild(i);
                resultBtn.GetComponent<BoxCollider>().enabled = true;
                Global.FindChild(resultBtn, "Sprite_Select").SetActive(false);
                Global.FindChild(resultBtn, "Sprite_Dark").SetActive(false);
                Global.FindChild(resultBtn, "Sprite_Result").SetActive(false);
                UILabel Label_Result = Global.FindChild<UILabel>(resultBtn, "Label_ResultContent");
                if (resultStrs.Length > i)
                {
                    Label_Result.text = resultStrs[i];
                }
            }
        }        
    }

    /// <summary>
    /// Draws from questions with id below 10000 without replacement, until the list has one entry
    /// per unanswered slot. When a drawn question is already in the records, the step is retried
    /// and that question stays in the pool, so it can be drawn again.
    /// </summary>
    private List<PBAnswerProperty> RandomAnswerIDToList()
    {
        List<PBAnswerProperty> tempList = GameManager.Instance.localAnswer.AnswerList.FindAll(p => p.id < 10000);
        List<PBAnswerProperty> list = new List<PBAnswerProperty>();
        int childs = answerNum - (answerInfo != null ? answerInfo.questionrec.Count : 0);
        for (int i = 0; i < childs; i++)
        {
            int tempCount = tempList.Count;
            int randomIndex = UnityEngine.Random.Range(0, tempCount);
            int index = answerInfo != null ? answerInfo.questionrec.FindIndex(p => p.questionid == tempList[randomIndex].id) : -1;
            if (index != -1)
            {
                i--;
                continue;
            }
            list.Add(tempList[randomIndex]);
            tempList.RemoveAt(randomIndex);
        }
        return list;
    }

    /// <summary>
    /// Rebuilds both totals from zero over all records, adding creward for a correct answer and
    /// ereward otherwise. The response handler adds only the newest record, so the two stay
    /// consistent.
    /// </summary>
    private void FlushReward()
    {
        rewardGoldNum = 0;
        rewardFoodNum = 0;
        if(answerInfo!=null)
        {
            for (int i = 0; i < answerInfo.questionrec.Count; i++)
            {
                OneQuestionRecord question = answerInfo.questionrec[i];
                if (GameManager.Instance.localPBAnswerProperty.ContainsKey(question.questionid))
                {
                    PBAnswerProperty answerProperty = GameManager.Instance.localPBAnswerProperty[question.questionid];
                    if (answerProperty.correct == question.questionanswer)
                    {
                        string[] rewardStrs = DataManager.Instanta.TrimEnd(answerProperty.creward, '|');
                        AddResReward(rewardStrs);
                    }
                    else
                    {
                        string[] rewardStrs = DataManager.Instanta.TrimEnd(answerProperty.ereward, '|');
                        AddResReward(rewardStrs);
                    }
                }
            }
        }        

        Label_RewardGoldNum.text = rewardGoldNum.ToString();
        Label_RewardFoodNum.text = rewardFoodNum.ToString();
    }

    /// <summary>
    /// Each entry is "type:amount". Type 1 adds to gold, type 6 adds to food, and other types are
    /// ignored; for example, "1:100", "6:50" and "3:2" add 100 gold and 50 food.
    /// </summary>
    private void AddResReward(string[] rewardStrs)
    {
        for (int i = 0; i < rewardStrs.Length; i++)
        {
            int[] res = DataManager.Instanta.StrConvertInts(rewardStrs[i], ':');
            if (res[0] == 1)
            {
                rewardGoldNum += res[1];
            }
            else if (res[0] == 6)
            {
                rewardFoodNum += res[1];
            }
        }
    }

    #region 按鈕事件
    /// <summary>
    /// All option colliders are disabled before sending, so no further choice can be clicked until
    /// SetAnswer re-enables them for the next question.
    /// </summary>
    private void SelectAnswerOnClick(UISceneWidget widget)
    {
        curSelectResult = widget.transform.GetSiblingIndex();
        int childs = resultBtns.childCount;
        for (int i = 0; i < childs; i++)
        {
            resultBtns.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }
        SendRequest();
        GameManager.Instance.NetworkManager.SendAnswerResult(curAnswerProperty.id, curSelectResult);
    }

    /// <summary>
    /// Darkens every unselected button and highlights the selected one. The result sprite appears
    /// only on the selected button, with one sprite name when the answer is right and another
    /// otherwise.
    /// </summary>
    private void AnswerState()
    {
        bool right = curAnswerProperty.correct == curSelectResult;

        int childs = resultBtns.childCount;
        for (int i = 0; i < childs; i++)
        {
            Transform result = resultBtns.GetChild(i);
            Global.FindChild(result, "Sprite_Dark").SetActive(curSelectResult != i);
            Global.FindChild(result, "Sprite_Select").SetActive(curSelectResult == i);
            UISprite sp_result = Global.FindChild<UISprite>(result, "Sprite_Result");
            sp_result.gameObject.SetActive(i == curSelectResult);            
            sp_result.spriteName = right && i==curSelectResult ? "25061" : "25060";            
            sp_result.MakePixelPerfect();            
        }

        GameObject Sprite_RightAnswer = Global.FindChild(gameObject.transform, "Logic/Sprite_RightAnswer");
        Sprite_RightAnswer.SetActive(!right);
        if (!right)
        {
            UILabel Label_RightAnswer = Global.FindChild<UILabel>(Sprite_RightAnswer.transform, "Label_RightAnswer");
            // The correct index becomes a letter: 0 gives A and 2 gives C.
            Label_RightAnswer.text = "正確答案:" + (char)('A' + curAnswerProperty.correct);
        }
        // Invoked by name after 2 seconds so the marked result stays visible before SetAnswer
        // shows the next question or the finished message.
        Invoke("SetAnswer", 2);
    }

    /// <summary>
    /// Shows the quick prompt with this widget's description while it is held, and hides it on
    /// release, because isDown is passed as the visibility flag.
    /// </summary>
    private void PropOnPress(UISceneWidget widget, bool isDown)
    {
        QuickPromptUIScene quickPromptUIScene = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", isDown, true);
        if (isDown)
        {
            quickPromptUIScene.press = true;
            UILabel Label_Des = Global.FindChild<UILabel>(widget.transform, "Label_Des");
            quickPromptUIScene.msg = Label_Des.text;
        }
    }

    #endregion

    /// <summary>
    /// Reacts only to the answer command and reads nothing from the package but its command. It
    /// updates rewards and the record locally from curAnswerProperty and curSelectResult, which
    /// SelectAnswerOnClick set before sending.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        CS_CMD cMD = package.head.cmd;
        switch (cMD)
        {
            case CS_CMD.CS_REQ_CMD_QUESTION_ANSWER_REQ:
                if (answerInfo == null)
                {
                    answerInfo = new warprotocol.SCQuestionSysInfo();
                }
                if (GameManager.Instance.localPBAnswerProperty.ContainsKey(curAnswerProperty.id))
                {
                    PBAnswerProperty answerProperty = GameManager.Instance.localPBAnswerProperty[curAnswerProperty.id];
                    if (answerProperty.correct == curSelectResult)
                    {
                        string[] rewardStrs = DataManager.Instanta.TrimEnd(answerProperty.creward, '|');
                        AddResReward(rewardStrs);
                    }
                    else
                    {
                        string[] rewardStrs = DataManager.Instanta.TrimEnd(answerProperty.ereward, '|');
                        AddResReward(rewardStrs);
                    }
                }        
                Label_RewardFoodNum.text = rewardFoodNum.ToString();
                Label_RewardGoldNum.text = rewardGoldNum.ToString();

                OneQuestionRecord oneQuestionRecord = new OneQuestionRecord();
                oneQuestionRecord.questionid = curAnswerProperty.id;
                oneQuestionRecord.questionanswer = curSelectResult;
                // After this append, SetAnswer sees one more record and takes the next question
                // one slot earlier in the list.
                answerInfo.questionrec.Add(oneQuestionRecord);
                AnswerState();

                break;
        }
    }
}
