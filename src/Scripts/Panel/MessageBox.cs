/*
 * Fills a dialog with a title, a message and either one centre button or a left/right pair, hiding
 * the buttons not in use. Each shown button runs its callback, if any, and then immediately
 * destroys the whole dialog. Awake must run before Show, because it caches the button labels that
 * Show writes to.
 */
using System;
using UnityEngine;

/// <summary>
/// 提示框弹出界面
/// </summary>
public class MessageBox : GameBehaviour {

	[SerializeField] UILabel txtTitle;

	[SerializeField] UILabel txtContent;

    [SerializeField] GameObject btnLeft;

    [SerializeField] GameObject btnRight;

    [SerializeField] GameObject btnCenter;

    UILabel txtLeftBtn;
    UILabel txtCenterBtn;
    UILabel txtRightBtn;

	void Awake () {
        txtLeftBtn = btnLeft.transform.Find("Label").GetComponent<UILabel>();
        txtCenterBtn = btnCenter.transform.Find("Label").GetComponent<UILabel>();
        txtRightBtn = btnRight.transform.Find("Label").GetComponent<UILabel>();
	}

	/// <summary>
	/// 提示框信息
	/// </summary>
	/// <param name="strTitle">strTitle.</param>
	/// <param name="msg">Message.</param>
	/// <param name="callback">Callback.</param>
	public void Show(string strTitle, string btn, string msg ,Action callback)
	{
		// Every string argument must be non-null, since Trim is called on each.
		txtTitle.text = strTitle.Trim();
        txtCenterBtn.text = btn.Trim();
		txtContent.text = msg.Trim();
        // Assigning onClick replaces any earlier handler, so a repeated Show does not stack
        // callbacks.
        UIEventListener.Get(btnCenter).onClick=delegate(GameObject go) {
            if(callback!=null)
                callback();
            // FindInParents walks up from the clicked button to the MessageBox root. The callback
            // runs before the destroy, so it still sees the dialog.
            GameObject.DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        btnLeft.SetActive(false);
        btnRight.SetActive(false);
	}

    /// <summary>
    /// 提示框信息
    /// </summary>
    /// <param name="title">Title.</param>
    /// <param name="msg">Message.</param>
    /// <param name="leftCallback">Left callback.</param>
    /// <param name="rightCallback">Right callback.</param>
    public void Show(string title, string btnL, string btnR, string msg, Action leftCallback, Action rightCallback) {
        txtTitle.text = title.Trim();
        txtContent.text = msg.Trim();
        txtLeftBtn.text = btnL.Trim();
        txtRightBtn.text = btnR.Trim();
        UIEventListener.Get(btnLeft).onClick = delegate (GameObject go) {
            if (leftCallback != null)
                leftCallback();
            GameObject.DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        UIEventListener.Get(btnRight).onClick = delegate (GameObject go) {
            if (rightCallback != null)
                rightCallback();
            GameObject.DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        btnCenter.SetActive(false);
    }

    /// <summary>
    /// 玩法警告界面
    /// </summary>
    public void ShowWarnTwo(string title, string btnL, string btnR, string msg, Action leftCallback, Action rightCallback) {
        // Forwards its arguments unchanged to the two-button Show.
        Show(title, btnL, btnR, msg, leftCallback, rightCallback);
    }
}
