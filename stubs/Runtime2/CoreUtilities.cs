// Stand-in for the decoder of the program's hidden strings, which the shipped build carries.
// It decodes nothing: every offset gives string.Empty, so GoblaString and GobalURL initialise.
namespace Runtime2
{
	public static class CoreUtilities
	{
		public static string DecryptString(int offset)
		{
			return string.Empty;
		}
	}
}
