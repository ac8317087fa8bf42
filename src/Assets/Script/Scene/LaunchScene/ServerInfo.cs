/// <summary>
/// 游戏分区: Config/localserver 或 gameServer.xml 中的一项
/// </summary>
public class ServerInfo
{
	public int id { get; set; }
	public string name { get; set; }
	public string ip { get; set; }
	public int port { get; set; }
	/// <summary>
	/// 状态 ChangeAreaPageControl.SvrState: 0维护 1新服 2火爆 3新服 4合服
	/// </summary>
	public int flag { get; set; }
}
