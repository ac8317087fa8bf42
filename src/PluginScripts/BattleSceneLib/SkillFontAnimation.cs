/*
 * Shows a skill's name sprite above its owner. ActiveAnimation picks the sprite named after the
 * skill id and bounces it in by tweening alpha and scale together from 0.5 to 1 over 0.25 s. One
 * second later it fades alpha from 1 to 0. The base color is captured once in Awake, so the tweens
 * only ever change alpha.
 */
using UnityEngine;

public class SkillFontAnimation : MonoBehaviour {

    tk2dSprite tk2dsprite;

    Color color;

    void Awake()
    {
        tk2dsprite = GetComponent<tk2dSprite>();
        color = tk2dsprite.color;
        // Starts hidden; ActiveAnimation re-enables it on each use.
        gameObject.SetActive(false);
    }

    public SkillFontAnimation ActiveAnimation(int skillId)
    {
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0.5f, 1.5f, 0);
        tk2dsprite.SetSprite(tk2dsprite.GetSpriteIdByName(skillId.ToString()));
        LeanTween.value(this.gameObject, ShowAnimation, 0.5f, 1f, 0.25f).setUseEstimatedTime(false).setEase(LeanTweenType.easeOutBounce);
        LeanTween.delayedCall(1f, FadeAnimation);
        return this;
    }

    private void ShowAnimation(float value)
    {
        tk2dsprite.color = new Color(color.r, color.g, color.b, value);
        tk2dsprite.scale = new Vector3(value, value, 1);
    }

    private void ColorAnimation(float value)
    {
        tk2dsprite.color = new Color(color.r, color.g, color.b, value);
    }

    private void FadeAnimation()
    {
        LeanTween.value(this.gameObject, ColorAnimation, 1, 0, 0.25f).setUseEstimatedTime(false);
    }

    void OnDestroy()
    {
        tk2dsprite = null;
        // Cancels tweens still bound to this game object.
        LeanTween.cancel(this.gameObject);
    }
}
