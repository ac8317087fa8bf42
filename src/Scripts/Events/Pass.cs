/*
 * Displays one stage node on the pass map and routes clicks on it to a diamond collect, a prompt,
 * a story, the attack/defend button group or the battle panel. Awake finds the node's child
 * widgets by name, hides the stars, hero icon, number label and the Buttons group, and wires the
 * four button handlers. A click on the city icon passes several gates in order before it either
 * attacks at once or toggles the Buttons group. Only one node's group is tracked as open, through
 * PassUIScene.Instance.currentSelectPass. The static runactorFlag, shared by every node, blocks
 * city clicks from AttackOnClick until OpenBattleInfo runs.
 */
using UnityEngine;

public class Pass : MonoBehaviour
{
    public PassData copyData;
    public UILabel label_Name;
    public UIButton button_CityIcon;
    public UIButton button_Diamond;
    public UISprite heroIcon;
    public UISprite heroQuality;
    public UISprite sprite_cityIcon;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject battle;
    public GameObject sprite_CanDefend;
    public GameObject Sprite_LvLimit;
    public UISlider slider_DefendBar;
    public UILabel label_DefendTime;
    public TweenColor buttonsColor;
    public TweenPosition buttonsPosition;
    public TweenColor tc;
    public TweenPosition tp;
    public UIButton button_Attack;
    public UIButton button_Defend;
    public GameObject labelDefend;
    public GameObject labelDefend_H;
    public UILabel Label_Num;
    public bool isOpen;




    void Awake()
    {
        label_Name = Global.FindChild<UILabel>(transform, "Label_Name");
        button_CityIcon = Global.FindChild<UIButton>(transform, "Button_CityIcon");
        // The city sprite sits on the button's own GameObject.
        sprite_cityIcon = button_CityIcon.GetComponent<UISprite>();
        button_Diamond = Global.FindChild<UIButton>(transform, "Button_Diamond");
        heroIcon = Global.FindChild<UISprite>(transform, "Sprite_HeadIcon");
        sprite_CanDefend = Global.FindChild(transform, "Sprite_CanDefend");
        labelDefend = Global.FindChild(transform, "Label_Defend");
        slider_DefendBar = Global.FindChild<UISlider>(transform, "DefendseBar");
        // The time label is searched under the slider, so the slider lookup must come first.
        label_DefendTime = Global.FindChild<UILabel>(slider_DefendBar.transform, "Label");
        Sprite_LvLimit = Global.FindChild(transform, "Sprite_LvLimit");
        // With no tween target, the button does not tint the city sprite on hover or press.
        button_CityIcon.tweenTarget = null;
        labelDefend_H = Global.FindChild(transform, "Label_Defend_H");
        labelDefend_H.SetActive(false);
        Label_Num = Global.FindChild<UILabel>(transform, "Label_Num");
        tc = Label_Num.gameObject.GetComponent<TweenColor>();
        tp = Label_Num.gameObject.GetComponent<TweenPosition>();
        Label_Num.gameObject.SetActive(false);
        heroQuality = Global.FindChild<UISprite>(transform, "Sprite_Quality");
        star1 = Global.FindChild(transform, "Star1");
        star2 = Global.FindChild(transform, "Star2");
        star3 = Global.FindChild(transform, "Star3");
        battle = Global.FindChild(transform, "Battle");
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        heroIcon.gameObject.SetActive(false);

        // The Buttons object carries both tweens; hiding it here keeps the group invisible until
        // the first open in ButtonToggle.
        buttonsColor = Global.FindChild<TweenColor>(transform, "Buttons");
        buttonsPosition = Global.FindChild<TweenPosition>(transform, "Buttons");
        buttonsPosition.gameObject.SetActive(false);
        button_Attack = Global.FindChild<UIButton>(transform, "Button_Attack");
        button_Defend = Global.FindChild<UIButton>(transform, "Button_Defend");

        button_Attack.onClick.Add(new EventDelegate(AttackOnClick));
        button_Defend.onClick.Add(new EventDelegate(DefendOnClick));
        button_Diamond.onClick.Add(new EventDelegate(DiamondOnClick));
        button_CityIcon.onClick.Add(new EventDelegate(ButtonToggle));

    }
    /// <summary>
    /// Static, so one node's walk animation blocks city clicks on every node until OpenBattleInfo
    /// clears it.
    /// </summary>
    public static bool runactorFlag = false;
    void ButtonToggle()
    {
        if (Pass.runactorFlag)
        {
            return;
        }

        // A visible diamond button takes priority: the city click collects the diamond instead of
        // selecting the stage.
        if (button_Diamond.gameObject.activeSelf)
        {
            DiamondOnClick();
            return;
        }

        if (isOpen==false)
        {
            // Looks up the stage whose id equals copyOpen, to name it in the locked-stage prompt.
            string name = DataManager.Instanta.AnyListCopyData.Find(p => p.id == copyData.copyOpen).name;
            string msg = "需通關" + name+ "關卡才可開啟";
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt").msg = msg;
            return;
        }
        
        // The sprite's visibility is the gate; copyData.lvLimit only supplies the number in the
        // prompt.
        if (Sprite_LvLimit.activeSelf)//等级限制
        {
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt").msg = "玩家等級需要" + copyData.lvLimit;
            return;
        }

       
       GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");

        // passId is set before either branch so the story, battle and defense panels read this
        // stage.
        PassUIScene.passId = copyData.id;
        // For any passType other than 1 there is no button group: the stage attacks directly
        // unless a story plays instead.
        if (PassUIScene.passType != 1)
        {
            if (!StoryPlayUIScene.PlayStory(2))
            {
                AttackOnClick();
            }
            return;
        }


        if (!StoryPlayUIScene.PlayStory(2))
        {
            Pass p = PassUIScene.Instance.currentSelectPass;

            // The group object is only activated here, so after its first open it stays active and
            // later clicks take the else branch, which works by tween direction alone.
            if (!buttonsColor.gameObject.active)
            {
                // Any previously selected node is closed before this one opens.
                if (p != null)
                {
                    p.buttonsPosition.PlayReverse();
                    p.buttonsColor.PlayReverse();
                }
                buttonsColor.gameObject.SetActive(true);
                buttonsPosition.PlayForward();
                buttonsColor.PlayForward();

                PassUIScene.Instance.currentSelectPass = this;
            }
            else
            {
                //that button is still active
                if (p != null)
                {
                    // A second click on the open node closes it and clears the selection; for
                    // example, clicking A then A leaves currentSelectPass null.
                    if (p == this)
                    {
                        p.buttonsPosition.PlayReverse();
                        p.buttonsColor.PlayReverse();
                    PassUIScene.Instance.currentSelectPass = null;
                    }
                    else
                    {
                        // Switching nodes, e.g. A open then B clicked, reverses A's tweens, plays
                        // B's forward and makes B the selection.
                        p.buttonsPosition.PlayReverse();
                        p.buttonsColor.PlayReverse();
                        PassUIScene.Instance.currentSelectPass = this;
                        buttonsColor.PlayForward();
                        buttonsPosition.PlayForward();
                    }


                }
                else
                {
                    // No node is selected but this group object is still active from an earlier
                    // open, so it is simply reopened.
                    PassUIScene.Instance.currentSelectPass = this;
                    buttonsColor.PlayForward();
                    buttonsPosition.PlayForward();
                }
            }
        }
    }

