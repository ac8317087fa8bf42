/*
 * Drives a cost confirmation dialog. Awake looks up child widgets by fixed paths and sets
 * localized button captions, so Init must be called after Awake to fill in the content, cost and
 * count and to store the callbacks. Either button passes the tips toggle's state to its callback,
 * marks the dialog for removal and plays the scale tween backwards. ClearALl then destroys the
 * object only if a button was pressed.
 */
using UnityEngine;

public class CostTips : MonoBehaviour
{
    UILabel label_content;
    UILabel label_cost;
    UILabel label_num;
    UIButton canelBtn;
    UIButton okBtn;
    UIToggle toggle;

    CostTipsDelegate okDelegate;
    CostTipsDelegate cancelDelegate;

    TweenScale tweenScale;

    bool isDestory;
    bool isShowTips;
    void Awake()
    {
        tweenScale = transform.Find("ContentContainer").GetComponent<TweenScale>();
        label_content = transform.Find("ContentContainer/ContentLabel").GetComponent<UILabel>();
        label_cost = transform.Find("ContentContainer/CostLabel").GetComponent<UILabel>();
        label_num = transform.Find("ContentContainer/NumLabel").GetComponent<UILabel>();
        canelBtn = transform.Find("ContentContainer/CancelBtn").GetComponent<UIButton>();
        okBtn = transform.Find("ContentContainer/OKBtn").GetComponent<UIButton>();
        toggle = transform.Find("ContentContainer/TipsContainer/bgImg").GetComponent<UIToggle>();

        transform.Find("ContentContainer/OKBtn/NameLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("CostTips_ok");
        transform.Find("ContentContainer/CancelBtn/NameLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("CostTips_cancel");
    }

    public void Init(int cost, int num, string content, CostTipsDelegate okDel, CostTipsDelegate canelDel)
    {
        label_content.text = content;
        label_cost.text = cost.ToString();
        // The CostTips_ci language string is a format template that takes num as {0}.
        label_num.text = string.Format(GameManager.Instance.GetLanguageString("CostTips_ci"), num);
        okDelegate = okDel;
        cancelDelegate = canelDel;
    }

    public void OnClickClose()
    {
        if (cancelDelegate != null)
        {
            // Callbacks receive toggle.value, which is whether the tips box is checked.
            cancelDelegate(toggle.value);
        }
        isDestory = true;
        tweenScale.PlayReverse();
    }

    public void OnClickOK()
    {
        if (okDelegate != null)
        {
            okDelegate(toggle.value);
        }
        isDestory = true;
        tweenScale.PlayReverse();
    }

    public void ClearALl()
    {
        // Does nothing before a button click, so calling it when the tween finishes opening leaves
        // the dialog on screen.
        if (isDestory)
            Destroy(gameObject);
    }
}
