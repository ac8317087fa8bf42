/*
 * Drives the loading screen shown between scenes. Awake records the singleton, shows or hides the
 * loading views according to GlobalScene.IsHideLoadingView, and looks up the slider, label and
 * background. It also frees cached assets and pooled objects. Start shows a random background and
 * tip, then dispatches on GlobalScene.NeedLoadScene to a loading coroutine. The coroutines load
 * the target scene asynchronously with activation held back and advance the slider frame by frame
 * toward the real progress. For battle scenes they also pre-cache audio, skill, weapon and actor
 * prefabs before the scene activates. OnDestroy releases the background texture and resets the
 * hide flag.
 */
using JalbeRex.Common;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SceneManager
{
    /// <summary>
    /// 场景加载管理
    /// </summary>
    public class SceneLoadingManager : MonoBehaviour
    {
        private static SceneLoadingManager instance;
        /// <summary>
        /// This is set in Awake and cleared in OnDestroy, so it is null outside this object's
        /// lifetime.
        /// </summary>
        public static SceneLoadingManager Instance { get { return instance; } }
        /// <summary>
        /// The slider, label and background are looked up only when the loading view is shown. With
        /// IsHideLoadingView set they stay null.
        /// </summary>
        private UISlider LoadingSlider;

        private UITexture backGroundImg;

        private UILabel loadingInfo;

        /// <summary>
        /// These are assigned outside this code. Awake dereferences both, so they must be set
        /// before it runs.
        /// </summary>
        public Transform activeRoot;

        public Transform activeBG;

        private BetterList<BackGroundData> BackGroundList = new BetterList<BackGroundData>();

        public delegate IEnumerator OnLoadingEvent(UISlider slider);
        public event OnLoadingEvent onLoading;

        private string _sliderPath = "FramePanel/Slider";

        void Awake()
        {
            instance = this;
            this.activeRoot.gameObject.SetActive(!GlobalScene.IsHideLoadingView);
            this.activeBG.gameObject.SetActive(!GlobalScene.IsHideLoadingView);
            LoadBackGroundImage();
            ClearSceneData();
            MonoSingleton<ObjectPool>.Instance.Clears();
        }

        void Start()
        {
            RefreshBackGroundImage();
            LoadingSceneManager(GlobalScene.NeedLoadScene);
        }

        private void OnDestroy()
        {
            instance = null;
            onLoading = null;
            // Resetting the flag makes the next loading screen visible unless the caller sets it
            // again.
            GlobalScene.IsHideLoadingView = false;
            if (BackGroundList != null)
            {
                BackGroundList.Release();
            }

            _sliderPath = null;

            LoadingSlider = null;
            if (backGroundImg != null)
            {
                // The texture came from Resources.Load in RefreshBackGroundImage, so it is
                // unloaded explicitly before the final sweep of unused assets.
                Resources.UnloadAsset(backGroundImg.mainTexture);
            }
            backGroundImg = null;
            loadingInfo = null;
            activeRoot = null;
            activeBG = null;

            Resources.UnloadUnusedAssets();
        }

        public void InitLoadScene(string name)
        {
            // StartLoading decides on battle caching from GlobalScene.NeedLoadScene, not from
            // name, so that flag must match the scene being loaded.
            StartCoroutine(this.StartLoading(name));
        }

        IEnumerator AsyncLoadScene(string sceneName)
        {
            // This loads with activation on and never touches the slider. It therefore works when
            // the view is hidden and the slider was never looked up.
            yield return Application.LoadLevelAsync(sceneName);
        }
        IEnumerator StartDataLoading(string sceneName)
        {
            // Progress starts from the slider's current value instead of zero, so a partly filled
            // bar does not jump backwards.
            int displayProgress = (int)(this.LoadingSlider.value * 100);
            int toProgress = 0;
            AsyncOperation op = Application.LoadLevelAsync(sceneName);
            // With activation held, Unity stops reporting progress at 0.9 until activation is
            // allowed. That is why the loop waits for 0.9 rather than 1.
            op.allowSceneActivation = false;

            while (op.progress < 0.9f)
            {
                toProgress = (int)(op.progress * 100);
                // The displayed value climbs by one per frame until it reaches the real progress,
                // for example from 0 to 45 over 45 frames. The bar therefore moves smoothly even
                // when loading jumps ahead.
                while (displayProgress < toProgress)
                {
                    displayProgress++;
                    SetLoadingPercentage(displayProgress);
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
            }
            toProgress = 100;
            while (displayProgress < toProgress)
            {
                // The last stretch moves 4 per frame. From 90 it shows 94, 98, then 102, which
                // SetLoadingPercentage clamps to full, so the loop ends after three frames.
                displayProgress += 4;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            op.allowSceneActivation = true;
        }

        IEnumerator StartLoading(string sceneName)
        {
            int displayProgress = 0;
            int toProgress = 0;
            AsyncOperation op = Application.LoadLevelAsync(sceneName);
            op.allowSceneActivation = false;

            while (op.progress < 0.9f)
            {
                toProgress = (int)(op.progress * 100);
                while (displayProgress < toProgress)
                {
                    displayProgress++;
                    SetLoadingPercentage(displayProgress);
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
            }
            // For the two battle scene kinds, managers are initialized and prefabs cached while
            // activation is still held. All of this finishes before the scene appears.
            if (GlobalScene.NeedLoadScene == SceneLoadName.FBBattle || GlobalScene.NeedLoadScene == SceneLoadName.PVPBattle)
            {
                GameManager.Instance.InitBattleAudioManager();
                GameManager.Instance.InitSkillManager();
                GameManager.Instance.InitActorManager();
                var soundList = BattleDataConfig.Instance.LoadBattleSoundList();
                var skillList = BattleDataConfig.Instance.LoadSkillList();
                var weaponList = BattleDataConfig.Instance.LoadWeaponList();
                var actorList = BattleDataConfig.Instance.LoadActorList();
                displayProgress = (int)(this.LoadingSlider.value * 100);
                // The total adds the current percentage to the number of entries across all four
                // lists. For example, at 90 with 10 sounds, 20 skills, 5 weapons and 15 actors, it
                // is 140. Each caching coroutine receives the slider, the same start value and
                // this total.
                var totalCount = soundList.size + skillList.size + weaponList.size + actorList.size + displayProgress;
                yield return StartCoroutine(Battle.Audio.BattleAudioCache.CacheAudioPrefabs(PoolManager.Pools[Battle.Audio.BattleAudioCache.PoolName], LoadingSlider, displayProgress, totalCount, soundList));
                yield return StartCoroutine(CacheObjectManager.CachePrefabs(PoolManager.Pools[CacheObjectManager.PoolName], LoadingSlider, displayProgress, totalCount, skillList));
                yield return StartCoroutine(CacheObjectManager.CachePrefabs(PoolManager.Pools[CacheObjectManager.PoolName], LoadingSlider, displayProgress, totalCount, weaponList));
                yield return StartCoroutine(ActorCacheManager._instance.CachePrefabs(LoadingSlider, displayProgress, totalCount, actorList));
                // The config's static instance is cleared once all four lists have been handed to
                // the caching coroutines.
                BattleDataConfig.Instance = null;
            }
            // The value is re-read from the slider, since the caching coroutines were handed it,
            // and the final ramp continues from its current value.
            displayProgress = (int)(this.LoadingSlider.value * 100);
            toProgress = 100;
            while (displayProgress < toProgress)
            {
                displayProgress += 4;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            op.allowSceneActivation = true;
        }

        void SetLoadingPercentage(int displayProgress)
        {
            // This converts a percentage to the slider's 0–1 range and clamps overshoot, so 102
            // becomes 1.
            LoadingSlider.value = Mathf.Min(displayProgress * 1.0f / 100, 1);
        }
        /// <summary>
        /// 加载Scene
        /// </summary>
        /// <param name="Name"></param>
        public void LoadingSceneManager(SceneLoadName Name)
        {
            switch (Name)
            {
                //登陆scene
                case SceneLoadName.Login:
                    StartCoroutine(this.StartLoading("Login"));
                    break;
                case SceneLoadName.FirstLoadLogin:
                    // No scene load starts here. Instead, a LoadingPageControl is added to this
                    // object and its loginGame is called.
                    gameObject.AddComponent<LoadingPageControl>().loginGame();
                    break;
                case SceneLoadName.FirstLoadLoginEnd:
                    StartCoroutine(this.StartDataLoading("UI"));
                    break;
                // 战斗场景
                case SceneLoadName.FBBattle:
                    StartCoroutine(this.StartLoading("BattleScene"));
                    break;
                case SceneLoadName.PVPBattle:
                    StartCoroutine(this.AsyncLoadScene("ArenaScene"));
                    break;
                // 主城场景
                case SceneLoadName.MainCity:
                    // With the view hidden, the slider was never looked up, so this uses the
                    // branch that never touches it.
                    if (GlobalScene.IsHideLoadingView)
                    {
                        StartCoroutine(this.AsyncLoadScene("UI"));
                    }
                    else
                    {
                        StartCoroutine(this.StartLoading("UI"));
                    }

                    break;
                case SceneLoadName.Plunder:
                    StartCoroutine(StartDataLoading("PlunderScene"));
                    break;
                case SceneLoadName.ThroneScene:
                    StartCoroutine(StartDataLoading("ThroneScene"));
                    break;
                case SceneLoadName.StrongholdBattleScene:
                    StartCoroutine(StartDataLoading("StrongholdBattleScene"));
                    break;
                // This case starts no load, so the loading screen stays in place.
                case SceneLoadName.Loading:
                    break;
                case SceneLoadName.UICopy:
                    StartCoroutine(StartDataLoading("UICopy"));
                    break;
                // Any other value falls back to loading the UI scene with a progress bar.
                default:
                    StartCoroutine(this.StartLoading("UI"));
                    break;
            }
        }

        /// <summary>
        /// 加载背景图集合
        /// </summary>
        private void LoadBackGroundImage()
        {
            // When the view is hidden, nothing is looked up and the list stays empty.
            // RefreshBackGroundImage returns early under the same flag.
            if (GlobalScene.IsHideLoadingView) return;
            LoadingSlider = transform.Find(_sliderPath).GetComponent<UISlider>();
            LoadingSlider.value = 0f;

            loadingInfo = transform.Find("FramePanel/loading").GetComponent<UILabel>();

            backGroundImg = transform.Find("BGPanel/BG1").GetComponent<UITexture>();

            // Each Name is a texture file under Texture/Loading, paired with the localized tip
            // shown alongside it.
            BackGroundList.Add(new BackGroundData { Name = "200266", Info = LanguageMgr.Get(R.Strings.txtLoading200266) });
            BackGroundList.Add(new BackGroundData { Name = "200269", Info = LanguageMgr.Get(R.Strings.txtLoading200269) });
            BackGroundList.Add(new BackGroundData { Name = "200270", Info = LanguageMgr.Get(R.Strings.txtLoading200270) });
            BackGroundList.Add(new BackGroundData { Name = "200277", Info = LanguageMgr.Get(R.Strings.txtLoading200277) });
            BackGroundList.Add(new BackGroundData { Name = "200278", Info = LanguageMgr.Get(R.Strings.txtLoading200278) });
            BackGroundList.Add(new BackGroundData { Name = "200447", Info = LanguageMgr.Get(R.Strings.txtLoading200447) });
            BackGroundList.Add(new BackGroundData { Name = "200976", Info = LanguageMgr.Get(R.Strings.txtLoading200976) });
            BackGroundList.Add(new BackGroundData { Name = "200978", Info = LanguageMgr.Get(R.Strings.txtLoading200978) });
        }
        private void RefreshBackGroundImage()
        {
            if (GlobalScene.IsHideLoadingView) return;
            // Setting Random.seed changes Unity's global random state, so later draws from
            // UnityEngine.Random anywhere follow this time-based sequence. The int cast keeps only
            // the low 32 bits of the 64-bit time value.
            UnityEngine.Random.seed = (int)System.DateTime.Now.ToUniversalTime().ToBinary();
            // The integer Range excludes its upper bound, so the index runs from 0 to size−1,
            // which is 0–7 for the eight entries.
            var index = UnityEngine.Random.Range(0, BackGroundList.size);
            backGroundImg.mainTexture = Resources.Load<Texture2D>(string.Format("Texture/Loading/{0}", BackGroundList[index].Name));
            loadingInfo.text = BackGroundList[index].Info;
        }

        private void ClearSceneData()
        {
            Debug.Log("==============================清除数据 Material==============================");
            // Nulling the array slots only drops this method's own references to the found
            // materials and textures. The actual release comes from UnloadUnusedAssets below.
            UnityEngine.Object[] tmpMats = Resources.FindObjectsOfTypeAll(typeof(Material));
            for (int i = 0; i < tmpMats.Length; ++i)
            {
                tmpMats[i] = null;
            }

            Debug.Log("==============================清除数据 Texture==============================");
            UnityEngine.Object[] tmpTextures = Resources.FindObjectsOfTypeAll(typeof(Texture));
            for (int i = 0; i < tmpTextures.Length; ++i)
            {
                tmpTextures[i] = null;
            }

            // Collecting, waiting for pending finalizers and then collecting again also reclaims
            // objects that finalizers kept alive until they ran.
            Resources.UnloadUnusedAssets();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

    }
}
