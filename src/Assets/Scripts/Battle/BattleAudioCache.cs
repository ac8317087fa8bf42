/*
 * Plays battle sounds through one named PathologicalGames spawn pool. InitObject gets or creates
 * that pool and must run before any play call, because every play path goes through _pool.
 * CacheAudioPrefabs warms a pool that the caller supplies during loading, one sound per frame, and
 * advances a progress slider as it goes. Looping background music is held in _mainBackgroundMusic,
 * so a new track despawns the old one. One-shot effects are despawned by coroutines after a delay,
 * and each public play method returns early while Config.Audio_IsOpen_SoundEff is 0.
 */
using System.Collections;
using System.Collections.Generic;
using Common.CachePool;
using UnityEngine;
using BattleSystemMachine;
using PathologicalGames;

/// <summary>
/// 战斗缓存
/// </summary>
namespace Battle.Audio
{
    /// <summary>
    /// Holds sound asset names as static fields. A name passed to the play methods is also the
    /// prefab name loaded from the battle audio folder when the pool does not have it yet.
    /// </summary>
    public struct AudioName
    {
        public static string BattleBJ1 = "Battle-1";
        public static string BattleBJ2 = "Battle-2";
        public static string BattleBJ3 = "Battle-3";
        public static string BattleClick = "Battle-click";
        public static string BattleStart = "Battle-star";
        public static string BattleWin = "Battle-victory";
        public static string BattleFail = "Battle-fail";
        public static string HeroAttk = "Battle-qianggj";
        public static string TDAttk = "Battle-tagj";
        public static string TDDie = "Battle-tapo";
        public static string BowAttk = "Battle-gonggj";
        public static string ThrowAttk = "Battle-tougj";
    }
    
    public class BattleAudioCache : MonoBehaviour
    {

        /// <summary>
        /// Reuses the pool if one named BattleAudio already exists, so calling this again keeps the
        /// same pool and its cached prefabs.
        /// </summary>
        public void InitObject()
        {
            _pool = CachePoolHelper.CreateSpawnPool(BattleAudioCache.PoolName, BattleAudioCache.PoolName + "Pool");
        }


        /// <summary> 缓存战斗音乐 </summary>
        public static IEnumerator CacheAudioPrefabs(SpawnPool pool, UISlider slider, int addValue, int total, BetterList<AudioSoundProperty> soundList)
        {
            // With sound effects off, nothing is cached and the slider is not advanced.
            if (Config.Audio_IsOpen_SoundEff == 0)
            {
                yield break;
            }
            float properss = 0;
            for (int i=0;i<soundList.size;i++)
            {

                string name = soundList[i].Name;
                string path = soundList[i].Path;
             
                // Loads path/name from Resources. If the asset is missing, the null result makes
                // the next call do nothing, while the slider still advances.
                PrefabPool prefab = CachePoolHelper.GetAudioPrefab(name, path);

                CachePoolHelper.CachePrefabObjectWithPool(pool, prefab, name);

                if (slider != null)
                {
                    // Each sound adds 1/total to the slider, e.g. total 20 gives 0.05 per sound,
                    // so total should count every step that shares this slider.
                    properss = 1f/total;
                    slider.value += properss;
                }
                // Yields one frame per sound so the loading is spread across frames.
                yield return 0;
            }
        }


        /// <summary> 播放音频 </summary>
        /// <returns>Transform 节点</returns>
        private Transform PlayAudio(string name)
        {
            Transform trans = null;
            if (_pool != null)
            {
                // A sound that is not cached yet is registered on first use from UIAudio_Path,
                // which preloads one instance before the spawn.
                if (!_pool.prefabs.ContainsKey(name))
                {
                    PrefabPool prefabPool = CachePoolHelper.GetAudioPrefab(name,UIAudio_Path);
                    _pool.CreatePrefabPool(prefabPool);
                }
                trans = _pool.Spawn(name);
            }
            return trans;
        }

