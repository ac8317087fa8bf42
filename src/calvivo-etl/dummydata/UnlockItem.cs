/*
 * A row component for one opened system on the level-up panel. Clicking its Btn_Into child opens
 * the screen that matches the row's id, then tears down the battle and result views.
 * PlayerUpgrade.SetItem sets the id, and JumpFunctionOnClick switches on it; some cases open their
 * screen directly, others through a coroutine that first waits one frame. DestoryUI then destroys
 * battle objects and stops the background music, and a frame later it hides the level-up panel
 * unless OpenArmy has cleared isDestroy. ClickButton runs the same path for the new-player guide.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 插绘解锁跳转（玩家升级只是界面，解锁数据表可用）
/// </summary>
public class UnlockItem : MonoBehaviour
{
    /// <summary>
    /// Compared against OpenSystemEnum values; an id with no matching case opens nothing but still
    /// triggers the teardown.
    /// </summary>
    public int id;        //对应PBLeadProperty
    /// <summary>
    /// Only OpenArmy clears this; while it is false, NextFrameDestroySelf leaves
    /// Panel_PlayerUpgrade visible.
    /// </summary>
    private bool isDestroy = true;

    void Awake()
    {
        // The handler is bound once, in Awake, to the Btn_Into child's UIButton.
        Global.FindChild<UIButton>(transform, "Btn_Into").onClick.Add(new EventDelegate(JumpFunctionOnClick));
    }

    /// <summary>
    /// 跳转功能
    /// </summary>
    private void JumpFunctionOnClick()
    {
        switch (id)
        {
            //插绘解锁
            case (int)OpenSystemEnum.OpenHeroModel:   //英雄
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager, null);
                break;

            case (int)OpenSystemEnum.OpenSoldierModel:  //兵牌
                // Coroutine cases have only started here; their screens open on the next frame,
                // after the objects destroyed in DestoryUI are gone.
                StartCoroutine(OpenSoldier());
                break;

            case (int)OpenSystemEnum.OpenDefenseModel:   //城防 
                StartCoroutine(OpenCityDefense());
                break;

            case (int)OpenSystemEnum.OpenBackpackModel:   //装备
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BackpackManager, null);
                break;
            case (int)OpenSystemEnum.OpenGoldStoreModel:    //黄金补给
                StartCoroutine(OpneGoldStore());
                break;

            case (int)OpenSystemEnum.OpenPlunder:     //掠夺
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.PlunderManager, null);
                break;

            case (int)OpenSystemEnum.OpenTeamCopyModel: //副本
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, null);
                break;

            case (int)OpenSystemEnum.OpenFriend: //Alliance  
                StartCoroutine(OpenFriend());
                break;

            case (int)OpenSystemEnum.OpneArmy: //Visual Force   
                StartCoroutine(OpenArmy());
                break;

            case (int)OpenSystemEnum.OpenArenaModel: //竞技场 
                PVPSystem.UIPVPHelp.Instance.LoadArenaScreenPanel();
                break;

            case (int)OpenSystemEnum.OpenTherionSkillManager: //聖獸  
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.TherionSkillManager, null);
                break;

            case (int)OpenSystemEnum.OpenWanmingtao: //漫步 
                UIManager.Instance.SetVisible("Panel_TravelOuter", true).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                break;

            case (int)OpenSystemEnum.OpenWorldBossModel: //世界Boss
                // Outside the open time a prompt is shown, and the early return skips DestoryUI,
                // so the battle views and this panel stay.
                if (ChallengeUIScene.IsWorldOpeningTime())
                {
                    UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.WorldBossManager, null);
                }
                else
                {
                    ExtraHelper.PromptBox("不在開放時間內");
                    return;
                }
                break;

            case (int)OpenSystemEnum.OpenDayBossModel: //日常Boss     
                // Loads the main city, turns on the network loading state and sends the stronghold
                // reward request.
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
                UIManager.Instance.LoadNetwork(true);
                GameManager.Instance.NetworkManager.SendStrongholdRewardReq();
                break;

            case (int)OpenSystemEnum.OpenPlayerFirst: //玩家陣容
                UIManager.Instance.SetVisible("Panel_Formation", true).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                break;

            case (int)OpenSystemEnum.Return: //返城開放 
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.TurnBackManager, null);
                break;

            default:
                break;
        }
        DestoryUI();
    }

    /// <summary>
    /// 兵牌开启
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenSoldier()
    {
        yield return null;
        UIManager.Instance.SetVisible("Panel_BZList", true);
    }

    /// <summary>
    /// 黄金补给开启
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpneGoldStore()
    {
        yield return null;
        // The main city is loaded first, and the gold store panel is shown over it.
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        UIManager.Instance.SetVisible("Panel_GoldStore", true);
    }

    /// <summary>
    /// 城防开启
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenCityDefense()
    {
        yield return null;
        UIManager.Instance.SetVisible("Panel_CityDefendMain", true).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
    }

    /// <summary>
    /// Alliance 开启
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenFriend()
    {
        yield return null;
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        UIManager.Instance.SetVisible("Panel_Friend", true);
    }

    /// <summary>
    /// VisualLorcd 开启
    /// </summary>
    private IEnumerator OpenArmy()
    {
        yield return null;
        //VisualForceUIScene文件中有主城摧毁
        isDestroy = false;
        // The army list is requested with the network loading state on; because isDestroy is now
        // false, the level-up panel is not hidden here.
        UIManager.Instance.LoadNetwork(true);
        GameManager.Instance.NetworkManager.SendReqArmyList();
    }

    /// <summary>
    /// 摧毁当前打开界面
    /// </summary>
    private void DestoryUI()
    {
        //bug5794,提前摧毁道具增加界面
        if (BattleOverPort.battleGo != null)
        {
            Destroy(BattleOverPort.battleGo);
            // The static field is also nulled, so later checks see the item view as gone.
            BattleOverPort.battleGo = null;
        }

        //摧毁战斗场景
        GameObject go = GameObject.Find("BattleScreen");
        if (go != null)
        {
            Destroy(go);
        }

        WinUIScene win = UIManager.Instance.GetUI<WinUIScene>("Panel_Win");
        if (win)
        {
            Destroy(win.gameObject);
        }

        BattleUIScene battle = UIManager.Instance.GetUI<BattleUIScene>("Panel_Battle");
        if (battle != null)
        {
            Destroy(battle.gameObject);
        }

        // UICopy is looked up only under the first UI root.
        GameObject UICopy = Global.FindChild(UIRoot.list[0].transform, "UICopy");
        if (UICopy != null)
        {
            Destroy(UICopy);
        }

        UIScene DefenseInfo = UIManager.Instance.GetUI("Panel_DefenseInfo");
        if (DefenseInfo != null)
        {
            Destroy(DefenseInfo.gameObject);
        }

        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
        // The level-up panel is hidden one frame later, not at once.
        StartCoroutine(NextFrameDestroySelf());
    }

    /// <summary>
    /// 下一帧摧毁自身
    /// </summary>
    /// <returns></returns>
    private IEnumerator NextFrameDestroySelf()
    {
        yield return null;
        if (isDestroy)
        {
            UIManager.Instance.SetVisible("Panel_PlayerUpgrade", false, true);
        }
    }

    /// <summary>
    /// 提示点击(新手指引调用)
    /// </summary>
    public void ClickButton()
    {
        // Logs through LogError, then runs the same jump as a real click, teardown included.
        Debug.LogError("ClickButton");
        JumpFunctionOnClick();
    }
}
