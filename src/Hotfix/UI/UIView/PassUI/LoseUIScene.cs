/*
 * Runs the defeat panel: it plays the fail track once, and its buttons return, replay the current
 * pass, or leave for a hero or BZList screen. Enabling turns off looping for the fail music, and
 * disabling restores the pass scene's music state whichever button closed the panel. The hero and
 * BZList buttons call BattleOverPort.handler first when it is set. The hero buttons then load hero
 * info for the first player actor's hero from the battle data.
 */
using UnityEngine;
using warprotocol;
using System;

public class LoseUIScene : UIScene
{

    UISceneWidget mButton_Return;
    UISceneWidget mButton_ReStart;
    UISceneWidget mButton_AdvanceBZ;
    UISceneWidget mButton_UpgradeSkill;
    UISceneWidget mButton_UpgradeGeneral;
    UISceneWidget mButton_GeneralUpStar;

    /// <summary>
    /// Optional hook that RestartOnClick runs just before laying out the battle again.
    /// </summary>
    public System.Action action;

    void Start()
    {
        AdaptScreen();
        mButton_Return = GetWidget("Button_Return");
        mButton_ReStart = GetWidget("Button_ReStart");
        mButton_AdvanceBZ = GetWidget("Button_AdvanceBZ");
        mButton_UpgradeSkill = GetWidget("Button_UpgradeSkill");
        mButton_GeneralUpStar = GetWidget("Button_GeneralUpStar");
        mButton_UpgradeGeneral = GetWidget("Button_UpgradeGeneral");

        mButton_Return.OnMouseClick += CloseOnClick;
        mButton_ReStart.OnMouseClick += RestartOnClick;
        mButton_AdvanceBZ.OnMouseClick += AdvanceBZOnClick;
        mButton_UpgradeSkill.OnMouseClick += UpgradeSkillOnClick;
        mButton_GeneralUpStar.OnMouseClick += GeneralUpStarOnClick;
        mButton_UpgradeGeneral.OnMouseClick += UpgradeGeneralOnClick;
    }
    void OnEnable()
    {
        print("OnEnable");

        // The object returned by PlayBackgroundMusic is searched for its AudioSource so looping
        // can be turned off for this track.
        AudioSource source = GameManager.Instance.AudioManager.PlayBackgroundMusic("Copy_Battle_fail").GetComponentInChildren<AudioSource>();

        source.loop = false;
    }
    void OnDisable()
    {
        // Marks the pass scene to play, stops the fail music and sets currntPlayAudio to -1 before
        // asking an open Panel_Pass, if any, to play its audio again.
        PassUIScene.isPlay = true;
        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
        PassUIScene.currntPlayAudio = -1;
        PassUIScene passUIScene = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");
        if (passUIScene != null)
            passUIScene.AudioPlay();
    }

    void RestartOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        PassData passData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.passId);
        PassUIScene passUIScene = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");
        GameObject uiCopy = null;
        if (passUIScene != null)
            uiCopy = FindParent(passUIScene.transform, "UICopy");
        // Reuses the pass scene's UICopy ancestor when there is one, moving this panel under it;
        // otherwise a new UICopy is loaded under this panel. Either way it becomes the parent of
        // the new battle layout.
        if (uiCopy != null)
        {
            this.transform.parent = uiCopy.transform;
        }
        else
        {
            uiCopy = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, gameObject);
        }


        if (action != null)
        {
            action();
        }
        BattleUIScene.BattleLayout(passData, uiCopy);
    }
    void AdvanceBZOnClick(UISceneWidget widget)
    {
        // Tears down the UICopy object under the UI root camera and then this panel, before
        // opening BZList with UICopy as its return target.
        Transform tran = UIRoot.list[0].transform.Find("Camera/UICopy");
        if (tran != null) Destroy(tran.gameObject);


        if (BattleOverPort.handler != null)
        {
            BattleOverPort.handler();
        }
        Destroy(gameObject);
        UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.UICopy, null, null, new GameObject[] { });
    }
    void UpgradeSkillOnClick(UISceneWidget widget)
    {
        if (BattleOverPort.handler != null)
        {
            BattleOverPort.handler();
        }
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        // The hero id comes from the first player actor, and the hero info screen then switches to
        // its right skill panel.
        int type = BattleSystemControl.Instance.LoadBattleSystemData().PlayerActorProperty[0].HeroProperty.ID;
        GameObject ui = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, gameObject);
        HeroInfoManarge scene = ui.GetComponent<HeroInfoManarge>();
        scene.SetHeroInfo(type);
        scene.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
    }
    void UpgradeGeneralOnClick(UISceneWidget widget)
    {
        if (BattleOverPort.handler != null)
        {
            BattleOverPort.handler();
        }
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, gameObject);
        // Unlike the skill button, this leaves hero info on its default panel.
        int type = BattleSystemControl.Instance.LoadBattleSystemData().PlayerActorProperty[0].HeroProperty.ID;
        HeroInfoManarge scene = go.GetComponent<HeroInfoManarge>();
        scene.SetHeroInfo(type);
    }
    void GeneralUpStarOnClick(UISceneWidget widget)
    {
        // Same steps as UpgradeGeneralOnClick, leaving hero info on its default panel.
        if (BattleOverPort.handler != null)
        {
            BattleOverPort.handler();
        }
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, gameObject);
        int type = BattleSystemControl.Instance.LoadBattleSystemData().PlayerActorProperty[0].HeroProperty.ID;
        HeroInfoManarge scene = go.GetComponent<HeroInfoManarge>();
        scene.SetHeroInfo(type);
    }
}
