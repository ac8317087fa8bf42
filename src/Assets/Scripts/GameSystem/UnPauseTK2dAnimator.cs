/*
 * While Time.timeScale is exactly 0, drives this object's tk2dSpriteAnimator with unscaled real
 * time so that its animation keeps playing.
 */
using UnityEngine;

/// <summary>
/// 时间暂停(Time.timeScale = 0)时仍按真实时间播放本角色的 tk2d 动画(出场特效期间)
/// </summary>
public class UnPauseTK2dAnimator : MonoBehaviour
{
    private tk2dSpriteAnimator anim;

    void Awake()
    {
        anim = GetComponent<tk2dSpriteAnimator>();
    }

    void Update()
    {
        if (anim != null && Time.timeScale == 0f)
        {
            anim.UpdateAnimation(Time.unscaledDeltaTime);
        }
    }

    void OnDestroy()
    {
        anim = null;
    }
}
