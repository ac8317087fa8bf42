/*
 * Base behaviour for panels that talk to the server. SendRequest shows the loading overlay and
 * starts an 8-second timer that hides it. Response dispatches successful packages to
 * ResponseHandler, or shows the error code, but only while a request timer is pending.
 */
using System.Collections;
using UnityEngine;
using warprotocol;

public class UINetwork : MonoBehaviour
{
    /// <summary>
    /// 计时器
    /// </summary>
    private IEnumerator timerIEnum;
    private bool isResponse = true;

    public IEnumerator TimerHandler(float delta, System.Action handler1)
    {
        yield return new WaitForSeconds(delta);
        if (handler1 != null)
        {
            handler1();
        }
    }

    public virtual void SendRequest()
    {
        isResponse = false;
        UIManager.Instance.LoadNetwork(true);

        timerIEnum = TimerHandler(8f, CannelDisableTouchPanel);
        StartCoroutine(timerIEnum);
    }

    protected virtual void ResponseHandler(SCPackage package)
    {
    }

    public void Response(SCPackage package)
    {
        isResponse = true;


        if (timerIEnum != null)
        {
            // Resumes the timer past its wait at once, which runs CannelDisableTouchPanel while
            // timerIEnum is still set, so the overlay is hidden. Clearing timerIEnum first would
            // skip that.
            timerIEnum.MoveNext();
            timerIEnum = null;

            if (package.head.errno == 0)
            {
                ResponseHandler(package);
            }
            else
            {
				GameObject obj= Resources.Load<GameObject>(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox]);
				NGUITools.AddChild(UIManager.Instance.FindParent(this.transform, "Camera"), obj).GetComponent<PromptBox>().Set("错误码:" + package.head.errno, 2, 40, true);
            }
        }
    }

    void CannelDisableTouchPanel()
    {
        if (timerIEnum != null)
        {
            UIManager.Instance.LoadNetwork(false);
        }
    }
}
