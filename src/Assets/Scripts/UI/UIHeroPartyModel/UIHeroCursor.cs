/*
 * Keeps one cursor object that carries a hero model while it is being dragged. The instance getter
 * creates the object on first access, and Awake stores it in mInstance. Set moves the cursor under
 * a parent and loads a model. Update then moves the cursor to the mouse position each frame while
 * a model exists. Clear removes the model but keeps the cursor object.
 */
using UnityEngine;

/// <summary>
/// 拖拽上阵英雄时跟随手指的英雄模型
/// </summary>
public class UIHeroCursor : MonoBehaviour
{
    public enum UICursorBehaviorType
    {
        None,
        AddBehavior,    //从英雄列表拖出:上阵
        ExitBehavior    //从阵型格子拖出:下阵
    }

    private static UIHeroCursor mInstance;
    public static UIHeroCursor instance
    {
        get
        {
            if (mInstance == null)
            {
                // AddComponent runs Awake at once, which sets mInstance before the getter returns
                // it.
                new GameObject("UIHeroCursor").AddComponent<UIHeroCursor>();
            }
            return mInstance;
        }
    }

    public UICursorBehaviorType mUICursorBehavior = UICursorBehaviorType.None;

    private GameObject actor;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        // mInstance is only reset when it still points to this object.
        if (mInstance == this)
        {
            mInstance = null;
        }
        actor = null;
    }

    void Update()
    {
        if (actor == null)
            return;
        // The camera is picked by the cursor's layer so that the screen-to-world conversion
        // matches the camera that draws it; the current z is kept.
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        if (cam == null)
            return;
        Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
    }

    /// <summary>
    /// 把光标放到 parent 下,heroModelID 大于0时显示该英雄模型
    /// </summary>
    public static void Set(Transform parent, int heroModelID = 0, bool flipX = false, int layer = 0)
    {
        UIHeroCursor cursor = instance;
        // Any earlier model is destroyed first, so the cursor carries at most one.
        cursor.DestroyActor();
        cursor.transform.parent = parent;
        cursor.transform.localScale = Vector3.one;
        cursor.gameObject.layer = layer;
        // With an id of zero or less the cursor is still moved under the parent but stays empty,
        // and Update does nothing.
        if (heroModelID <= 0)
            return;

        // For example, id 12 loads Prefabs/BattleSystem/Hero/Actor12; if there is no such prefab
        // the cursor stays empty.
        GameObject prefab = Resources.Load<GameObject>("Prefabs/BattleSystem/Hero/Actor" + heroModelID);
        if (prefab == null)
            return;
        cursor.actor = Instantiate(prefab) as GameObject;
        cursor.actor.transform.parent = cursor.transform;
        cursor.actor.transform.localPosition = Vector3.zero;
        cursor.actor.transform.localScale = Vector3.one;
        cursor.actor.layer = layer;
        tk2dSprite sprite = cursor.actor.GetComponent<tk2dSprite>();
        if (sprite != null)
        {
            sprite.scale = new Vector3(100, 100, 1);
            sprite.FlipX = flipX;
        }
    }

    /// <summary>
    /// Unlike Set, this does not create the cursor when it does not exist.
    /// </summary>
    public static void Clear()
    {
        if (mInstance != null)
        {
            mInstance.DestroyActor();
        }
    }

    private void DestroyActor()
    {
        if (actor != null)
        {
            Destroy(actor);
            actor = null;
        }
    }
}
