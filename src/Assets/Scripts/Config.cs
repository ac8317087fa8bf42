/*
 * Holds global settings as mutable static fields. The int flags are read as on/off with 0 meaning
 * off, as the battle audio cache does with sound effects.
 */
using UnityEngine;

public class Config
{

    public static string IP_Intranet = "192.168.1.134";
    public static string IP_Extranet = "203.0.113.10";

    /// <summary>
    /// Read from ChannelManager.Instance when Config is first used, so that singleton must exist by
    /// then.
    /// </summary>
    public static string IP_Extranet_Login = ChannelManager.Instance.networkIP == ChannelSystem.NetType.ExternalIP ? "203.0.113.20" : "192.168.1.134";
    public static int Port_Login = 12002;//公测外网12002 内网12002

    public static int Audio_IsOpen_SoundEff = 1;
    public static int Audio_IsOpen_BJSound = 1;
    public static int Active_word_isUse = 0;
    public static int IsOpenNewLead = 0;
    public static bool IsOpenAppStorePay = false;
    public static bool IsOpenActiveCode = false;
    public static bool IsMultiServerDebug = false;
    public static int BattleSpeed = 0;
    public static bool IsOpenAutoSkill = false;
    public static bool IsIphoneX = false;
}
