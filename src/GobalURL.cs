/*
 * Holds two read-only URL strings, set once by the static constructor before first use.
 */
namespace SELDAZO.Common
{
	public class GobalURL
	{
		public static readonly string URL_Explain;

		public static readonly string URL_Help;

		static GobalURL()
		{
			URL_Explain = Runtime2.CoreUtilities.DecryptString(712);
			URL_Help = Runtime2.CoreUtilities.DecryptString(808);
		}
	}
}
