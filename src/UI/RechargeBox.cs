/*
 * A confirm/cancel popup that looks up its widgets by name in AwakeInit. Confirm either runs
 * commonHandler or opens the recharge panel, then runs comfirnHandler and closes the box if
 * isConfirmClose is set. ShowPrompt shows a timed message through a coroutine kept in ienum.
 */
using System.Collections;
using UnityEngine;
public class RechargeBox:UIScene
{
    public UISceneWidget CloseBtn;
    UISceneWidget Button_ToRecharge;
    public UILabel Content;
    public UILabel canelLabel;
    public UILabel confirmLabel;
    UILabel label_Prompt;

    public System.Action commonHandler;
    public System.Action<RechargeSystem.RechargeUIControl>  ToRechargeHandler;
    public System.Action comfirnHandler;


    /// <summary>
    /// Holds the running hide-prompt coroutine so a newer prompt can finish it first.
    /// </summary>
    IEnumerator ienum = null;


    /// <summary>
    /// Decides whether confirm also destroys the box; the default recharge path resets it to true.
    /// </summary>
    public bool isConfirmClose = true;

    protected override void AwakeInit()
    {
        CloseBtn = GetWidget("CloseBtn");
        Button_ToRecharge = GetWidget("Button_ToRecharge");
        Content = Global.FindChild<UILabel>(transform,"Content");
        canelLabel =Global.FindChild<UILabel>(CloseBtn.transform,"Label");
        confirmLabel = Global.FindChild<UILabel>(Button_ToRecharge.transform,"Label");
        label_Prompt = Global.FindChild<UILabel>(transform, "Label_Prompt");
        CloseBtn.OnMouseClick += CloseOnClick;
        Button_ToRecharge.OnMouseClick += ToRechargeOnClick;

    }
    public void CommonPromptBox()
    {
        canelLabel.text = "取消";
        confirmLabel.text = "確定";
    }
    IEnumerator DeltaPrompt()
    {
        yield return new WaitForSeconds(1f);
        label_Prompt.gameObject.SetActive(false);
        ienum = null;
    }
    void ShowPrompt(string context)
    {
        // Advancing the earlier enumerator past its wait runs its hide step at once, hiding the
        // label and clearing ienum before the new text is shown and a fresh one-second timer
        // starts.
        if (ienum != null)
            ienum.MoveNext();
        label_Prompt.text = context;
        label_Prompt.gameObject.SetActive(true);
        ienum = DeltaPrompt();
        StartCoroutine(ienum);
    }
    void ToRechargeOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        // A set commonHandler replaces the default recharge flow entirely.
        if (commonHandler != null)
        {
            commonHandler();
        }
        else
        {
            RechargeSystem.RechargeUIControl rechargePanel;
            // The panel is created under the first UIRoot, and ToRechargeHandler may set it up
            // before its return panel is assigned.
            rechargePanel = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
            if (ToRechargeHandler != null)
            {
                ToRechargeHandler(rechargePanel);
            }
            GameObject rechargeGo = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
            rechargePanel.SetReturnPanel(rechargeGo);

            // Opening the recharge panel forces the box to close, whatever the caller set.
            isConfirmClose = true;
        }

        if (comfirnHandler != null)
        {
            comfirnHandler();
        }

        // Passing null works because CloseOnClick does not use its widget argument.
        if (isConfirmClose)
            CloseOnClick(null);
    }

    protected override void CloseOnClick(UISceneWidget widget)
    {    

        GameManager.Instance.AudioManager.PlaySoundEffect("Return");
        Destroy(gameObject);
    }
    void OnDestroy()
    {
        CloseBtn = null;
        Button_ToRecharge = null;
        Content = null;
        canelLabel = null;
        confirmLabel = null;
        label_Prompt = null;

    }

}
