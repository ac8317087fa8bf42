/*
 * Drives the top-bar buttons of the pass screen and a rotating marker that appears when a star
 * reward can be claimed. Start wires the four buttons, hides the marker and shows the defend-info
 * button only for pass type 1. Each enable starts a coroutine that polls every 0.1 s until
 * PassUIScene has its current copy list, then sets the marker once through RotationTween. Every
 * button handler first cancels the actor playback on PassUIScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;

public class InterfaceUIScene : UIScene
{


    UISceneWidget mButton_StarReward;
    UISceneWidget mButton_DefendInfo;
    UISceneWidget mButton_ReturnCity;
    UISceneWidget mButton_Strategy;

    protected override void AwakeInit()
    {
        isShow = true;
    }

    TweenRotation tweenRotation;
    void Start()
    {
        AdaptScreen();
        mButton_StarReward = GetWidget("Button_StarReward");
        mButton_DefendInfo = GetWidget("Button_DefendInfo");
        mButton_ReturnCity = GetWidget("Button_ReturnCity");
        mButton_Strategy = GetWidget("Button_Strategy");

        mButton_StarReward.OnMouseClick = StarRewardOnClick;
        mButton_DefendInfo.OnMouseClick = DefendInfoOnClick;
        mButton_ReturnCity.OnMouseClick = ReturnCityOnClick;
        mButton_Strategy.OnMouseClick = StrategyOnClick;

        tweenRotation = Global.FindChild<TweenRotation>(transform, "Sprite_Tween");
        tweenRotation.gameObject.SetActive(false);
        ShowDefend();
    }
    public void ShowDefend()
    {
        GameObject obj = Global.FindChild(transform, "Button_DefendInfo");
        obj.SetActive(PassUIScene.passType == 1);
    }

    void OnEnable()
    {
        StartCoroutine(FlushWait());
    }

    /// <summary>
    /// No check runs before the first 0.1 s wait, and the loop ends on the first poll that finds
    /// the list; Unity stops it if the object is disabled.
    /// </summary>
    IEnumerator FlushWait()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (PassUIScene.Instance != null)
            {
                if (PassUIScene.Instance.currentListCopy != null)
                {
                    RotationTween();
                    break;
                }
            }
        }
    }
    bool IsCanStarReward()
    {
        // Sums stars across every copy in the current list and tests the first 15 '|'-separated
        // chapter thresholds: it returns true when one is reached but is above the chapter's
        // recorded dicStarPos. Example: 20 stars, thresholds 10, 20, 30 and recorded 10 gives true
        // at 20. Needs at least 15 thresholds.
        int sum = 0;

        GameData.PBChapterProperty l_Native_Pass = GameManager.Instance.LocalPBChapterProperty[PassUIScene.passType];
        int[] temp = DataManager.Instanta.StrConvertInts(l_Native_Pass.Star, '|');

        foreach (warprotocol.SCLogicCopyInfo itemSub in PassUIScene.Instance.currentListCopy)
        {
            sum += itemSub.star;
        }

        for (int i = 0; i < 15; i++)
        {
            int rapitySum = sum - temp[i];
            if (rapitySum >= 0)
            {
                if (StarRewardUIScene.dicStarPos[PassUIScene.passType] < temp[i])
                {
                    return true;
                }
            }
        }

        return false;
    }
    public void RotationTween()
    {
        if (IsCanStarReward())
        {
            tweenRotation.gameObject.SetActive(true);
        }
        else
        {
            tweenRotation.gameObject.SetActive(false);
        }
    }
    //星级奖励
    void StarRewardOnClick(UISceneWidget widget)
    {
        PassUIScene.Instance.actorPlay.CannelActor();

        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");

        UIManager.Instance.SetVisible("Panel_StarReward", true, false);
    }

    void DefendInfoOnClick(UISceneWidget widget)
    {
        PassUIScene.Instance.actorPlay.CannelActor();

        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");

        var scene = UIManager.Instance.SetVisible("Panel_DefenseInfo", true, false);
    }

    void ReturnCityOnClick(UISceneWidget widget)
    {
        PassUIScene.Instance.actorPlay.CannelActor();

        GameManager.Instance.AudioManager.PlaySoundEffect("Return");

        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
        GameManager.Instance.AudioManager.PlayBackgroundMusic("bgm-zhujiemian");

        // The main city manager is loaded under this panel's UICopy ancestor.
        var passUI = FindParent(transform, "UICopy");
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, passUI);

    }
    void StrategyOnClick(UISceneWidget widget)
    {
        // Strategy only cancels the actor and plays the click sound; no panel opens.
        PassUIScene.Instance.actorPlay.CannelActor();

        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
    }

    private void OnDestroy()
    {
        mButton_StarReward = null;
        mButton_DefendInfo = null;
        mButton_ReturnCity = null;
        mButton_Strategy = null;
        tweenRotation = null;
    }

}
