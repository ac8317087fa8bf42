/// <summary>
/// Holds one entry's name, byte size, MD5 hash and version string, with no logic.
/// </summary>
public class LevelVersionData
{
	public string name{ get; set;}
	public int size{ get; set;}
	public string md5{ get; set;}
	public string version{ get; set;}
}