        /// <summary> 播放音频 </summary>
        /// <returns>Transform 节点</returns>
        private Transform PlayAudio(string name, SpawnPool spawnPool)
        {
            Transform trans = null;
            if (Config.Audio_IsOpen_SoundEff == 0)
            {
                return null;
            }
            // Uses Unity's object check, so a destroyed pool counts as absent. Unlike the other
            // overload, the name must already be registered in this pool.
            if (spawnPool)
            {
                trans = spawnPool.Spawn(name);
            }
            return trans;
        }

        /// <summary> 播放背景音频 </summary>
        /// <returns>Transform 节点</returns>
        public Transform PlayBackgroundMusic(string name)
        {
            if (Config.Audio_IsOpen_SoundEff == 0)
            {
                return null;
            }
            // Only one background track is kept: the previous one is returned to the pool before
            // the new one spawns.
            if (_mainBackgroundMusic != null)
            {
                _pool.Despawn(_mainBackgroundMusic);
            }
            _mainBackgroundMusic = PlayAudio(name);
            _mainBackgroundMusic.GetComponent<AudioSource>().loop = true;
            return _mainBackgroundMusic;
        }

        public Transform BackgroundMusic
        {
            get { return _mainBackgroundMusic; }
            set { _mainBackgroundMusic = value; }
        }
        /// <summary> 停止播放背景音频 </summary>
        public void StopPlayBackgroundMusic()
        {
            if (BackgroundMusic != null)
            {
                StopAudio(BackgroundMusic);
                BackgroundMusic = null;
            }
        }

        public void PlaySoundEffect(string name,float time = 5)
        {

            if (Config.Audio_IsOpen_SoundEff == 0)
            {
                return;
            }
            Transform temp = PlayAudio(name);
            // The instance is despawned after time seconds (default 5), whatever the length of its
            // clip.
            StartCoroutine(waitTimeEvent(temp, time));

        }

        public void PlaySoundEffect1(string name, float time = 0)
        {

            if (Config.Audio_IsOpen_SoundEff == 0)
            {
                return;
            }
            // Waits time seconds (default 0) before playing, then despawns the sound after a fixed
            // 3 seconds.
            StartCoroutine(waitPlayEvent(name, time));

        }

        IEnumerator waitPlayEvent(string name, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            Transform trans = PlayAudio(name);
            StartCoroutine(waitTimeEvent(trans, 3));
        }

        IEnumerator waitTimeEvent(Transform trans, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // Skips instances that are already deactivated, such as one stopped through StopAudio,
            // so they are not despawned a second time.
            if ((trans != null) && trans.gameObject.activeSelf)
            {
                _pool.Despawn(trans);
            }
        }

        /// <summary> 停止播放音频 </summary>
        /// <param name="trans"> Transform 节点 </param>

        public void StopAudio(Transform trans)
        {
            if (_pool)
            {
                _pool.Despawn(trans);
            }
        }

        public void ClearAudioPool()
        {
            if (_pool)
            {
                // Destroys the whole pool object together with its instances. Afterwards _pool
                // compares equal to null under Unity's object check, so StopAudio and the play
                // methods treat it as absent.
                DestroyImmediate(_pool.gameObject);
            }
        }

        public bool IsPlay
        {
            set
            {
                // Pauses or resumes only the current background track. With no track, or no
                // AudioSource on it, the value is ignored.
                if (!_mainBackgroundMusic) 
                {
                    return;
                }

                if (!_mainBackgroundMusic.GetComponent<AudioSource>()) 
                {
                    return;
                }

                if (value)
                {
                    _mainBackgroundMusic.GetComponent<AudioSource>().UnPause();
                }
                else
                {
                    _mainBackgroundMusic.GetComponent<AudioSource>().Pause();
                }
            }
        }

        public static string PoolName = "BattleAudio";
        private static string UIAudio_Path = "AudioPrefabs/BattleAudio";
        private SpawnPool _pool;
        private Transform _mainBackgroundMusic;
        private Transform SoundEff;
    }
}
