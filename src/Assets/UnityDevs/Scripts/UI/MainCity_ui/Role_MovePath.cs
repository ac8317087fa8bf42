/*
 * Moves a character sprite along a path and swaps its walking frames as it goes. A legacy
 * Animation clip moves the character along the path, and a UISpriteAnimation supplies the walking
 * frames. Start and OnEnable seek the clip to AnimationTime, which Update advances every frame.
 * TurnTo picks the frame set and facing from an integer code. Update hides the sprite and its
 * TalkText child once the character passes a left-side x limit that depends on the clip's name,
 * and shows the sprite again once it is back to the right of that limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色出口动画
/// </summary>
public class Role_MovePath : MonoBehaviour {

    /// <summary>
    /// 角色名称 根据名称找对应动画资源
    /// </summary>
    public string RoleName;
    /// <summary>
    /// 动画播放到第几秒
    /// </summary>
    public float AnimationTime;
    private Animation myAnimation;
    /// <summary>
    /// 播放速度
    /// </summary>
    public int Speed = 1;
    void Start()
    {
        myAnimation = GetComponent<Animation>();
        // Seeks the current clip's state to the saved time so playback resumes where it left off
        // rather than from zero.
        myAnimation[myAnimation.clip.name].time = AnimationTime;
        myAnimation[myAnimation.clip.name].speed = Speed;
        myAnimation.Play();
    }

    /// <summary>
    /// 0 非站立
    /// 1 水平方向定位
    /// 2 站立
    /// </summary>
    public void TurnTo(int i)
    {
        switch (i)
        {
            case 0:
                // Codes 0 and 2 share the _U_Run_03 frames but differ in facing: 0 turns 180
                // degrees about Y, and 2 resets the rotation.
                GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_03", RoleName);
                transform.eulerAngles = new Vector3(0,180,0);
                break;
            case 1:
                GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_01", RoleName);
                break;
            case 2:
                transform.eulerAngles = Vector3.zero;
                GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_03", RoleName);
                Animation anim = GetComponent<Animation>();
                // Only ShopAnimation and PubAnimation schedule a speech bubble, after 6 and 7
                // seconds respectively.
                if (anim.clip.name == "ShopAnimation")
                {
                    Invoke("WaitSpeak", 6);
                }
                if (anim.clip.name == "PubAnimation")
                {
                    Invoke("WaitSpeak", 7);
                }
                break;
            case 3:
                GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_02", RoleName);
                break;
            case 4:
                GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_01", RoleName);
                break;
            default:
                break;
        }
    }

    private void OnEnable()
    {
        Animation anim = GetComponent<Animation>();
        // Re-seeks on re-enable, using the time that Update kept accumulating.
        anim[anim.clip.name].time = AnimationTime;
    }

    private void WaitSpeak()
    {

        transform.Find("TalkText").gameObject.SetActive(true);
        // The integer upper bound of Random.Range is exclusive, so with Count 5 the key is 1 to 5;
        // entries must be keyed from 1 to Count.
        var randomIndex = Random.Range(1, GameManager.Instance.LocalPBNPCTellDictionary.Count + 1);
        transform.Find("TalkText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBNPCTellDictionary[randomIndex].txt;
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Keeps the sprite frame animation in step with application focus.
        if (focusStatus)
            GetComponent<UISpriteAnimation>().Play();
        else
            GetComponent<UISpriteAnimation>().Pause();
    }
    // Update is called once per frame
    void Update()
    {
        // Keeps counting even while hidden, so OnEnable can resume at the right point.
        AnimationTime += Time.deltaTime;
        if (transform.localPosition.x < -800&& GetComponent<UISprite>().enabled==true)
        {
            transform.Find("TalkText").gameObject.SetActive(false);
            GetComponent<UISprite>().enabled = false;
        }
        if (transform.localPosition.x < -640 && myAnimation.clip.name == "ShopAnimation")
        {
            transform.Find("TalkText").gameObject.SetActive(false);
            GetComponent<UISprite>().enabled = false;
        }
        if (transform.localPosition.x < -490 && myAnimation.clip.name == "PubAnimation")
        {
            transform.Find("TalkText").gameObject.SetActive(false);
            GetComponent<UISprite>().enabled = false;
        }
        // The same limits as the hiding checks above: -640 for shop, -490 for pub, -800 otherwise.
        float showX = myAnimation.clip.name == "ShopAnimation" ? -640 : (myAnimation.clip.name == "PubAnimation" ? -490 : -800);
        if (transform.localPosition.x > showX && GetComponent<UISprite>().enabled==false)
            GetComponent<UISprite>().enabled = true;
    }
    /// <summary>
    /// Waits the given seconds, then faces forward, re-enables the Animation and switches to the
    /// _U_Run_03 frames.
    /// </summary>
    IEnumerator PlayOutDelay(float time)
    {
        yield return new WaitForSeconds(time);
        transform.eulerAngles = Vector3.zero;
        myAnimation.enabled = true;
        transform.GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}_U_Run_03", RoleName);
    }
}
