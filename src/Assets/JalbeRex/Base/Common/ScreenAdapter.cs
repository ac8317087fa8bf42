/*
 * Rescales UI layouts built for a 1024×614 reference resolution to fit the actual screen. Awake
 * compares the screen's width ratio with its height ratio and stores the difference as a factor.
 * Init(string) can first sort this object's direct children into an item list and a background
 * list. Init() then walks the listed objects and stretches their children's x positions, and
 * scale, by that factor. Awake must run before Init, since both adapters read the factor it
 * stores.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalbeRex.Common
{
    /// <summary>
    /// 屏幕适配组件
    /// </summary>
    public class ScreenAdapter : MonoBehaviour
    {
        /// <summary>
        /// 引用到素材的屏幕分辨率理论值
        /// </summary>
        public static float resolutionWidth = 1024;
        public static float resolutionHeight = 614;

        /// <summary>
        /// These are the screen-to-reference ratios per axis, and Multiple is ScaleX/ScaleY. For
        /// 1280×720, ScaleX = 1.25, ScaleY ≈ 1.173 and Multiple ≈ 1.066.
        /// </summary>
        private float ScaleX;
        private float ScaleY;
        private float Multiple;

        /// <summary>
        /// 需要适配的项
        /// </summary>
        [SerializeField]
        private List<GameObject> _adapterItemList = new List<GameObject>();

        /// <summary>
        /// 这些GameObject即使设置了scale.y，在实际运行过程中是不起作用的
        /// </summary>
        [SerializeField]
        private List<GameObject> _adapterBGList = new List<GameObject>();
        /// <summary>
        /// 需要适配幅度
        /// </summary>
        public bool _isAdjust = true;

        private void Awake()
        {
            ScaleX = (float)Screen.width / resolutionWidth;
            ScaleY = (float)Screen.height / resolutionHeight;
            Multiple = ScaleX / ScaleY;
            // This check can only switch adjusting on. A ratio within 1% of square leaves the
            // field at whatever it already holds.
            if (Mathf.Abs(Multiple - 1) > 0.01)
            {
                _isAdjust = true;
            }
        }

        void Start()
        {
            
        }

        
        /// <summary>
        /// Each call multiplies positions and scales again, so calling it twice compounds the
        /// change.
        /// </summary>
        public void Init()
        {
            foreach (GameObject item in _adapterItemList)
            {
                ItemAdapter(item);
            }
            foreach (GameObject item in _adapterBGList)
            {
                BackgroundAdapter(item);
            }
        }

        //为某一节点进行动态绑定
        public void Init(string bgName)
        {
            // Only direct children are sorted. Every call appends, so repeated calls add duplicate
            // entries that Init() then adjusts twice.
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).name == bgName)
                {
                    _adapterBGList.Add(transform.GetChild(i).gameObject);
                }
                else
                {
                    _adapterItemList.Add(transform.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// Item 层适配
        /// </summary>
        /// <param name="item"></param>
        public void ItemAdapter(GameObject item)
        {
            if (_isAdjust && item.transform.childCount > 0)
            {
                for (var i = 0; i < item.transform.childCount; ++i)
                {
                    //只要高度比(>1)适配比例小就自动调整scale.y
                    if (ScaleX < ScaleY)
                    {
                        item.transform.GetChild(i).localScale = Multiple * item.transform.GetChild(i).localScale;
                    }
                    item.transform.GetChild(i).localPosition = new Vector3(Multiple * item.transform.GetChild(i).localPosition.x, item.transform.GetChild(i).localPosition.y, item.transform.GetChild(i).localPosition.z);
                }
            }
        }

        /// <summary>
        /// Background 背景图适配
        /// </summary>
        /// <param name="ground"></param>
        public void BackgroundAdapter(GameObject ground)
        {
            if (_isAdjust && ground.transform.childCount>0)
            {
                for (var i = 0; i < ground.transform.childCount;++i)
                {
                    Transform tx = ground.transform.GetChild(i);
                    // Only the x scale is stretched and the z scale is forced to 1, so backgrounds
                    // widen or narrow without changing height.
                    ground.transform.GetChild(i).localScale = new Vector3(Multiple * tx.localScale.x, tx.localScale.y, 1);
                    ground.transform.GetChild(i).localPosition = new Vector3(Multiple * tx.localPosition.x, tx.localPosition.y, tx.localPosition.z);
                }
            }
        }
    }
}
