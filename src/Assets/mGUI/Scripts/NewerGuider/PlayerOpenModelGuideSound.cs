/*
 * Plays guide voice clips by name on the AudioSource attached to the same object. Awake builds a
 * name-to-clip map from the inspector list and publishes the component through the static
 * mInstance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XTool;
using Object = UnityEngine.Object;


namespace NewerGuider
{
	public class PlayerOpenModelGuideSound : MonoBehaviour
	{
		public static PlayerOpenModelGuideSound mInstance;
		public List<AudioClip> soundlist;

		Dictionary<string, AudioClip> soundMap;

		AudioSource myaudio;

		void Awake ()
		{
			mInstance = this;
			myaudio = GetComponent<AudioSource> ();
			soundMap = new Dictionary<string, AudioClip> ();
			for(int i=0;i<soundlist.Count;i++)
			{
				// Dictionary.Add throws on a repeated key, so clips in soundlist need distinct
				// names.
				soundMap.Add(soundlist[i].name,soundlist[i]);
			}
		}

		/// <summary>
		/// 播放引导语音，先停止当前正在播放的声音
		/// </summary>
		public PlayerOpenModelGuideSound Play (string name)
		{
			// When the sound setting is 0, it returns before touching the current clip.
			if(Config.Audio_IsOpen_SoundEff == 0)
			{
				return this;
			}
			if(string.IsNullOrEmpty(name))
				return this;
			if(myaudio.isPlaying)
			{
				// The stop comes before the name lookup, so an unknown name still silences the
				// clip that was playing.
				myaudio.Stop();
			}
			if(!soundMap.ContainsKey(name))
				return this;
			myaudio.clip = soundMap[name];
			myaudio.Play();
			XDebug.Log("Play sound ==> "+name);
			return this;
			
		}

		/// <summary>
		/// 重新启用组件和声源
		/// </summary>
		public void Reset ()
		{
			enabled = true;
			myaudio.enabled = true;
		}

		void OnDestroy ()
		{
			mInstance = null;
			myaudio = null;
			soundlist = null;
			soundMap = null;
		}
	}

}
