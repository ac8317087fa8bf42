/*
 * Caches the sprite and label on the child objects named Base and Name, plus this object's own
 * sprite, and drops all three references on destroy.
 */
using UnityEngine;

public class UIHeroLuckItem : MonoBehaviour {

    UISprite luckIcon;
    UILabel luckName;
    
    UISprite luckMask;

    void Awake()
    {
        luckIcon = transform.Find("Base").GetComponent<UISprite>();
        luckName = transform.Find("Name").GetComponent<UILabel>();

        luckMask = GetComponent<UISprite>();
    }

    void OnDestroy()
    {
        luckIcon = null;
        luckName = null;
        luckMask = null;
    }

}
