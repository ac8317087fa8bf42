/*
 * Passes NGUI's OnClick, OnPress and OnDrag messages on to delegates that can be assigned, and
 * hands itself to each one; events with no delegate assigned are ignored. UIScene's automatic
 * button binding skips buttons that carry this component.
 */
using UnityEngine;

/// <summary>
/// 界面上可点击的部件，NGUI 把点击、按下、拖动事件发给它
/// </summary>
public class UISceneWidget : MonoBehaviour
{
    public delegate void onMouseClick(UISceneWidget widget);
    public delegate void onMousePress(UISceneWidget widget, bool isDown);
    public delegate void onMouseDrag(UISceneWidget widget, Vector2 delta);

    public onMouseClick OnMouseClick;
    public onMousePress OnMousePress;
    public onMouseDrag OnMouseDrag;

    void OnClick()
    {
        if (OnMouseClick != null)
        {
            OnMouseClick(this);
        }
    }

    void OnPress(bool isDown)
    {
        if (OnMousePress != null)
        {
            OnMousePress(this, isDown);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (OnMouseDrag != null)
        {
            OnMouseDrag(this, delta);
        }
    }
}
