/*
 * Shows a level's story dialogue one line at a time, with a portrait, speaker name and voice clip.
 * The static PlayStory picks the plot for PassUIScene.passId and stores it and a completion
 * callback in static fields. OnEnable then parses that plot into per-speaker line lists, and each
 * Continue click calls NextDialogue until every line has been shown; then the callback runs and
 * the scene destroys itself. Per-user PlayerPrefs strings of the form "a,b" record which story
 * types of a pass were already handled, and FirstLoading seeds them.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;


public class StoryPlayUIScene : UIScene
{


    private UISprite Sprite_FigureIcon;
    private UILabel Label_Name;
    private UILabel Label_Dialogue;
    private AudioSource playAudio;
    /// <summary>
    /// Speaker name to that speaker's lines, in plot order; all lines of one speaker play before
    /// the next speaker's.
    /// </summary>
    private Dictionary<string, List<string>> dicDialogue;
    /// <summary>
    /// Parallel to dicDialogue: the voice clip name at the same position as each line.
    /// </summary>
    private Dictionary<string, List<string>> dicVoice;
    /// <summary>
    /// One icon per speaker, in first-appearance order, so its index matches the speaker's position
    /// when dicDialogue keys are walked.
    /// </summary>
    private List<string> listIcon;
    private TypewriterEffect typeWE;
    private Animator girlAnimator;

    int playCount;//已播放数
    int playSum;//播放总数
    static System.Action handler;//剧情播完执行的委托
    /// <summary>
    /// Set by PlayStory and read by OnEnable, so PlayStory must run before the scene is enabled.
    /// </summary>
    static PBPlotProperty plot;
    string curretnIcon;
    AudioSource currtenPlayAudio;

    protected override void AwakeInit()
    {
        adaptMode = AdaptScreenMode.TriggerPull;
        isShow = true;
        dicDialogue = new Dictionary<string, List<string>>();
        dicVoice = new Dictionary<string, List<string>>();
        listIcon = new List<string>();
        Sprite_FigureIcon = Global.FindChild<UISprite>(transform, "Sprite_FigureIcon");
        Label_Name = Global.FindChild<UILabel>(transform, "Label_Name");
        Label_Dialogue = Global.FindChild<UILabel>(transform, "Label_Dialogue");
        playAudio = Global.FindChild<AudioSource>(transform, "PlayAudio");
        GetWidget("Btn_Continue").OnMouseClick = ContinueOnClick;
        typeWE = Label_Dialogue.GetComponent<TypewriterEffect>();

    }
    void Start()
    {
        AdaptScreen();

    }

    void OnEnable()
    {
        // Everything is rebuilt from the static plot each time the scene is enabled.
        dicDialogue.Clear();
        dicVoice.Clear();
        listIcon.Clear();
        playCount = 0;
        playSum = 0;
        string[] dialogues = DataManager.Instanta.TrimEnd(plot.Dialogue,'/');
        string[] voices = DataManager.Instanta.TrimEnd(plot.Effect, '/');
        string[] icons = DataManager.Instanta.TrimEnd(plot.Icon.ToString(), '|');
        for (int i = 0; i < dialogues.Length; i++)
        {
            string dialogue = dialogues[i];
            string[] dlg = DataManager.Instanta.TrimEnd(dialogue, ':');
            // An entry without a "name:" prefix belongs to "girl"; with one, the text after the
            // colon holds the lines. E.g. "A:x|y" gives speaker A the lines x and y and adds 2 to
            // playSum.
            string characterName = "girl"; int index = 0;
            if (dlg.Length == 2) { index = 1; characterName = dlg[0]; }
            bool isNewName = !dicDialogue.ContainsKey(characterName);
            if (isNewName) dicDialogue.Add(characterName, new List<string>());
            string[] eVoice = null;
            if (voices.Length > i)//出来女孩读取的音效
            {
                string voice = voices[i];
                if (!dicVoice.ContainsKey(characterName)) dicVoice.Add(characterName, new List<string>());
                eVoice = DataManager.Instanta.TrimEnd(voice, '|');
            }
            // The icon comes from the entry where the speaker first appears, so a repeated speaker
            // keeps its first icon.
            if (isNewName) listIcon.Add(icons[i]);
            string[] everyDialogue = DataManager.Instanta.TrimEnd(dlg[index], '|');

            for (int j = 0; j < everyDialogue.Length; j++)
            {
                playSum += 1;
                dicDialogue[characterName].Add(everyDialogue[j]);//添加对话
                if (eVoice != null)
                    dicVoice[characterName].Add(eVoice[j]);//添加Audio
            }
        }
        NextDialogue();
    }
    /// <summary>
    /// 播放下一句对话
    /// </summary>
    public void NextDialogue()
    {
        // Maps the global line number to a speaker by subtracting each speaker's line count in key
        // order, relying on keys enumerating in insertion order to line up with listIcon. E.g.
        // A:[x,y], B:[z], playCount 2: A's 2 lines are not more than 2, so currentPlay becomes 0
        // and iconIndex 1; B then plays z with listIcon[1].
        int currentPlay = playCount;
        int iconIndex = 0;//图片使用icons中的下标

        if (playSum > playCount)
        {
            foreach (var item in dicDialogue.Keys)
            {
                List<string> listDialogue = dicDialogue[item];
                if (listDialogue.Count > currentPlay)
                {
                    playCount += 1;
                    string voice = string.Empty;
                    if (dicVoice.ContainsKey(item) && dicVoice[item].Count > currentPlay)
                    {
                        voice = dicVoice[item][currentPlay];
                    }
                    PlayDialoague(listDialogue[currentPlay], item, listIcon[iconIndex], voice);

                    break;
                }
                else
                {
                    currentPlay -= listDialogue.Count;
                    iconIndex += 1;
                }
            }
        }
        else
        {
            // All lines shown: run the callback, then remove the scene.
            if (handler != null)
                handler();
            GameObject.Destroy(gameObject);
        }
    }
    private void PlayDialoague(string dialogue, string figureName, string icon, string voice)
    {
        // Girl icons hide the name label and leave the portrait as it was; other icons must parse
        // as integers. E.g. "11023": 11023 % 11000 = 23, /10 = 2, giving atlas HeroActionAtlas2
        // and sprite "11023_U_Pose_00_0001".
        if (icon.Contains("girl_"))
        {
            Label_Name.gameObject.SetActive(false);
        }
        else
        {
            Sprite_FigureIcon.enabled = true;
            Label_Name.gameObject.SetActive(true);
            Sprite_FigureIcon.GetComponent<UISprite>().atlas = Resources.Load<UIAtlas>("AtlasPrefabs/HeroActionAtlas" + int.Parse(icon) % 11000 / 10);
            Sprite_FigureIcon.spriteName = icon + "_U_Pose_00_0001";
            Label_Name.text = figureName;
        }
        Label_Dialogue.text = dialogue;
        playAudio.clip = Resources.Load("cyletor/Audio/CopyStory/" + voice) as AudioClip;
        // Stops the clip still playing from the previous line before the new one starts.
        if (currtenPlayAudio != null && currtenPlayAudio.isPlaying)
            currtenPlayAudio.Stop();
        playAudio.Play();
        currtenPlayAudio = playAudio;
    }
    private void ContinueOnClick(UISceneWidget widget)
    {
        NextDialogue();
        // Runs after NextDialogue so the new text types from the start; Unity delays Destroy to
        // the end of the frame, so this still runs on the last click.
        typeWE.ResetToBeginning();
    }


    void OnDestroy()
    {
        if (girlAnimator != null)
        {
            Destroy(girlAnimator.gameObject);
        }
        Sprite_FigureIcon = null;
        Label_Name = null;
        Label_Dialogue = null;
        playAudio = null;
        typeWE = null;
        girlAnimator = null;
        base.OnDestroy();
    }
    #region 外部调用此类前,改变数据
    /// <summary>
    /// 播放剧情动画
    /// </summary>
    /// <param name="type">参数大于0,正常进入读取剧情动画!参数等于0时,不读取剧情</param>
    /// <param name="action">动画播放完毕的回调函数</param>
    public static bool PlayStory(int type, System.Action action = null)
    {
        // Stored before the early returns, so the callback is replaced even when false is
        // returned.
        handler = action;
        if (GameManager.Instance.LocalPBPlotProperty.ContainsKey(PassUIScene.passId))
        {
            plot = GameManager.Instance.LocalPBPlotProperty[PassUIScene.passId];
        }
        else
        {
            return false;
        }
        // Type 2 never plays, and a plot whose Type differs from the request returns false too.
        if (type == 2)//这里是临时的代码
        {
            return false;
        }
        if (plot.Type != type)//不符合播放类型(进入之后,播放完毕之前或者中断播放时)
        {
            return false;
        }
        // The key is the user id followed by the pass id as text; the value holds one 0/1 flag per
        // type, as FirstLoading writes it.
        string str = PlayerPrefs.GetString(GameManager.Instance.UserInfo.uid.ToString() + PassUIScene.passId.ToString());
        int[] types = DataManager.Instanta.StrConvertInts(str, ',');
        //仅播放一次剧情(允许中断)
        if (isOnePlay(types, type))
        {
            // Marks this type as handled and returns true without showing the story, so the caller
            // treats it as finished.
            types[type - 1] = 1;
            PlayerPrefs.SetString(GameManager.Instance.UserInfo.uid.ToString() + PassUIScene.passId.ToString(), types[0] + "," + types[1]);
            //不播放剧情动画
            //默认播放完毕
            Debug.LogError("旧的剧情已经被废弃");
            return true;
        }
        return false;
    }
    /// <summary>
    /// 您是否仅播放一次剧情流程
    /// true:你将仅播放一次剧情流程(允许中断)
    /// false:你将每次都播放剧情
    /// </summary>
    /// <param name="types">剧情播放状态</param>
    /// <param name="type">剧情类型</param>
    /// <returns></returns>
    static bool isOnePlay(int[] types, int type)
    {
        // With no stored flags this returns false; otherwise a 0 flag for the type means it is
        // still pending.
        if (types.Length == 0)
            return false;
        // type is 1-based: type 1 reads the first flag.
        int typeState = types[type - 1];
        //判断是否播放,是否中断
        return typeState == 0;//type为0时不被调用,type==1|2,typeState值只有1和0
    }
    /// <summary>
    /// 剧情每次都不播放
    /// </summary>
    public static void FirstLoading()
    {
        int star = 1;
        int end =126;
        // Writes "0,0" under keys uid+1 through uid+126, the keys PlayStory reads for pass ids 1
        // to 126, and sets the flag CheckFirstLoading tests.
        PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid + "firstLoading", 1);
        //剧情未播放 (00表示 正常播放,01开启时,01不播放,10入退时,10不播放)
        for (int i = star; i <= end; i++)
        {
            PlayerPrefs.SetString(GameManager.Instance.UserInfo.uid + i.ToString(), "0,0");
        }
    }
    /// <summary>
    /// 剧情每次是否都不播放
    /// </summary>
    /// <returns>
    ///false :每次都不播放
    ///true : 未实现 当false时(作用获取玩家数据缓存是否出现,正常玩家进入游戏为掌握游戏方向后才设置)
    /// </returns>
    public static bool CheckFirstLoading()
    {
        // GetInt returns 0 for a missing key, so this is true until FirstLoading has run for the
        // user.
        return PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "firstLoading") != 1 ? true : false;
    }
    #endregion
}
