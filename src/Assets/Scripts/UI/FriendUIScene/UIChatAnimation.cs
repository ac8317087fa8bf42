using UnityEngine;
using System.Collections.Generic;

public class UIChatAnimation : MonoBehaviour
{
	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	private int spriteNamsMaxCount =0; 
	public string faceKey;
	protected bool mActive = true;

	/// <summary>
	/// 帧数
	/// </summary>
	public int framesPerSecond = 30;

	/// <summary>
	/// Animated sprite names' prefix.动画Sprte的预制名
	/// </summary>
	public string namePrefix = string.Empty;

	/// <summary>
	/// Whether the animation will loop.
	/// </summary>
	public bool loop = true;

	/// <summary>
	/// Whether the sprite will be snapped to integer coordinates.
	/// </summary>

	[SerializeField] protected bool mSnap = true;
	
	/// <summary>
	/// Frames in the animation.
	/// </summary>

	//返回spriteNames容器元素的个数
	public int frames { get { return spriteNamsMaxCount; } }
	
	/// <summary>
	/// Is animation currently playing?
	/// </summary>
	
	public bool isPlaying { get { return mActive; } }

	protected virtual void Start ()
	{
		RebuildSpriteList();
	}
	
	protected virtual void Update ()
	{
		if (mActive && spriteNamsMaxCount > 1 && Application.isPlaying && (framesPerSecond > 0)){
			// Delta is capped at one second, so a long stall skips at most framesPerSecond frames;
			// the loop below steps several frames in one Update when needed.
			mDelta += Mathf.Min(1f, RealTime.deltaTime);
			float rate = 1f / framesPerSecond;
			while (rate < mDelta){
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				// Past the last frame the index wraps to 0; without loop the animation stops and
				// the last frame stays shown, since the name is only set while active.
				if (++mIndex >= spriteNamsMaxCount){
					mIndex = 0;
					mActive = loop;
				}	
				if (mActive){
					mSprite.spriteName = namePrefix+"_"+mIndex;
					if (mSnap) mSprite.MakePixelPerfect();
				}
			}
		}
	}

	/// <summary>
	/// Rebuild the sprite list first.
	/// </summary>

	public void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		spriteNamsMaxCount = 0;
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> list = mSprite.atlas.spriteList;
			int i = 0, imax = list.Count;
			for (; i < imax; ++i)
			{
				UISpriteData sd = list[i];
				// Only a count is kept, so frames must be named prefix_0 to prefix_(count-1)
				// without gaps; an empty prefix counts every sprite in the atlas.
				if (string.IsNullOrEmpty(namePrefix) || sd.name.StartsWith(namePrefix + "_"))
				{
					spriteNamsMaxCount++;
				}
			}
		}
	}

	public void Play () { mActive = true; }

	public void Pause () {mActive = false;}

	public void ResetToBeginning ()
	{
		mActive = true;
		mIndex = 0;

		if (mSprite != null && spriteNamsMaxCount > 0)
		{
			mSprite.spriteName = namePrefix + "_"+ 0;
			if (mSnap) mSprite.MakePixelPerfect();
		}
	}
}
