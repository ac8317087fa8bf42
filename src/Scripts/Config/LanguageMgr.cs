using System.IO;
using System.Linq;
using GameData;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 语言包管理：文本取自启动时读入的 PBLanguage 表（GameManager 随登录场景才有）
/// </summary>
public class LanguageMgr : MonoBehaviour
{
    static System.Collections.Generic.Dictionary<string, string> texts;

    /// <summary>
    /// 加载语言包（启动时即要用到提示文字，先于其它配置表读取）
    /// </summary>
    public void LoadLanguage()
    {
        DontDestroyOnLoad(gameObject);
        // 安卓包内的 StreamingAssets 只能用 WWW 读
        WWW data = new WWW(JalbeRex.Common.Tool.getRealPath() + "/PBData/PBLanguage.pbd");
        while (!data.isDone) { }
        texts = Serializer.Deserialize<PBLanguage>(new MemoryStream(data.bytes)).LanguageList.ToDictionary(p => p.ID, p => p.text);
    }

    /// <summary>
    /// 取键对应的文本，表中没有此键时为空串
    /// </summary>
    public static string Get(string key)
    {
        return texts.TryGetValue(key, out string text) ? text : string.Empty;
    }
}
