/*
 * Plays audio by spawning pooled prefabs. InitObject creates the shared pool, and PlayAudio fills
 * it on demand with UI sounds loaded by name from a fixed prefab path. Battle sounds are instead
 * preloaded into a caller-supplied pool by a coroutine that also advances a loading slider.
 * Background music and one tracked sound effect are each held in a field, so starting a new one
 * despawns the old one, while untracked effects are despawned by a coroutine after five seconds.
 * Per-user on/off flags are stored in PlayerPrefs under the user id plus a suffix and copied into
 * Config by GetSoundAndWordConfig.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using Common.CachePool;
using BattleSystemMachine;

namespace Common.Audio
{
    public class AudioManager : MonoBehaviour, JalbeRex.Interface.IComponent
    {
        public void InitObject()
        {
            // Must run before any play or stop call, because every path through the shared pool
            // does nothing or returns null while it is unset.
            _pool = CachePoolHelper.CreateSpawnPool(AudioManager.PoolName, AudioManager.PoolName + "Pool");
        }

        public void RemoveObject()
        {

        }
        /// <summary> 获取音效是否开关配置 </summary>
        public void GetSoundAndWordConfig()
        {
            string uid = GameManager.Instance.UserInfo.uid.ToString();

            // Keys are the user id followed by a suffix, so each account keeps its own flags, and
            // a missing key is created as 1, meaning on.
            if (PlayerPrefs.HasKey(uid + "BJSound"))
            {
                Config.Audio_IsOpen_BJSound = PlayerPrefs.GetInt(uid + "BJSound");
            }
            else
            {
                PlayerPrefs.SetInt(uid + "BJSound", 1);
                Config.Audio_IsOpen_BJSound = 1;
            }
            if (PlayerPrefs.HasKey(uid + "SoundEff"))
            {
                Config.Audio_IsOpen_SoundEff = PlayerPrefs.GetInt(uid + "SoundEff");
            }
            else
            {
                PlayerPrefs.SetInt(uid + "SoundEff", 1);
                Config.Audio_IsOpen_SoundEff = 1;
            }
        }

        /// <summary> 缓存战斗音乐 </summary>
        public static IEnumerator CacheAudioPrefabs(SpawnPool pool, UISlider slider, int addValue)
        {
            BetterList<AudioSoundProperty> soundList = BattleDataConfig.Instance.LoadBattleSoundList();
            int count = soundList.size;
            // With 20 sounds and addValue 60, this gives 20 / (40 + 20) ≈ 0.333, and the same step
            // is added to the slider on every iteration.
            float properss = ((float)count) / (100 - addValue + count);
            foreach (AudioSoundProperty item in soundList)
            {

                string name = item.Name;
                string path = item.Path;
                XTool.XDebug.Log("cache audio name:" + name);
                PrefabPool prefab = CachePoolHelper.GetAudioPrefab(name, path);

                CachePoolHelper.CachePrefabObjectWithPool(pool, prefab, name);

                if (slider != null)
                {
                    slider.value += properss;
                }
                // Yields once per sound so caching is spread over frames instead of stalling one
                // frame.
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
                // A UI sound is registered the first time its name is requested, then reused by
                // later spawns.
                if (!_pool.prefabs.ContainsKey(name))
                {
                    PrefabPool prefabPool = CachePoolHelper.GetAudioPrefab(name, UIAudio_Path);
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

            // Only this overload checks the effect flag itself. The shared-pool overload never
            // checks either flag, so callers gate it.
            if (spawnPool && Config.Audio_IsOpen_SoundEff == 1)
            {
                trans = spawnPool.Spawn(name);
            }
            return trans;
        }

        /// <summary> 播放背景音频 </summary>
        /// <returns>Transform 节点</returns>
        public Transform PlayBackgroundMusic(string name)
        {
            string uid = GameManager.Instance.UserInfo.uid.ToString();

            // Reads PlayerPrefs directly rather than Config, and a missing key reads as 0, so no
            // music starts until the key is set.
            if (PlayerPrefs.GetInt(uid + "BJSound") == 1)
            {
                // Only one background track is kept, so the previous one is returned to the pool
                // first.
                if (_mainBackgroundMusic != null)
                {
                    _pool.Despawn(_mainBackgroundMusic);
                }
                _mainBackgroundMusic = PlayAudio(name);
                _mainBackgroundMusic.GetComponent<AudioSource>().loop = true;
            }
            // When music is off, this returns whatever track is already stored, which may be null.
            return _mainBackgroundMusic;
        }

        /// <summary>
        /// The setter replaces the stored reference without despawning anything.
        /// </summary>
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
        /// <summary>
        /// 停止播放音效
        /// </summary>
        public void StopPlaySoundEff()
        {
            if (SoundEff != null)
            {
                StopAudio(SoundEff);
                SoundEff = null;
            }
        }
        /// <summary> 播放音效 </summary>
        /// <param name="name"> 音效名 </param>
        public void PlaySoundEffect(string name)
        {
            if (Config.Audio_IsOpen_SoundEff == 1)
            {
                // Only the most recent effect is tracked, so a new call cuts off the previous one.
                if (SoundEff != null)
                {
                    _pool.Despawn(SoundEff);
                }
                SoundEff = PlayAudio(name);
            }

        }

        /// <summary>
        /// Skips the effect flag check and does not touch SoundEff, so several delayed effects can
        /// overlap. Each one is despawned five seconds after it starts.
        /// </summary>
        public void PlaySoundEffect1(string name, float time = 0)
        {
            StartCoroutine(waitPlayEvent(name, time));
        }

        /// <summary> 播放音效 </summary>
        /// <param name="name"> 音效名 </param>
        public void PlaySoundEffect(string name, SpawnPool pool)
        {
            if (Config.Audio_IsOpen_SoundEff == 1)
            {
                Transform temp = PlayAudio(name, pool);
                // The spawned instance, possibly null, goes back to the same pool it came from
                // after five seconds.
                StartCoroutine(waitTimeEvent(temp, 5, pool));
            }
        }

        IEnumerator waitPlayEvent(string name, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            Transform trans = PlayAudio(name);
            StartCoroutine(waitTimeEvent(trans, 5));
        }

        IEnumerator waitTimeEvent(Transform trans, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // Skips instances that are missing or already inactive, for example ones stopped
            // earlier.
            if ((trans != null) && trans.gameObject.activeSelf)
            {
                _pool.Despawn(trans);
            }
        }

        private IEnumerator waitTimeEvent(Transform trans, float waitTime, SpawnPool pool)
        {
            yield return new WaitForSeconds(waitTime);
            if ((trans != null) && trans.gameObject.activeSelf)
            {
                pool.Despawn(trans);
            }
        }
        /// <summary> 停止播放音频 </summary>
        /// <param name="trans"> Transform 节点 </param>
        public void StopAudio(Transform trans)
        {
            // Always despawns into the shared pool, so transforms spawned from a battle pool are
            // not stopped here.
            if (_pool)
            {
                _pool.Despawn(trans);
            }
        }

        /// <summary> 暂停播放音频 </summary>
        /// <param name="trans"> Transform 节点 </param>
        public void PauseAudio(Transform trans)
        {
            // The transform must carry an AudioSource, because the result of GetComponent is used
            // unchecked.
            AudioSource audioSource = trans.GetComponent<AudioSource>();
            audioSource.Pause();
        }

        /// <summary> 恢复播放音频 </summary>
        /// <param name="trans"> Transform 节点 </param>
        public void ResumeAudio(Transform trans)
        {
            AudioSource audioSource = trans.GetComponent<AudioSource>();
            audioSource.Play();
        }

        /// <summary>
        /// Also used, with "Pool" appended, as the second argument when the shared pool is created.
        /// </summary>
        public static string PoolName = "Audio";
        private static string UIAudio_Path = "AudioPrefabs/UIAudio";

        private SpawnPool _pool;
        private Transform _mainBackgroundMusic;
        private Transform SoundEff;
    }
}
