/// <summary>
/// 运营商(渠道)配置: Config/cfg_debug 或 cfg_android.xml 中的一项
/// </summary>
public class CfgInfo
{
	/// <summary>
	/// 渠道号
	/// </summary>
	public int id { get; set; }
	/// <summary>
	/// 登录服务器
	/// </summary>
	public string ip { get; set; }
	public int port { get; set; }
	/// <summary>
	/// 调试版本号, 与当前版本相同时连调试服务器
	/// </summary>
	public string debugVer { get; set; }
	public string debugip { get; set; }
	public bool isdebug { get; set; }
	/// <summary>
	/// 分区列表文件
	/// </summary>
	public string serverfile { get; set; }
	/// <summary>
	/// 推荐服务器
	/// </summary>
	public int hotserver { get; set; }
}
