/*
 * Keeps a coloured hero name label over its hero. Init sets the text, the colour by side and the
 * height offset, then places the label at once, so SetHeroTran must be called before Init. Each
 * frame Update maps the hero's position through the tk2d camera to the screen and back out through
 * the NGUI camera.
 */
using UnityEngine;

namespace BattleSystemMachine
{
public class UIHeroName : MonoBehaviour {
    private float defaultTime;
    private float defaultPos;
    private Camera tkCamera;
    private Camera nguiCamera;
    private Transform cacheHeroTran;
    private Transform myCacheTran;
    private float waitTime = 0.1f;
    void Awake()
    {
        tkCamera = tk2dCamera.Instance.ScreenCamera;
        // The NGUI camera is the child named "Camera" under the first UIRoot.
        nguiCamera = UIRoot.list[0].transform.Find("Camera").GetComponent<Camera>();
        myCacheTran = transform;
        waitTime = defaultTime;
    }
    void Update()
    {
        if (cacheHeroTran != null)
        {
            ForceUpdate();
        }

    }
	public UIHeroName Init(PersonProperty HeroInfo) {
        UILabel l = GetComponent<UILabel>();
        l.text = HeroInfo.HeroProperty.Name;
        if (!HeroInfo.IsPlayer)
        {
            // Enemy names use a red-orange colour and player names a green one.
            l.color = new Color(240f/255f, 72f/ 255f, 15f/255f);
        }else
        {
            l.color = new Color(115f / 255f, 240f / 255f, 12f / 255f);
        }
		// TD actors get their label 1.6 world units above the hero, and all others 1.1.
		defaultPos = HeroInfo.AcotrType == ActorType.TD ? 1.6f : 1.1f;
        ForceUpdate();
        return this;
    }
    /// <summary>
    /// 设置 缓存Hero 坐标系
    /// </summary>
    /// <param name="tran"></param>
    /// <returns></returns>
	public UIHeroName SetHeroTran(Transform tran) {
        cacheHeroTran = tran;
        return this;
    }
    /// <summary>
    /// 设为 不活动状态
    /// </summary>
    /// <returns></returns>
    public UIHeroName InActive()
    {
        myCacheTran.gameObject.SetActive(false);
        return this;
    }
    /// <summary>
    /// 实时更新
    /// </summary>
    /// <returns></returns>
	private UIHeroName ForceUpdate() {
        //卷轴位置
        Vector3 v = new Vector3(cacheHeroTran.position.x, cacheHeroTran.position.y + defaultPos, 0);
        v = tkCamera.WorldToScreenPoint(v);
        v.z = 0;
        v = nguiCamera.ScreenToWorldPoint(v);
        myCacheTran.position = v;
        return this;
    }
    /// <summary>
    /// Drops camera and transform references when the label is destroyed.
    /// </summary>
    void OnDestroy() {
        tkCamera = null;
        nguiCamera = null;
        cacheHeroTran = null;
        myCacheTran = null;
    }
}
}
