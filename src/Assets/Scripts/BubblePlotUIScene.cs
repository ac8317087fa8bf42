/*
 * Plays a sequence of speech bubbles for the current pass. PlayStory checks a per-user, per-pass
 * flag in PlayerPrefs, and on first play it stores the callback and the parent of the position
 * markers, then opens the panel. AwakeInit reads the bubble entry for PassUIScene.passId into
 * PlotProvide, which splits text, positions and delays on '|'. NextDialogue shows one entry at a
 * time: it places the bubble over the marker named by that entry, sizes it to the text and runs
 * again after the entry's delay; after the last entry it calls the stored callback and destroys
 * the panel. FirstLoading seeds the flags, and CheckFirstLoading reports whether that seeding has
 * been done.
 */
using System;
using UnityEngine;
using GameData;

public class BubblePlotUIScene : UIScene
{
    private static PBPlotProperty plot;
    /// <summary>
    /// 主界面的Label
    /// </summary>
    private UILabel Label_Dialogue;
    /// <summary>
    /// 语音
    /// </summary>
    private AudioSource playAudio;
    /// <summary>
    /// 主界面的背景sprite
    /// </summary>
    private UISprite Sprite_floor;
    /// <summary>
    /// 初始化数据的Provide
    /// </summary>
    PlotProvide provide;
    /// <summary>
    /// 获得一个Transform记录有用参与，节省性能消耗
    /// </summary>
    private Transform trans;
    /// <summary>
    /// 动画的执行回数
    /// </summary>
    private int playCount;
    /// <summary>
    /// 动画的回合总数
    /// </summary>
    private int playSum;
    /// <summary>
    /// 临时记录口式人
    /// </summary>
    private string curretnIcon;
    /// <summary>
    /// 临时记录当前音源
    /// </summary>
    private AudioSource currtenPlayAudio;
    /// <summary>
    /// 进行要执行的动画，记忆内存开销
    /// </summary>
    private static Action handler;

    /// <summary>
    /// Set by PlayStory; SetPos finds markers under it and the camera among its parent's children.
    /// </summary>
    private static Transform _enemyPosParent; 

    /// <summary>
    /// One bubble step: text, voice name, marker name as a number, and the delay passed to
    /// TimerHandler.
    /// </summary>
    private struct PlotData
    {
        public string content;
        public string voice;
        public int pos;
        public int delay;
    }
    /// <summary>
    /// 剧情的相关试玩排列，将string格式转化为自己需要的信息
    /// </summary>
    private class PlotProvide
    {
        private string[] contentArrs;
        private string[] voiceArrs;
        private int[] posArrs;
        private int[] delayArrs;
        /// <summary>
        /// The arrays are read by the same index; voiceArrs gets one empty slot per text, and
        /// nothing here fills it.
        /// </summary>
        public PlotProvide(PBBubblePlotProperty property)
        {
            this.contentArrs = DataManager.Instanta.TrimEnd(property.des, '|');
            this.posArrs = DataManager.Instanta.StrConvertInts(property.pos , '|');
            this.delayArrs = DataManager.Instanta.StrConvertInts(property.delay, '|');
            voiceArrs = new string[contentArrs.Length];
        }
        public PlotData GetDataByIndex(int index)
        {
            // Spaces are stripped from the text; positions and delays need at least as many
            // entries as texts, or indexing throws.
            PlotData data = new PlotData()
            {
                content = contentArrs[index].Replace(" ", string.Empty),
                pos = posArrs[index],
                voice = voiceArrs[index],
                delay = delayArrs[index],
            };

            return data;
        }
        public int ContentCount
        {
            get
            {
                return contentArrs.Length;
            }
        }
    }
    protected override void AwakeInit()
    {
        // The adapt mode is set before Start calls AdaptScreen, and the first step is shown right
        // away.
        adaptMode = AdaptScreenMode.TriggerPull;
        trans = Global.FindChild<Transform>(transform, "Frame");
        Sprite_floor = trans.GetComponent<UISprite>();
        Label_Dialogue = Global.FindChild<UILabel>(trans, "Label_Content");
        playAudio = trans.GetComponent<AudioSource>();
        PBBubblePlotProperty property = GameManager.Instance.LocalPBBubblePlotProperty[PassUIScene.passId];
        //关卡的初始化
        provide = new PlotProvide(property);
        this.playSum = provide.ContentCount;
        NextDialogue(null);//首次执行动画剧情
    }
    void Start()
    {
        AdaptScreen();
    }
    /// <summary>
    /// Shows entry playCount, then advances it; with 3 entries the calls show 0, 1 and 2, and the
    /// fourth runs handler and destroys the panel. The string parameter lets the method be passed
    /// to TimerHandler as its callback.
    /// </summary>
    public void NextDialogue(string s = null)//这个参数不知道是干什么用的
    {
        if (playSum > playCount)
        {
            PlotData data = provide.GetDataByIndex(playCount++);
            Debug.Log("playSum:" + playSum);
            PlayDialoague(data);
        }
        else
        {
            if (handler != null)
            {
                handler();
            }
            Destroy(this.gameObject);
        }
    }
    private void PlayDialoague(PlotData data)
    {
        SetPos(data.pos.ToString());
        // Loads the clip by voice name under cyletor/Audio/CopyStory/ and stops the source still
        // playing before starting it.
        playAudio.clip = Resources.Load("cyletor/Audio/CopyStory/" + data.voice) as AudioClip;
        if (currtenPlayAudio != null && currtenPlayAudio.isPlaying)
        {
            currtenPlayAudio.Stop();
        }
        playAudio.Play();
        currtenPlayAudio = playAudio;

        // First the label resizes freely to measure the text's single-line width; text wider than
        // 182 then wraps at 182, and Delay sizes the frame once the label has its new height.
        Label_Dialogue.overflowMethod = UILabel.Overflow.ResizeFreely;
        Label_Dialogue.text = data.content;
        int width = Label_Dialogue.width;
        //这个判断语句是找到泡泡跟对话框适应，分情况，对话多少的时候，控制泡泡的大小，文字多重新找适应
        if (width > 182)
        {
            Label_Dialogue.overflowMethod = UILabel.Overflow.ResizeHeight;
            Label_Dialogue.width = 182;
            Invoke("Delay", 0); //回调函数，用来延迟0秒
        }
        else
        {
            // The frame is the label size plus 20 in width and 40 in height, e.g. a 150 by 30
            // label gives a 170 by 70 frame.
            Sprite_floor.width = width + 20;//这个地方的width都是UISprite或者label中的属性，这个地方的设定是敢到称定的width属性才能改变
            Sprite_floor.height = Label_Dialogue.height + 40;
        }
        StartCoroutine(TimerHandler(data.delay, NextDialogue));//队一个打印当前时间的方法，至于唱多久，传值进去
    }
    private void Delay()
    {
        Sprite_floor.height = Label_Dialogue.height + 40;
        Sprite_floor.width = Label_Dialogue.width + 20;
    }
    private void StaticDelay()
    {
    }
    