    public void DeltaShowHeroIcon()
    {
        heroIcon.gameObject.SetActive(true);
    }

    public void HideStar()
    {
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
    }

    void DiamondOnClick()
    {
        // Adds the node's local position to the button's; for example a node at (100, 50, 0) and a
        // button at (20, 30, 0) give (120, 80, 0) for the particle.
        Vector3 pos = button_Diamond.transform.localPosition + transform.localPosition;
        PassUIScene.Instance.particle.transform.localPosition = pos;
        PassUIScene.PassDiamondCollect.Instance.putCollect(copyData.id);
    }

    void OnDisable()
    {
        // The selection is cleared whichever node is disabled, and this node's tweens are
        // reversed.
        PassUIScene.Instance.currentSelectPass = null;

        buttonsColor.PlayReverse();
        buttonsPosition.PlayReverse();
    }

    void AttackOnClick()
    {
        // Set before the walk starts so city clicks are ignored until OpenBattleInfo runs.
        runactorFlag = true;
        WealthInfoUIScene.instanta.InActiveClick();
  
        
        // The walk animation runs only for a new pass outside new-guider mode; it calls
        // OpenBattleInfo when done, while the other path calls it at once.
        bool flag=PassUIScene.Instance.actorPlay.IsNewPass(copyData);
        if (flag&&!GameManager.Instance.UserInfo.isNewGuider)
        {
            PassUIScene.Instance.actorPlay.RunActor(transform.localPosition,OpenBattleInfo);
        }else
        {
            OpenBattleInfo();
        }
    }


    void OpenBattleInfo()
    {
        // Undoes AttackOnClick's locks and returns the actor at this node's position to idle
        // before opening the battle panel.
        runactorFlag = false;
        WealthInfoUIScene.instanta.ActiveClick();
        PassUIScene.Instance.actorPlay.SetActorState(transform.localPosition, "idle");
        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
        UIManager.Instance.SetVisible("Panel_Battle");

    }

    void DefendOnClick()
    {
        // Without stage data there is no id to hand to the defense panel.
        if (copyData == null) { return; }
        PassUIScene.passId = copyData.id;

        UIManager.Instance.SetVisible("Panel_Defense");

        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
    }

    void OnDestroy()
    {
        // Drops every widget reference set in Awake.
        label_Name = null;
        button_CityIcon = null;
        button_Diamond = null;
        heroIcon = null;
        heroQuality = null;
        sprite_cityIcon = null;
        star1 = null;
        star2 = null;
        star3 = null;
        battle = null;
        sprite_CanDefend = null;
        Sprite_LvLimit = null;
        slider_DefendBar = null;
        label_DefendTime = null;
        buttonsColor = null;
        buttonsPosition = null;
        tc = null;
        tp = null;
        button_Attack = null;
        button_Defend = null;
        labelDefend = null;
        labelDefend_H = null;
        Label_Num = null;
    }
}
