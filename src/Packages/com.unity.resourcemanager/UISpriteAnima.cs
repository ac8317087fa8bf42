using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnima : MonoBehaviour
{
	protected UISprite mSprite;
	protected int mIndex = 0;
	[SerializeField] private float framesPerSecond = 1;
	[SerializeField] private string namePrefix = string.Empty;
	[SerializeField] private bool loop = true;
	[SerializeField] private bool mSnap = true;
	protected List<string> mSpriteNames = new List<string>();

	void Start()
	{
		RebuildSpriteList();
	}

	/// <summary>
	/// The interval passed here is used as both the first delay and the repeat period in seconds,
	/// so a value of 2 switches frames every two seconds.
	/// </summary>
	void OnEnable() { InvokeRepeating("PlayAnimation", framesPerSecond, framesPerSecond); }
	void OnDisable() { CancelInvoke("PlayAnimation"); }
	void OnDestroy() { CancelInvoke(); }

	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();

		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;

			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UISpriteData sprite = sprites[i];

				// An empty prefix keeps every sprite in the atlas.
				if (string.IsNullOrEmpty(namePrefix) || sprite.name.StartsWith(namePrefix))
				{
					mSpriteNames.Add(sprite.name);
				}
			}
			// Sorting puts frames in name order, so "run01" plays before "run02".
			mSpriteNames.Sort();
		}
	}

	void PlayAnimation()
	{
		// The index is raised before use, so frame 0 first shows only after wrapping: with three
		// names, ticks show 1, 2, then 0 if looping, otherwise stop on 2.
		if (++mIndex >= mSpriteNames.Count)
		{
			if (loop)
			{
				mIndex = 0;
			}
			else
			{
				CancelInvoke();
				return;
			}
		}
		mSprite.spriteName = mSpriteNames[mIndex];
		if (mSnap) mSprite.MakePixelPerfect();
	}
}