    /// <summary>
    /// Turns the marker's world position into a 0..1 viewport point, then into coordinates centered
    /// on the screen; e.g. width 1280 and viewport x 0.75 give 960 - 640 = 320. The bubble is then
    /// moved 20 right and 140 up.
    /// </summary>
    private void SetPos(string posName)
    {
        Transform EnemyPos = Global.FindChild<Transform>(_enemyPosParent, posName);
        Camera cam = _enemyPosParent.parent.GetComponentInChildren<Camera>();
        Vector3 temPos = cam.WorldToViewportPoint(EnemyPos.position);
        float endPosX = temPos.x * UIManager.Instance.ScreenRealWidth - UIManager.Instance.ScreenRealWidth / 2;
        float endPosY = temPos.y * UIManager.Instance.ScreenRealHeight - UIManager.Instance.ScreenRealHeight / 2;
        trans.localPosition =  new Vector3(endPosX + 20, endPosY + 140, 0);
    }
    /// <summary>
    /// 相当于一个点击事件
    /// </summary>
    /// <param name="widget"></param>
    private void ContinueOnClick(UISceneWidget widget)
    {
        NextDialogue();
    }
    void OnDestroy()
    {
        Label_Dialogue = null;
        playAudio = null;
        Sprite_floor = null;
        trans = null;
        base.OnDestroy();
    }
    /// <summary>
    /// 这个接口，首次开启动画的时候调用
    /// </summary>
    /// <param name="action"></param>
    /// <returns></returns>
    public static bool PlayStory(Action action, Transform enemyPosParent)
    {
        // Returns false when this pass has no bubble entry, and nothing is opened.
        if (!GameManager.Instance.LocalPBBubblePlotProperty.ContainsKey(PassUIScene.passId))
        {
            return false;
        }
        // The key is the uid followed by the pass id; its value holds two comma-separated flags,
        // and type 1 uses the first one.
        string typeString = PlayerPrefs.GetString(GameManager.Instance.UserInfo.uid.ToString() + PassUIScene.passId.ToString());
        int[] visTypes = DataManager.Instanta.StrConvertInts(typeString, ',');
        int type = 1;
        if (isOnePlay(visTypes, type))
        {
            handler = action;//给委托赋值
            _enemyPosParent = enemyPosParent;
            visTypes[type - 1] = 1;
            // Writes back both flags, so the stored value needs at least two entries.
            PlayerPrefs.SetString(GameManager.Instance.UserInfo.uid.ToString() + PassUIScene.passId.ToString(), visTypes[0] + "," + visTypes[1]);
            UIManager.Instance.SetVisible<BubblePlotUIScene>("Panel_BubblePlot");
            return true;
        }
        return false;
    }
    private static bool isOnePlay(int[] types, int type)
    {
        // An empty flag array counts as already played; otherwise a flag of 0 in slot type - 1
        // means not played yet.
        if (types.Length == 0)
        {
            return false;
        }
        int dataType = types[type - 1];
        return dataType == 0;
    }
    //进入游戏的时候就判断是否是首次登陆
    public static void FirstLoading()
    {
        // Sets the user's firstLoading marker and writes "0,0" for pass ids 1 through 126, in the
        // same key format PlayStory reads.
        int start = 1;
        int lenght = 126;//为什么要用这个固定长度，是不是为了随后的协议修改，修改的时候，清除掉，不然泡泡关卡中会出现卡顿
        PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid + "firstLoading", 1);
        for (int i = start; i <= lenght; i++)
        {
            PlayerPrefs.SetString(GameManager.Instance.UserInfo.uid + i.ToString(), "0,0");//存在每次登陆游戏的默认数据的唯一记录
        }
    }
    /// <summary>
    /// 通过图谁的id，判断是第几次重新登陆游戏进来的
    /// </summary>
    /// <returns></returns>
    public static bool CheckFirstLoading()
    {
       // True until FirstLoading has stored 1; PlayerPrefs.GetInt returns 0 for a key that does
       // not exist.
       return PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "firstLoading") != 1;
        
    }
}
