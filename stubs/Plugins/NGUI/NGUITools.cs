// Stand-in for NGUI's NGUITools: adding children and sprites under a parent, the active state and layer of
// objects, finding a script up the hierarchy and the camera that draws a layer.
using UnityEngine;

public static class NGUITools
{
    // A new empty child, on the parent's layer.
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Place(parent, go);
        return go;
    }

    // A copy of the prefab as a child, named as a copy ("(Clone)", which the game's callers look for or strip), at the
    // parent's origin, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Place(parent, go);
        return go;
    }

    static void Place(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth)
    {
        GameObject child = AddChild(go);
        child.name = "Sprite";
        UISprite sprite = child.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.depth = depth;
        return sprite;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] found = t.GetComponents<T>();
            if (found.Length > 0) return found[0];
        }
        return null;
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    public static void SetActive(GameObject go, bool state)
    {
        if (go) go.SetActive(state);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    // The camera whose culling mask holds the layer.
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Camera.allCameras)
            if (cam != null && (cam.cullingMask & mask) != 0) return cam;
        return null;
    }
}
