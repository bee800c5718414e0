using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SELDAZO.Common
{
	/// <summary>
	/// ValidCode 的摘要说明。
	/// </summary>
	public class ValidCode
	{
		/// <summary>
		/// 类型
		/// </summary>
		public enum CodeType
		{
			/// <summary>
			/// Explicit values fix each member's number, so reordering the list does not change
			/// what a stored or cast integer means.
			/// </summary>
			Words = 0,
			Numbers = 1,
			Characters = 2,
			Alphas = 3
		}

		private int _CodeLen;
		private CodeType CodeT;
		private readonly float isColor;
		private readonly float isBold;

		private string checkCode = "";
		/// <summary>
		/// 创建随即码
		/// </summary>
		/// <param name="len">长度</param>
		/// <param name="ctype">类型</param>
		public ValidCode(int len, CodeType ctype)
		{
		}

		/// <summary>
		/// 创建验证码
		/// </summary>
		/// <returns></returns>
		private string CreateCHCheckCodes()
		{
			return null;
		}

		/// <summary>
		/// 创建验证码
		/// </summary>
		/// <returns></returns>
		private string CreateDigit()
		{
			return null;
		}

		/// <summary>
		/// 大小写混合
		/// </summary>
		/// <returns></returns>
		private string CreateAlpha()
		{
			return null;
		}

		private Bitmap bolt(Bitmap bmp, bool sm_flag, double a, double s)
		{
			return null;
		}

		public string CheckCode => null;

		/// <summary>
		/// 创建校验码图片
		/// </summary>
		/// <returns></returns>
		public Stream CreateCheckCodeImage()
		{
			return null;
		}
	}
}
