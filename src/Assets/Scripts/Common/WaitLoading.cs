/*
 * Spins a loading indicator and restarts its color tweens each time it is enabled, then destroys
 * the parent object if it stays enabled for ten seconds. Awake caches this object's tween, and
 * Start finds a second one on a sibling named "Sprite". Disabling or destroying cancels the
 * pending timeout.
 */
using UnityEngine;

public class WaitLoading : MonoBehaviour
{
    private Transform mTrans;


    /// <summary>
    /// Two full turns per second about the Z axis, in the negative direction.
    /// </summary>
    Vector3 rotationsPerSecond = new Vector3(0f, 0f, -2f);

    /// <summary>
    /// TweenColor.
    /// </summary>
    TweenColor mTweenColor;

    TweenColor mTweenColor1;

    void Awake()
    {
        this.mTweenColor = this.GetComponent<TweenColor>();
    }

    // Use this for initialization
    void Start()
    {
        this.mTrans = this.transform;
        this.mTweenColor1 = this.transform.parent.Find("Sprite").GetComponent<TweenColor>();
    }

    void OnEnable()
    {
        this.mTweenColor.ResetToBeginning();
        this.mTweenColor.PlayForward();
        // On the first enable, OnEnable runs before Start, so this second tween is still null
        // then.
        if (this.mTweenColor1)
        {
            this.mTweenColor1.ResetToBeginning();
            this.mTweenColor1.PlayForward();
        }
        if (IsInvoking("DestructAuto"))
            CancelInvoke("DestructAuto");

        Invoke("DestructAuto", 10);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        // This turns seconds into degrees per turn: at 0.016 s, 0.016 × 360 = 5.76, times -2 gives
        // -11.52 degrees this frame.
        deltaTime *= 360F;
        Quaternion rotation = Quaternion.Euler(this.rotationsPerSecond * deltaTime);
        this.mTrans.rotation = this.mTrans.rotation * rotation;
    }

    private void DestructAuto()
    {
        DestroyImmediate(transform.parent.gameObject);
    }
}
