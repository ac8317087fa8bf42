/*
 * Shows one floating damage or heal number and animates it, then hands it back to a cache. Add
 * sets the text and the two-colour gradient, restarts the scale pop, and starts two LeanTween
 * tweens on this gameObject: a rise along a spline and an alpha fade. When the fade completes, the
 * callback gives this transform to StopHP on the GameManager cache, or on the battle cache if
 * there is no GameManager. The gradient fields hold the colours chosen in Add, so TestAlpha can
 * fade them without losing their RGB.
 */
using System;
using UnityEngine;
using HPType = BattleSystemMachine.HPType;

/// <summary>
/// 血量扣血相关
/// </summary>
public class ActorHPControl : MonoBehaviour
{
    /// <summary>
    /// Found in Awake, so Add must not run before Awake.
    /// </summary>
    private tk2dTextMesh label;
    [SerializeField]
    private TweenScale tweenScale;

    private Color gradientTop = Color.white;
    private Color gradientBottom = Color.white;

    void Awake()
    {
        label = GetComponent<tk2dTextMesh>();
    }

    void OnDestroy()
    {
        // Cancels any running move or fade, so the completion callback cannot run after the object
        // is gone.
        LeanTween.cancel(gameObject);
        label = null;
        tweenScale = null;
    }

    public void Add(object obj, HPType hptype, Vector3 newPos, float stayDuration, bool isPlayer)
    {
        // A disabled instance shows nothing and starts no tweens.
        if (!enabled)
            return;

        // Any value that is neither a float nor an int stays 0 and shows as "+0" or "-0".
        float value = 0f;
        if (obj is float)
            value = (float)obj;
        else if (obj is int)
            value = (int)obj;


        // Player and non-player damage get different gradients; healing (any type other than Sub)
        // uses the same gradient for both.
        if (isPlayer)
        {
            gradientTop = hptype == HPType.Sub ? new Color(1f, 0.204f, 0.204f) : new Color(0.9570f, 1f, 0.7686f);
            gradientBottom = hptype == HPType.Sub ? new Color(0.655f, 0.1687f, 0.133f) : new Color(0.4156f, 0.8235f, 0.1098f);
        }
        else
        {
            gradientTop = hptype == HPType.Sub ? new Color(1f, 0.8901961f, 0f) : new Color(0.9570f, 1f, 0.7686f);
            gradientBottom = hptype == HPType.Sub ? new Color(0.9411765f, 0.039215688f, 0.023529412f) : new Color(0.4156f, 0.8235f, 0.1098f);
        }

        // Rounds to the nearest int and adds the sign, e.g. 12.6f with Sub gives "-13".
        label.text = hptype == HPType.Sub ? "-" + Mathf.RoundToInt(value).ToString() : "+" + Mathf.RoundToInt(value).ToString();
        label.color = gradientTop;
        label.color2 = gradientBottom;

        tweenScale.ResetToBeginning();
        tweenScale.duration = 0.3f;
        tweenScale.PlayForward();


        // Z is forced to 0, so the number always moves in the z = 0 plane.
        Vector3 pos1 = new Vector3(newPos.x, newPos.y, 0);
        Vector3 pos2 = new Vector3(newPos.x, newPos.y + 1f, 0);

        // LeanTween splines use the first and last points only as control points, so doubling each
        // end makes the path run straight from pos1 to one unit above it.
        Vector3[] path = new Vector3[]
        {
        pos1,
        pos1,
        pos2,
        pos2
        };

        Action animFinishCallback = () => {
             
            if (GameManager.Instance != null)
                GameManager.Instance.CacheManager.StopHP(transform);
            else
                BattleSystemControl.Instance.cacheManager.StopHP(transform);
        }; 
        // The move starts after the 0.3 s scale pop and ends at 0.9 s.
        LeanTween
        .moveSpline(gameObject, path, 0.6f)
        .setDelay(0.3f)
        .setEase(LeanTweenType.linear);

        // The fade runs from 0.5 s to 0.9 s, so it ends with the move, and only then is the object
        // returned to the cache.
        LeanTween.value(gameObject, TestAlpha, 1f, 0f, 0.4f)
        .setDelay(0.5f)
        .setOnComplete(animFinishCallback);
    }

    void TestAlpha(float value)
    {
        // Keeps the gradient's RGB from Add and changes only the alpha.
        label.color = new Color(gradientTop.r, gradientTop.g, gradientTop.b, value);
        label.color2 = new Color(gradientBottom.r, gradientBottom.g, gradientBottom.b, value);
    }
}
