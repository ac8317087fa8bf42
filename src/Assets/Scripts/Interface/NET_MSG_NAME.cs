/// <summary>
/// 网络消息名: NetworkHandle按回包的CS_CMD给出, GameBehaviour的回调按它区分消息
/// </summary>
public enum NET_MSG_NAME
{
    /// <summary>
    /// Also the fallback: NetworkHandle's msgNames.TryGetValue leaves the name as NONE for any
    /// command missing from that map.
    /// </summary>
    NONE,
    VERIFY_REQ,
    REGISTE_REQ,
    BINDREGIST_REQ,
    SET_NAME_REQ,
    NEWLEAD,
    UPDATE_FUCTION_GUIDE,
    REST_WISH,
    ACHIEVECHANGE_MESSAGE,
    MAIL_LIST_REQUEST,
    MAIL_ATTACHMENT_REQUEST,
    HERO_INFO,
}
