/*
 * Static helpers for common scene chores. They set layers and render queues across an object's
 * hierarchy, instantiate prefabs from Resources under a parent, and toggle box colliders under a
 * named object. They also resolve the platform's streaming-assets path and read a text file. None
 * of them keep state between calls.
 */
using System.IO;
using UnityEngine;

namespace JalbeRex.Common 
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class Tool : MonoBehaviour
    {

        public static void SetMarkLayerAllChilds(string name, GameObject obj)
        {
            obj.layer = LayerMask.NameToLayer(name);
            // GetComponentsInChildren includes obj itself. With its default arguments it skips
            // inactive descendants, so those keep their old layer.
            Transform[] ts = obj.GetComponentsInChildren<Transform>();
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer(name);
            }
        }

        public static void SetRendererLevel(int queue, GameObject obj)
        {
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            for (int i = 0, count = renderers.Length; i < count; ++i)
            {
                Renderer r = renderers[i];
                // sharedMaterial is the asset shared by every renderer that uses it, so the new
                // queue also affects other objects with the same material. Renderers without a
                // material are skipped.
                if (r.sharedMaterial != null)
                {
                    r.sharedMaterial.renderQueue = queue;
                }
            }
        }

        /// <summary>
        /// 获得Assets 目录的真实路径
        /// </summary>
        /// <returns></returns>
        public static string getRealPath()
        {
            string path = null;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    // On Android the data lives inside the APK, so the result is a jar: URL that
                    // has to be read through a web request rather than file APIs.
                    path = "jar:file://" + Application.dataPath + "!/assets";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    path = Application.dataPath + "/Raw";
                    break;
                default:
                    path = Application.dataPath + "/StreamingAssets";
                    break;
            }
            return path;
        }

        /// <summary>
        /// 加载预制体Prefab，放置在父节点下
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static GameObject LoadPrefab(string name, Transform parent)
        {
            GameObject Obj = null;
            GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
            // A missing prefab is logged and null is returned, so callers must check the result.
            if (prefab == null)
            {
                Debug.LogError("Dont LoadPrefab :"+name);
                return Obj;
            }
            Obj = GameObject.Instantiate(prefab) as GameObject;
            // Local position, rotation and scale are reset after parenting. The instance then sits
            // at the parent's origin, whatever the prefab's own transform.
            Obj.transform.parent = parent;
            Obj.transform.localPosition = Vector3.zero;
            Obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            Obj.transform.localScale = Vector3.one;
            return Obj;
        }

        /// <summary>
        /// 加载预制体Prefab，放置在父节点下
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parentPath"></param>
        /// <returns></returns>
        public static GameObject LoadPrefab(string name,string parentPath)
        {
            GameObject prefab = Resources.Load(name) as GameObject;
            GameObject newObj = GameObject.Instantiate(prefab) as GameObject;
            // Only the exact empty string skips parenting. In that case the instance keeps its
            // prefab position, since localPosition is reset only when it is parented.
            if (parentPath != string.Empty)
            {
                Transform parent = GameObject.Find(parentPath).transform;
                newObj.transform.parent = parent;
                newObj.transform.localPosition = Vector3.zero;
            }
            newObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            newObj.transform.localScale = Vector3.one;
            return newObj;
        }

        /// <summary>
        /// 那么界面隐藏，点击Collider隐藏
        /// </summary>
        /// <param name="_page"></param>
        /// <param name="_isActive"></param>
        public static void SetBoxColliderActive(string _page,bool _isActive)
        {
            // GameObject.Find returns only active objects, so colliders under an inactive page are
            // left as they are. When the page is found, the search runs twice.
            if (GameObject.Find(_page) != null)
            {
                BoxCollider[] collider = GameObject.Find(_page).GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < collider.Length;++i)
                {
                    collider[i].enabled= _isActive;
                }
            }
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="fileName"></param>
        public static string LoadFile(string fileName)
        {
            // A missing file and an empty file both yield string.Empty.
            if (File.Exists(fileName))
            {
                using (StreamReader sr = File.OpenText(fileName))
                {
                    return sr.ReadToEnd();
                }
            }
            return string.Empty;
        }
    }
}
