/*
 * Drives the defeat panel through chained calls that each return the same instance. Awake plays
 * the defeat sound. Init wires the OK and replay buttons so that each plays a click, calls its
 * callback with the panel, and destroys the panel. The other calls set the user icon and level and
 * add hero tiles. It sends no network request and keeps no state apart from the two callbacks.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic;
using BattleSystemMachine;
using warprotocol;
 
public class UIRecordFailManager : MonoBehaviour {

    [SerializeField]private UISprite heroIcon;
    [SerializeField]private UILabel txtHeroLv;	
    [SerializeField]private UILabel txtHeroExp;	
    [SerializeField]private UISlider heroExpSlider;	
	[SerializeField]private UIGrid gridRoot; 
	[SerializeField]private GameObject btnOK;					
	[SerializeField]private GameObject btnReplay;					
	[SerializeField]private GameObject heroItem;					

    /// <summary>
    /// Read when a button is clicked, so they can be set before or after Init.
    /// </summary>
    private Action<GameObject> ButtonOKCallBack;
    private Action<GameObject> ButtonReplayCallBack;

    void Awake()
    {
        GameManager.Instance.BattleAudioCache.PlaySoundEffect(Battle.Audio.AudioName.BattleFail, 7);
    }

    void OnDestroy() 
    {
        heroIcon = null;
        txtHeroLv = null;
        txtHeroExp = null;
        heroExpSlider = null;
        gridRoot = null;
        btnOK = null;
        heroItem = null; 
        btnReplay = null;

        ButtonReplayCallBack = null;
        ButtonOKCallBack = null;
    }

    public UIRecordFailManager Init()
    { 
        // Both buttons are wired with no null check, so btnOK and btnReplay must both be assigned.
        // Any onClick handler already on them is replaced.
        UIEventListener.Get(btnOK).onClick = (GameObject go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
            if (ButtonOKCallBack != null) {
                ButtonOKCallBack(gameObject); 
            }            
            GameObject.Destroy(gameObject);
        };

        UIEventListener.Get(btnReplay).onClick = (GameObject go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
            if (ButtonReplayCallBack != null)
            {
                ButtonReplayCallBack(gameObject);
            }
            GameObject.Destroy(gameObject);
        };

        return this;
    }

    public UIRecordFailManager SetUserIcon(int iconId)
    {
        heroIcon.spriteName = iconId.ToString();
        return this;
    }

    /// <summary>
    /// Shows only the level, with empty experience text and an empty bar.
    /// </summary>
    public UIRecordFailManager SetUserLv(int lv) {
        txtHeroLv.text = "Lv:" + lv.ToString();
        txtHeroExp.text = string.Empty;
        heroExpSlider.value = 0; 

        return this;
    }

    #region 按钮回调  
    public UIRecordFailManager SetButtonEvent(Action<GameObject> callback)
    {
        ButtonOKCallBack = callback; 

        return this;
    }

    public UIRecordFailManager SetButtonRePlayEvent(Action<GameObject> callback)
    {
        ButtonReplayCallBack = callback; 

        return this;
    }
    #endregion 

    /// <summary>
    /// Adds one tile per hero under gridRoot with its icon and quality frame, then repositions the
    /// grid. Tiles are added to any already there.
    /// </summary>
    public UIRecordFailManager SetWinHero(List<ActorProperty> heroList)
    {
        for (int i = 0, length = heroList.Count; i < length; i++) 
        {
            int id = heroList[i].HeroProperty.ID;
            string icon = heroList[i].HeroProperty.IconId.ToString();
            string qulityColor = SelectQulityColor(heroList[i].HeroProperty.Qulity);

            GameObject go = NGUITools.AddChild(gridRoot.gameObject, heroItem);
            go.transform.localPosition = Vector2.zero;
            go.transform.Find("Qulity").GetComponent<UISprite>().spriteName = qulityColor;
            go.GetComponent<UISprite>().spriteName = icon;
            go.SetActive(true);
        }
        gridRoot.Reposition();
         
        return this;

    }

	/// <summary>
	/// The quality-to-frame mapping matches the victory panel's. Values outside 1 to 6 give an
	/// empty sprite name.
	/// </summary>
	private string SelectQulityColor(int qulity)
	{ 
		string str = string.Empty;
        switch (qulity) {
            case 1:
                str = "200307"; break;
            case 2:
                str = "200308"; break;
            case 3:
                str = "200309"; break;
            case 4:
                str = "200310"; break;
            case 5:
                str = "200311"; break;
            case 6:
                str = "23299"; break;
            default:break; 
        } 
		return str;
	} 
}
