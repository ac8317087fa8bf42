#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace warprotocol {

    #region Enums
    /// <summary>
    ///消息ID
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "CS_MSGID")]
    public enum CS_MSGID : int {
      /// <summary>
      ///请求网关信息
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_SG", Value = 1000)] CS_REQ_MSGID_SG = 1000,
      /// <summary>
      ///中心服
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_CENT", Value = 1001)] CS_REQ_MSGID_CENT = 1001,
      /// <summary>
      ///注册
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_REG", Value = 1002)] CS_REQ_MSGID_REG = 1002,
      /// <summary>
      ///邮件服
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_MAIL", Value = 1003)] CS_REQ_MSGID_MAIL = 1003,
      /// <summary>
      ///任务服
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_QUEST", Value = 1004)] CS_REQ_MSGID_QUEST = 1004,
      /// <summary>
      ///账户
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_ACCOUNT", Value = 1005)] CS_REQ_MSGID_ACCOUNT = 1005,
      /// <summary>
      ///积分服
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_POINT", Value = 1006)] CS_REQ_MSGID_POINT = 1006,
      /// <summary>
      ///gm服
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_MSGID_GM", Value = 1111)] CS_REQ_MSGID_GM = 1111,
      /// <summary>
      ///心跳
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = "CS_REQ_HEATBEAT", Value = 2000)] CS_REQ_HEATBEAT = 2000,
    }
    #endregion
}
#endregion Designer generated code
