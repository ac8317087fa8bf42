/*
 * Shows a brief error or warning prompt that removes itself about 1.5 seconds after its first
 * frame, or sooner when clicked. A caller instantiates it and then calls an initErrorControl
 * overload. The overload records the page underneath, fills the label, and turns off that page's
 * box colliders while enabling the prompt's own. Clicking a warning turns the page's colliders
 * back on and closes the prompt. Clicking an error closes it and reloads the game.
 */
using UnityEngine;

public class ErrorPromptControl : MonoBehaviour
{

    private GameObject _parentObject;
    private ErrorType _errorType;
    private ERRNO _errno;

    [HideInInspector]
    public bool ignoreTimeScale = true;
    bool mStarted;
    float mStartTime;

    /// <summary>
    /// Lifetime in seconds. Start sets it to 1.5 before any Update reads it.
    /// </summary>
    float delay;

    void Awake ()
    {

       ChangeLayerForCulling();
    }

    void Start ()
    {
        // When another object tagged ErrorPrompt is already present, this new prompt is destroyed.
        GameObject[] promptBoxs=GameObject.FindGameObjectsWithTag("ErrorPrompt");
	    if(promptBoxs.Length > 1)
       	 {
			Destroy(this.gameObject);
		 }
        UIEventListener.Get(this.gameObject).onClick = this.ClickButtonEffect;
	    if(_parentObject!=null)
	    {
			SetBoxColliderActive(true);
	    }
        delay = 1.5f;
	}

    void Update ()
    {
        float time = ignoreTimeScale ? RealTime.time : Time.time;

        // Example: a first frame at time 10.0 sets the expiry to 11.5, and the object is destroyed
        // on the first frame after 11.5.
        if (!mStarted) {
            mStarted = true;
            mStartTime = time + delay;
        }

        if (time > mStartTime) {
            Destroy(this.gameObject);
        }
 
	}

	public void initErrorControl(GameObject obj, ErrorType type, string str)
    {
        _parentObject = obj;
        _errorType = type;
                
        this.GetComponentInChildren<UILabel>().text = str;
        // The page's colliders go off first and then the prompt's own collider goes on, so only
        // the prompt receives clicks.
        SetBoxColliderActive(false);
        GetComponent<BoxCollider>().enabled = true;
    }

    public void initErrorControl(GameObject obj, ErrorType type, ERRNO errno)
    {
        _parentObject = obj;
        _errorType = type;
		_errno = errno;
		
        SetErrorPromptContent(_errno);
        SetBoxColliderActive(false);
        GetComponent<BoxCollider>().enabled = true;
    }

    public void initErrorControl(GameObject obj, ErrorType type, int errno)
    {
        _parentObject = obj;
        _errorType = type;
        // Shows the raw number only. Unlike the ERRNO overload, it does no text lookup.
        this.GetComponentInChildren<UILabel>().text = errno.ToString();

        SetBoxColliderActive(false);
        GetComponent<BoxCollider>().enabled = true;
    }

    void SetErrorPromptContent(ERRNO errno)
    {
        string str = getErrorStringWithErrno(errno);
        this.GetComponentInChildren<UILabel>().text = str;
    }

	public void SetErrorPromptContent(string str){
		this.GetComponentInChildren<UILabel>().text = str;
	}

    void ClickButtonEffect(GameObject Button)
    {
        // Only the instantiated prompt itself, named "ErrorPrompt(Clone)", triggers the close
        // behaviour.
        switch (Button.name)
        {
            case "ErrorPrompt(Clone)":
                clickEnter();
                break;
            default:
                break;
        }
    }

    void clickEnter()
    {
        switch (_errorType)
        {
            case ErrorType.warning:
                if (_parentObject != null)
                {
                    SetBoxColliderActive(true);
                }
                Destroy(this.gameObject);
                break;
            case ErrorType.error:
                Destroy(this.gameObject);
                GameManager.Instance.reloadGame();
                break;
        }
    }

    void SetBoxColliderActive(bool _isActive)
    {
        
        if (_parentObject==null)
        {
            Debug.Log("parent is null");
            return;
        }
        // Looks the page up again by name, so it acts on the first active object with that name.
        // GetComponentsInChildren covers only its active children.
        BoxCollider[] colliders= GameObject.Find(_parentObject.name).GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = _isActive;
        }

    }

    /// <summary>
    /// Moves the prompt into the Player layer when a camera other than tk2dCamera renders that
    /// layer, and into NGUI when no camera does. It leaves the layer unchanged when that camera is
    /// tk2dCamera.
    /// </summary>
    void ChangeLayerForCulling()
    {//计算precull的问题
        Camera _cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("Player"));
        if (_cam != null)
        {
            if (_cam.name.CompareTo("tk2dCamera") != 0)
            {
                NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
            }
        }
        else
        {
            NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("NGUI"));
        }
    
    }

    string getErrorStringWithErrno(ERRNO errno)
    {
        // Falls back to a message ending in the numeric code, such as ":1001", when the local
        // error table has no entry.
        string str = "客户端未记录该错误码:" + (int)errno;

        if (GameManager.Instance.LocalPBErrorCode.ContainsKey((int)errno))
        {
            str = GameManager.Instance.LocalPBErrorCode[(int)errno].text;
        }
        return str;
    }

}
