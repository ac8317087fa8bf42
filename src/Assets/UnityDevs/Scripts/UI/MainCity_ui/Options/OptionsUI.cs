/*
 * Fills a player options panel from the profile and the audio flags each time it is enabled, then
 * sends every button click through one handler that chooses its action by the clicked object's
 * name. Toggle buttons flip a child "Gou" marker and store its state in PlayerPrefs. The audio
 * toggles use keys prefixed with the uid and copy the stored value into Config. The avatar and
 * nickname flows open sub-panels and send a network request. The change is applied locally only
 * when onMessageSuccessCallback receives the matching command, and HeadIconGou carries the chosen
 * avatar from the click, through the confirm button, to that callback.
 */
using Common.Audio;
using UnityEngine;
using GameData;
using warprotocol;

public class OptionsUI : GameBehaviour
{
    public GameObject OptionsInfo;
    /// <summary>
    /// 修改玩家信息
    /// </summary>
    public GameObject ChangeNickname;
    /// <summary>
    /// 修改玩家头像
    /// </summary>
    public GameObject ChangeHeadIcon;

    /// <summary>
    /// The avatar tile picked last in the "Heads" grid; the HeadIcon case sets it, OkHeadBtn needs
    /// it non-null before sending, and it is read again when the server confirms.
    /// </summary>
    GameObject HeadIconGou;
    /// <summary>
    /// Refreshes the header and audio markers every time the panel is shown, so values changed
    /// elsewhere appear when it is reopened.
    /// </summary>
    void OnEnable()
    {
        OptionsInfo.transform.Find("Top/LV").GetComponent<UILabel>().text = string.Format("LV.{0}", GameManager.Instance.UserInfo.lv);
        OptionsInfo.transform.Find("Top/VIPIcon/CurrVIPText").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.vipLv.ToString();
        // Computed in float so that, for example, exp 30 of nextExp 120 fills the bar to 0.25
        // instead of the integer result 0.
        OptionsInfo.transform.Find("Top/LvBar").GetComponent<UISlider>().value = (float)GameManager.Instance.UserInfo.exp / (float)GameManager.Instance.UserInfo.nextExp;
        OptionsInfo.transform.Find("Top/LvBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.UserInfo.exp, GameManager.Instance.UserInfo.nextExp);
        OptionsInfo.transform.Find("Top/PlayerName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
        OptionsInfo.transform.Find("Top/PlayerIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        OptionsInfo.transform.Find("Top/UIDText").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.uid.ToString();
        // A marker is shown only when its flag equals exactly 1; any other stored value shows the
        // option as off.
        OptionsInfo.transform.Find("Down/BackGroundMusicBtn/Gou").gameObject.SetActive(Config.Audio_IsOpen_BJSound == 1);
        OptionsInfo.transform.Find("Down/BackGroundSoundBtn/Gou").gameObject.SetActive(Config.Audio_IsOpen_SoundEff == 1);
    }
    /// <summary>
    /// Behavior is chosen by go.name, so renaming an object in the scene changes which case runs
    /// for it.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        // Close plays its own sound in the CloseBtn case, so the generic click sound is skipped
        // for it.
        if (go.name != "CloseBtn")
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

        // The marker is flipped before the switch, so each case below reads activeSelf as the new
        // state.
        if (go.name == "BackGroundMusicBtn" || go.name == "VoiceChatNoticeBtn" || go.name == "DefenseNoticeBtn" || go.name == "BackGroundSoundBtn" || go.name == "ResourceNoticeBtn" || go.name == "ActivityNoticeBtn")
            go.transform.Find("Gou").gameObject.SetActive(!go.transform.Find("Gou").gameObject.activeSelf);
        switch (go.name)
        {
            case "CampaignBtn"://章程
                break;
            case "BackGroundMusicBtn"://背景音乐
                // Audio keys are per account: uid 1001 gives the key "1001BJSound".
                string key1 = GameManager.Instance.UserInfo.uid.ToString();
                if (go.transform.Find("Gou").gameObject.activeSelf)
                {
                    PlayerPrefs.SetInt(key1 + "BJSound", 1);
                    GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.MainViewBJ);
                }
                else
                {
                    PlayerPrefs.SetInt(key1 + "BJSound", 0);
                    GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                }

                // Reads back the value just written, so Config matches the stored preference.
                Config.Audio_IsOpen_BJSound = PlayerPrefs.GetInt(key1 + "BJSound");
                break;
            case "BackGroundSoundBtn"://背景音效
                string key2 = GameManager.Instance.UserInfo.uid.ToString();
                if (go.transform.Find("Gou").gameObject.activeSelf)//选中
                {
                    PlayerPrefs.SetInt(key2 + "SoundEff", 1);
                }
                else
                {

                    PlayerPrefs.SetInt(key2 + "SoundEff", 0);
                }
                Config.Audio_IsOpen_SoundEff = PlayerPrefs.GetInt(key2 + "SoundEff");
                break;
            case "ResourceNoticeBtn"://资源满载通知
                // Notice preferences use fixed keys with no uid prefix, so every account on the
                // device shares them.
                if (go.transform.Find("Gou").gameObject.activeSelf)//选中
                {
                    PlayerPrefs.SetInt("ResourceNotice", 1);
                }
                else
                {

                    PlayerPrefs.SetInt("ResourceNotice", 0);
                }
                break;
            case "ActivityNoticeBtn"://活动开始通知
                if (go.transform.Find("Gou").gameObject.activeSelf)//选中
                {
                    PlayerPrefs.SetInt("ActivityNotice", 1);
                }
                else
                {

                    PlayerPrefs.SetInt("ActivityNotice", 0);
                }
                break;
            case "DefenseNoticeBtn"://防御开始提示
                if (go.transform.Find("Gou").gameObject.activeSelf)//选中
                {
                    PlayerPrefs.SetInt("DefenseNotice", 1);
                }
                else
                {

                    PlayerPrefs.SetInt("DefenseNotice", 0);
                }
                break;
            case "VoiceChatNoticeBtn"://语音聊天提示
                if (go.transform.Find("Gou").gameObject.activeSelf)//选中
                {
                    PlayerPrefs.SetInt("VoiceChatNotice", 1);
                }
                else
                {

                    PlayerPrefs.SetInt("VoiceChatNotice", 0);
                }
                break;
            case "SwitchAccountBtn"://切换账号
                // Restarts the channel session before the data layer handles the account switch.
                ChannelManager.Instance.mChannel.Reboot();
                DataManager.Instanta.OnSwitchAccount();
                break;
            case "ChangeIconBtn"://更改玩家头像
                // Marks only the tile whose sprite name matches the current iconId; if no tile
                // matches, none is marked.
                for (int i = 0; i < ChangeHeadIcon.transform.Find("Heads").childCount; i++)
                {
                    ChangeHeadIcon.transform.Find("Heads").GetChild(i).Find("Gou").gameObject.SetActive(false);
                    if (ChangeHeadIcon.transform.Find("Heads").GetChild(i).GetComponent<UISprite>().spriteName == GameManager.Instance.UserInfo.iconId.ToString())
                        ChangeHeadIcon.transform.Find("Heads").GetChild(i).Find("Gou").gameObject.SetActive(true);
                }
                ChangeHeadIcon.SetActive(true);
                break;
            // All avatar tiles share the name HeadIcon, and selection is exclusive: every marker
            // is cleared before the clicked tile is marked.
            case "HeadIcon":
                for (int i = 0; i < ChangeHeadIcon.transform.Find("Heads").childCount; i++)
                    ChangeHeadIcon.transform.Find("Heads").GetChild(i).Find("Gou").gameObject.SetActive(false);
                go.transform.Find("Gou").gameObject.SetActive(true);
                HeadIconGou = go;
                break;
            case "OkHeadBtn"://修改头像确定
                // Nothing is sent until a tile has been picked.
                if (HeadIconGou == null)
                    return;
                LoadNetWork();
                // The tile's sprite name is parsed as the avatar id, so sprite names must be
                // integer strings or int.Parse throws.
                GameManager.Instance.NetworkManager.SendUpdateUserHeadReq(int.Parse(HeadIconGou.transform.GetComponent<UISprite>().spriteName));

                break;
            case "ChangeNameBtn"://更改玩家昵称
                // When updateNameNum is above zero, the prompt shows the diamond cost of another
                // rename.
                if (GameManager.Instance.UserInfo.updateNameNum > 0)
                {
                    ChangeNickname.transform.Find("TiShiText").GetComponent<UILabel>().text = string.Format("再次修改暱稱需要{0}鑽石", GameManager.Instance.updateNameDiamond);
                }
                ChangeNickname.transform.Find("HeadIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
                ChangeNickname.SetActive(true);
                break;
            case "OkNicknameBtn"://确定修改昵称
                // The checks run in order: empty name, line break, diamond balance, then each
                // shielded word. The first one that fails shows a prompt and returns without
                // sending.
                if (ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.Length == 0)
                {
                    GameObject eObj = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                    eObj.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "請輸入暱稱.");
                    return;
                }
                else if (ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.IndexOf("\n") > -1)
                {
                    GameObject eObj = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                    eObj.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "暱稱格式錯誤.");
                    return;
                }
                else if (GameManager.Instance.updateNameDiamond > GameManager.Instance.UserInfo.diamond) //判断修改所需钻石 是否足够
                {
                    PromptBox eObj = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], this.transform).GetComponent<PromptBox>();
                    eObj.Set("修改暱稱所需鑽石不足", 2);
                    return;
                }
                else
                {
                    // Uses a substring match, so a name that contains any shield entry anywhere in
                    // it is rejected.
                    foreach (PBshieldProperty data in GameManager.Instance.localPBshield.shieldList)
                    {
                        if (ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.IndexOf(data.name) > -1)
                        {
                            GameObject eObj = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                            eObj.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "暱稱包含敏感詞彙.");
                            return;
                        }
                    }

                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendUpdateUserNameReq(ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text);
                }
                break;
            case "OkAmendBtn"://确定修改昵称
                // Sends the current input text as it is; none of the OkNicknameBtn checks run in
                // this case.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendUpdateUserNameReq(ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text);
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                // Hides the button's parent, so each close button must sit directly under the
                // panel it closes.
                go.transform.parent.gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Applies profile changes only after the server acknowledges the matching request, then
    /// refreshes this panel and the main city header.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE://成功修改用户头像
                // Reads the selected tile's sprite name again instead of a stored id, so
                // HeadIconGou must still point to the chosen tile when the reply arrives.
                GameManager.Instance.UserInfo.iconId = int.Parse(HeadIconGou.transform.GetComponent<UISprite>().spriteName);
                OptionsInfo.transform.Find("Top/PlayerIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                MainCityManarge.Instance.SetUserInfo();
                ChangeHeadIcon.SetActive(false);
                break;
            case CS_CMD.CS_REQ_CMD_SET_NAME:
                // Diamonds are deducted locally only when updateNameNum is above zero, and the
                // balance is clamped, so 50 minus a cost of 100 leaves 0, not -50.
                if (GameManager.Instance.UserInfo.updateNameNum > 0)
                {
                    GameManager.Instance.UserInfo.diamond -= GameManager.Instance.updateNameDiamond;
                    if (GameManager.Instance.UserInfo.diamond < 0)
                    {
                        GameManager.Instance.UserInfo.diamond = 0;
                    }
                    ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtXiuGName), GameManager.Instance.updateNameDiamond);
                }
                // The name is taken from the input label when the reply arrives, so it reflects
                // whatever the field holds at that moment.
                GameManager.Instance.UserInfo.name = ChangeNickname.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text;
                OptionsInfo.transform.Find("Top/PlayerName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
                XTool.XDebug.Log("xxxx" + GameManager.Instance.UserInfo.name);
                MainCityManarge.Instance.SetUserInfo();
                ChangeNickname.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Drops the references and asks Unity to unload assets that are no longer referenced once the
    /// panel is destroyed.
    /// </summary>
    void OnDestroy()
    {
        OptionsInfo = null;
        ChangeNickname = null;
        ChangeHeadIcon = null;
        HeadIconGou = null;
        Resources.UnloadUnusedAssets();
    }
}
