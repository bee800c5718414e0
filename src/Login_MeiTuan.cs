namespace LL.Model
{
	/// <summary>
	/// The program's model of a Meituan login, which GoblaString holds.
	/// </summary>
	public class Login_MeiTuan
	{
	}
}
