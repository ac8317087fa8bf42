/*
 * Builds the battle's actors as children of this object. Each hero group gets an empty parent at a
 * fixed slot, a hero instance, a fazhen prefab, its soldiers and its AI components. Each TD entry
 * gets a tower at one of four fixed slots. Slot coordinates are filled into BetterLists in Awake
 * and released in OnDestroy, so spawning only works between those two calls. InitActor places a
 * whole lineup at once. The InitNextActor coroutine brings in a later wave one group at a time
 * while Time.timeScale is 0, then puts new groups and qualifying surviving player groups into the
 * idle state and resumes time. Every spawned hero, soldier and tower is registered with
 * BattleSystemControl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BattleSystemMachine;
using GameTool;

public class ObjectSpawn : MonoBehaviour
{
    //common cached component every game object should have
    private Transform cacheTrans;
    /// <summary>
    /// The enemy and player lists hold nine slots each. HeroInfo.Index selects the slot, so it must
    /// be 0 to 8. TDSpawnPosList holds four slots, indexed by TDData.Pos.
    /// </summary>
    private BetterList<Vector2> EnemySpawnPosList;
    private BetterList<Vector2> PlayerSpawnPosList;
    private BetterList<Vector2> TDSpawnPosList;
    /// <summary>
    /// 纵向 3 个位置 
    /// </summary>
    [SerializeField]
    private Vector2 SpaceOffset = new Vector2(0.35f, -0.20f);
    /// <summary>
    /// 横向 两个位置
    /// </summary>
    [SerializeField]
    private Vector2 HorOffset = new Vector2(-0.45f, -0.30f);
    /// <summary>
    /// 玩家出生士兵的位置
    /// </summary>
    [SerializeField]
    private Vector2 PlayerSoliderOffset = new Vector2(-1.05f, 0.20f);
    /// <summary>
    /// 敌人出生士兵的位置
    /// </summary>
    [SerializeField]
    private Vector2 EnemySoliderOffset = new Vector2(-0.35f, 0.65f);

    /// <summary>
    /// The spawn slots must exist before InitActor, InitNextActor or InitTD reads them.
    /// </summary>
    void Awake()
    {
        //cached common used component for better performance
        cacheTrans = transform;
        InitSpawnPosition();
    }

    void OnDestroy()
    {
        cacheTrans = null;
        // Only the slot lists are released here. Objects already spawned under this transform are
        // left to Unity's own destruction of children.
        PlayerSpawnPosList.Release();
        EnemySpawnPosList.Release();
        TDSpawnPosList.Release();
    }

    /// <summary>
    /// 初始化角色的出生位置
    /// </summary>
    private void InitSpawnPosition()
    {
        // The slots are written as three rows of three. Their order is the Index order used by
        // InitGroupActor.
        EnemySpawnPosList = new BetterList<Vector2>();
        EnemySpawnPosList.Add(new Vector2(-1f, 1f));
        EnemySpawnPosList.Add(new Vector2(0.724f, -0.022f));
        EnemySpawnPosList.Add(new Vector2(2.44f, -1.039f));

        EnemySpawnPosList.Add(new Vector2(0.534f, 1.882f));
        EnemySpawnPosList.Add(new Vector2(2.246f, 0.884f));
        EnemySpawnPosList.Add(new Vector2(3.989f, -0.159F));

        EnemySpawnPosList.Add(new Vector2(1.996f, 2.734F));
        EnemySpawnPosList.Add(new Vector2(3.716f, 1.717f));
        EnemySpawnPosList.Add(new Vector2(5.449f, 0.671f));

        PlayerSpawnPosList = new BetterList<Vector2>();
        PlayerSpawnPosList.Add(new Vector2(-1.767f, 0.171f));
        PlayerSpawnPosList.Add(new Vector2(-0.009f, -0.829f));
        PlayerSpawnPosList.Add(new Vector2(1.711f, -1.864f));

        PlayerSpawnPosList.Add(new Vector2(-3.323f, -0.691f));
        PlayerSpawnPosList.Add(new Vector2(-1.573f, -1.718f));
        PlayerSpawnPosList.Add(new Vector2(0.139f, -2.751f));

        PlayerSpawnPosList.Add(new Vector2(-4.768f, -1.546f));
        PlayerSpawnPosList.Add(new Vector2(-3.022f, -2.580f));
        PlayerSpawnPosList.Add(new Vector2(-1.296f, -3.594f));

        TDSpawnPosList = new BetterList<Vector2>();
        TDSpawnPosList.Add(new Vector2(-2.013f, 2.062f));
        TDSpawnPosList.Add(new Vector2(4.84f, -1.35f));
        TDSpawnPosList.Add(new Vector2(-0.562f, 2.875f));
        TDSpawnPosList.Add(new Vector2(6.345f, -0.588f));
    }
    /// <summary>
    /// 战斗开始，初始化角色
    /// </summary>
    /// <param name="actorPropList"></param>
    public void InitActor(List<ActorProperty> actorPropList)
    {
        // Groups are spawned in list order within a single frame. A null entry is skipped inside
        // InitGroupActor, and its null return value is ignored here.
        for (int i = 0, imax = actorPropList.Count; i < imax; i++)
        {
            InitGroupActor(actorPropList[i]);
        }
    }
    /// <summary>
    /// 初始化下一波的角色
    /// </summary>
    /// <param name="actorPropList"></param>
    public IEnumerator InitNextActor(List<ActorProperty> actorPropList)
    {
        #region 屏蔽动作
        // Game time stays frozen for the whole entrance sequence and is set back to 1 only at the
        // very end. Anything driven by scaled time is paused until then.
        Time.timeScale = 0;
        // The enemy hero list is emptied first, so after InitGroupActor adds to it, it holds only
        // this wave's heroes.
        BattleSystemControl.Instance.GetEnemyHeroList().Clear();
        BetterList<GlobalAIControl> globalAICtlList = new BetterList<GlobalAIControl>();
        BetterList<UnPauseTK2dAnimator> allChild = new BetterList<UnPauseTK2dAnimator>();
        #endregion

        #region 出场特效
        Vector2 effectPos = Vector2.zero;
        // The entrance effect prefab is loaded once and reused for every group.
        GameObject fxprefab = Resources.Load<GameObject>("SkillPrefabs/chuxian");
        for (int i = 0, imax = actorPropList.Count; i < imax; i++)
        {
            //初始化角色
            GlobalAIControl ctl = InitGroupActor(actorPropList[i]);
            globalAICtlList.Add(ctl);

            //屏蔽动作
            for (int j = 0; j < ctl.allPersonList.Count; j++)
            {
                // Every person in the new group gets a UnPauseTK2dAnimator. These components stay
                // attached until every group of the wave has entered.
                allChild.Add(ctl.allPersonList[j].gameObject.AddComponent<UnPauseTK2dAnimator>());
            }

            //播放声音
            if (GameManager.Instance != null)
            {
                GameManager.Instance.BattleAudioCache.PlaySoundEffect1("appear");
            }
            else
            {
                BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1("appear");
            }

            //播放特效
            effectPos = new Vector2(ctl.cacheTransform.position.x + 0.5f, ctl.cacheTransform.position.y + 0.378f);
            // The effect sits 0.5 to the right of and 0.378 above the group controller's position.
            GameObject effobj = GameObject.Instantiate(fxprefab, effectPos, Quaternion.identity) as GameObject;
            // The effect object is destroyed 1.5 seconds after creation. The coroutine then waits
            // 0.7 seconds through Tool.WaitForRealSeconds before spawning the next group.
            Destroy(effobj, 1.5F);

            //等待当前角色播放完出场特效
            yield return StartCoroutine(Tool.WaitForRealSeconds(0.7f));
        }
        fxprefab = null;
        #endregion

        //解除屏蔽
        for (int i = 0, imax = allChild.size; i < imax; i++)
        {
            // Each component is disabled and then removed with DestroyImmediate in this frame,
            // before the groups are switched to idle.
            allChild[i].enabled = false;
            DestroyImmediate(allChild[i]);
        }
        //都设置成待机动作
        for (int i = 0, imax = globalAICtlList.size; i < imax; i++)
            globalAICtlList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalIdleState);

        // Both lists are local to this coroutine and are released once they have been used.
        globalAICtlList.Release();
        allChild.Release();

        //刷新敌方或者我方游戏层级
        BattleSystemControl.Instance.RefreshNextAllActorData();

        //解除我方游戏角色的
        List<AISystemControl> playerHeroList = BattleSystemControl.Instance.GetPlayerGlobalList();
        XTool.XDebug.Log("player count:" + playerHeroList.Count);
        for (int i = 0; i < playerHeroList.Count; i++)
        {
            // Only living player groups whose state is unset, idle or AIGlobalDiscreteReadyState
            // are reset to idle. Groups in any other state keep that state.
            if (playerHeroList[i] != null && !playerHeroList[i].isDied && (playerHeroList[i].curFsmStateID == FSMStateID.Null || playerHeroList[i].curFsmStateID == FSMStateID.AIGlobalIdleState || playerHeroList[i].curFsmStateID == FSMStateID.AIGlobalDiscreteReadyState))
            {
                playerHeroList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalIdleState);
            }
        }

        //重新初始化战斗特效
        BattleSystemControl.Instance.ResetAutoSkillState();
        // Time resumes only after the auto-skill state has been reset.
        Time.timeScale = 1;
    }

    /// <summary>
    /// 初始化小组演员
    /// </summary>
    /// <param name="HeroInfo"></param>
    private GlobalAIControl InitGroupActor(ActorProperty HeroInfo)
    {
        // A null entry creates nothing and returns null.
        if (HeroInfo == null)
            return null;

        // The group object is named after its slot index, parented to this object, and placed at
        // that slot in local space.
        GameObject group = new GameObject(HeroInfo.Index.ToString());
        group.transform.parent = this.transform;

        group.transform.localPosition = HeroInfo.IsPlayer ? (Vector3)PlayerSpawnPosList[HeroInfo.Index] : (Vector3)EnemySpawnPosList[HeroInfo.Index];
        group.tag = HeroInfo.IsPlayer ? "PlayerPoint" : "EnemyPoint";

        //加载角色
        GameObject fazhen = null;
        GameObject hero = null;
        // The prefab key is "Actor" followed by ModelID; for example, ModelID 1001 loads
        // "Actor1001".
        hero = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("Actor{0}", HeroInfo.HeroProperty.ModelID))) as GameObject;
        // Every hero and soldier gets a trigger BoxCollider.
        hero.AddComponent<BoxCollider>().isTrigger = true;
        hero.transform.parent = group.transform;
        hero.transform.localPosition = new Vector3(0, 0.35f, 0);
        // After the hero is placed 0.35 above the group origin, its z is set to a tenth of its
        // world y. For example, world y 1.35 gives z 0.135, so a lower hero gets a smaller z.
        hero.transform.position = new Vector3(hero.transform.position.x, hero.transform.position.y, hero.transform.position.y / 10f);
        hero.name = HeroInfo.IsPlayer ? "PlayerHero" + HeroInfo.Index : "EnemyHero" + HeroInfo.Index;
        hero.tag = HeroInfo.IsPlayer ? "PlayerHero" : "EnemyHero";
        hero.layer = HeroInfo.IsPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy");

        //加载阵法
        if (HeroInfo.IsPlayer)
        {
            // Players always use fazhen_lan. Enemies use boss_huoquan when IsBossEffect is set and
            // fazhen_hong otherwise. In both cases the prefab sits at (0.03, -0.3) under the hero.
            fazhen = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("fazhen_lan"))) as GameObject;
            fazhen.transform.parent = hero.transform;
            fazhen.transform.localPosition = new Vector3(0.03f, -0.3f, 0);
            fazhen.name = "fazhen";
            fazhen = null;
        }
        else
        {
            fazhen = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("{0}", HeroInfo.HeroProperty.IsBossEffect ? "boss_huoquan" : "fazhen_hong"))) as GameObject;
            fazhen.transform.parent = hero.transform;
            fazhen.transform.localPosition = new Vector3(0.03f, -0.3f, 0);
            fazhen.name = "fazhen";
            fazhen = null;
        }
        //加载Ai脚本
        HeroAIControl heroControl = hero.AddComponent<HeroAIControl>();
        // HeroAIControl is initialised with the group's ActorProperty and registered before any
        // soldiers are created.
        heroControl.InitActorInfo(HeroInfo);
        BattleSystemControl.Instance.SaveActorLiveFlag(heroControl);

        if (HeroInfo.SoliderProperty != null)
        {
            // SoldierType 6 uses the fixed thrower layout, and any other type uses the row grid.
            // Soldiers are parented to the group, not to the hero.
            if (HeroInfo.SoliderProperty.SoldierType != 6)
            {
                //加载士兵
                InitSoldierActor(HeroInfo, hero.transform.parent);
            }
            else
            {
                //加载投手
                InitThrowerSoldierActor(HeroInfo, hero.transform.parent);
            }
        }

        if (HeroInfo.IsPlayer)
        {
            // The hero lists are updated only after the soldiers exist. BattleSystemControl then
            // builds the group's GlobalAIControl, which is returned.
            BattleSystemControl.Instance.GetPlayerHeroList().Add(heroControl);
        }
        else
        {
            BattleSystemControl.Instance.GetEnemyHeroList().Add(heroControl);
        }
        return BattleSystemControl.Instance.InitGroupGlobalAI(group, HeroInfo.Index, HeroInfo.IsPlayer);
    }

    /// <summary>
    /// 初始化士兵
    /// </summary>
    /// <param name="HeroInfo"></param>
    private void InitSoldierActor(ActorProperty HeroInfo, Transform parent)
    {
        if (HeroInfo == null)
            return;

        // inverse is 1 for players and -1 for enemies. It is multiplied into the row offsets only.
        int inverse = HeroInfo.IsPlayer ? 1 : -1;
        Vector3 SoliderPos = Vector3.zero;
        for (int i = 0; i < HeroInfo.SoliderProperty.SoliderNum; i++)
        {
            // Soldiers fill rows of five: Vhor is the row (i / 5) and flag is the place within it
            // (i % 5). With the default offsets, player soldier 7 (row 1, place 2) lands at x =
            // (-1.05 - 0.45) + 2 × 0.35 = -0.80 and y = 0.20 - 0.30 + 2 × (-0.20) = -0.50.
            int Vhor = i / 5;
            int flag = i % 5;
            if (HeroInfo.IsPlayer)
            {
                SoliderPos = new Vector3((PlayerSoliderOffset.x + Vhor * HorOffset.x) * inverse + flag * SpaceOffset.x,
                PlayerSoliderOffset.y + Vhor * HorOffset.y + flag * SpaceOffset.y, 0);
            }
            else
            {
                // For enemies, only the row step is flipped. With the default offsets, enemy
                // soldier 7 gets x = -0.35 + 0.45 + 0.70 = 0.80 and y = 0.65 + 0.30 - 0.40 = 0.55.
                SoliderPos = new Vector3(EnemySoliderOffset.x + Vhor * HorOffset.x * inverse + flag * SpaceOffset.x,
                EnemySoliderOffset.y + Vhor * HorOffset.y * inverse + flag * SpaceOffset.y, 0);
            }

            GameObject Soldier = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("Actor{0}", HeroInfo.SoliderProperty.ModelID))) as GameObject;
            Soldier.AddComponent<BoxCollider>().isTrigger = true;
            Soldier.transform.parent = parent;
            Soldier.transform.localPosition = SoliderPos;
            // The same depth rule as the hero: z is a tenth of world y.
            Soldier.transform.position = new Vector3(Soldier.transform.position.x, Soldier.transform.position.y, Soldier.transform.position.y / 10f);
            Soldier.name = "Soldier" + i;
            Soldier.tag = HeroInfo.IsPlayer ? "PlayerSoldier" : "EnemySoldier";
            Soldier.layer = HeroInfo.IsPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy");

            SoldierAIControl SoliderControl = Soldier.AddComponent<SoldierAIControl>();
            SoliderControl.InitActorInfo(HeroInfo);
            // dequeuePos keeps the local slot position, and Index keeps the soldier's number
            // within the group.
            SoliderControl.dequeuePos = SoliderPos;
            SoliderControl.Index = i;
            BattleSystemControl.Instance.SaveActorLiveFlag(SoliderControl);
        }
    }

    /// <summary>
    /// 投手
    /// </summary>
    /// <param name="HeroInfo"></param>
    /// <param name="parent"></param>
    private void InitThrowerSoldierActor(ActorProperty HeroInfo, Transform parent)
    {
        if (HeroInfo == null)
            return;

        Vector3[] PlayerSoliderPos = new Vector3[HeroInfo.SoliderProperty.SoliderNum];
        // Throwers use fixed tables: one position for a count of 1, two for a count of 2, and the
        // three-position table for any other count. Player and enemy tables differ.
        if (HeroInfo.SoliderProperty.SoliderNum == 1)
        {
            PlayerSoliderPos = HeroInfo.IsPlayer ? new Vector3[] { new Vector3(-0.5f, -0.3f, 0) } : new Vector3[] { new Vector3(0.47f, 0.33f, 0) };
        }
        else if (HeroInfo.SoliderProperty.SoliderNum == 2)
        {
            PlayerSoliderPos = HeroInfo.IsPlayer ? new Vector3[] { new Vector3(-1.0f, 0, 0), new Vector3(0, -0.6f, 0) } : new Vector3[] { new Vector3(-0.1f, 0.65f, 0), new Vector3(1.05f, 0, 0) };
        }
        else
        {
            PlayerSoliderPos = HeroInfo.IsPlayer ? new Vector3[] { new Vector3(-1.0f, 0, 0), new Vector3(-0.5f, -0.3f, 0), new Vector3(0, -0.6f, 0) } : new Vector3[] { new Vector3(-0.1f, 0.65f, 0), new Vector3(0.47f, 0.33f, 0), new Vector3(1.05f, 0, 0) };
        }

        int inverse = HeroInfo.IsPlayer ? 1 : -1;
        Vector3 SoliderPos = Vector3.zero;
        for (int i = 0; i < HeroInfo.SoliderProperty.SoliderNum; i++)
        {
            SoliderPos = PlayerSoliderPos[i];

            GameObject Soldier = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("Actor{0}", HeroInfo.SoliderProperty.ModelID))) as GameObject;
            Soldier.AddComponent<BoxCollider>().isTrigger = true;
            Soldier.transform.parent = parent;
            Soldier.transform.localPosition = SoliderPos;
            // Here z is set equal to world y, not to a tenth of it.
            Soldier.transform.position = new Vector3(Soldier.transform.position.x, Soldier.transform.position.y, Soldier.transform.position.y);
            Soldier.name = "Soldier" + i;
            Soldier.tag = HeroInfo.IsPlayer ? "PlayerSoldier" : "EnemySoldier";
            Soldier.layer = HeroInfo.IsPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy");

            SoldierAIControl SoliderControl = Soldier.AddComponent<SoldierAIControl>();
            SoliderControl.InitActorInfo(HeroInfo);
            // Unlike grid soldiers, thrower soldiers are not given an Index.
            SoliderControl.dequeuePos = SoliderPos;
            BattleSystemControl.Instance.SaveActorLiveFlag(SoliderControl);
        }
    }

    //=============================初始化塔防=================================
    public void InitTD(List<TDData> TDData)
    {
        // A null list spawns nothing.
        if (TDData == null)
            return;

        for (int i = 0, imax = TDData.Count; i < imax; i++)
        {
            //初始化每个塔防
            GameObject td = new GameObject(TDData[i].Pos + "");
            td.transform.parent = this.transform;
            // TDData.Pos picks one of the four slots and also names the holder object. The tower
            // child is named by its list position i instead.
            td.transform.localPosition = TDSpawnPosList[TDData[i].Pos];

            td.tag = "TD";
            GameObject tdObj = GameObject.Instantiate(ActorCacheManager._instance.LoadCachePrefabs(string.Format("TD{0}", TDData[i].ModelID))) as GameObject;
            tdObj.transform.parent = td.transform;
            tdObj.transform.localPosition = Vector3.zero;
            // The same depth rule as the actors: z is a tenth of world y.
            tdObj.transform.position = new Vector3(tdObj.transform.position.x, tdObj.transform.position.y, tdObj.transform.position.y / 10f);
            tdObj.name = i.ToString();
            tdObj.tag = "TD";

            // TDAIControl receives the tower's data and its list index, then is registered with
            // BattleSystemControl.
            TDAIControl tower = tdObj.AddComponent<TDAIControl>();
            tower.InitTDInfo(TDData[i]);
            tower.Index = i;
            BattleSystemControl.Instance.SaveTDLiveFlag(tower);
            tdObj = null;
        }
    }
}
