using XTool;
using UnityEngine;
using warprotocol;
using BattleSystemMachine;

/// <summary>
/// 缓存列表结构
/// </summary>
public class CacheObjectData
{
    /// <summary>
    /// 对象名
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 对象路径
    /// </summary>
    public string path { get; set; }
}
