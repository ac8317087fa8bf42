public partial class Item
{
	public int id;

	/// <summary>
	/// Held quantity, compared against required counts in upgrade checks.
	/// </summary>
	public int num;

	public int type;
}
