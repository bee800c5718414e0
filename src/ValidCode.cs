using System;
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

		private static readonly Random random = new Random();

		private const string Digits = "0123456789";

		private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
		/// <summary>
		/// 创建随即码
		/// </summary>
		/// <param name="len">长度</param>
		/// <param name="ctype">类型</param>
		public ValidCode(int len, CodeType ctype)
		{
			_CodeLen = len;
			CodeT = ctype;
			// Above one half, the characters are drawn in colour and in bold.
			isColor = (float)random.NextDouble();
			isBold = (float)random.NextDouble();
			switch (CodeT)
			{
				case CodeType.Words:
					checkCode = CreateCHCheckCodes();
					break;
				case CodeType.Numbers:
					checkCode = CreateDigit();
					break;
				case CodeType.Alphas:
					checkCode = CreateAlpha();
					break;
				default:
					checkCode = CreateCode(Letters + Digits);
					break;
			}
		}

		/// <summary>
		/// _CodeLen characters taken at random from chars.
		/// </summary>
		private string CreateCode(string chars)
		{
			char[] code = new char[_CodeLen];
			for (int i = 0; i < _CodeLen; i++)
			{
				code[i] = chars[random.Next(chars.Length)];
			}
			return new string(code);
		}

		/// <summary>
		/// 创建验证码
		/// </summary>
		/// <returns></returns>
		private string CreateCHCheckCodes()
		{
			// Chinese characters from the CJK Unified Ideographs block.
			char[] code = new char[_CodeLen];
			for (int i = 0; i < _CodeLen; i++)
			{
				code[i] = (char)random.Next(0x4E00, 0x9FA6);
			}
			return new string(code);
		}

		/// <summary>
		/// 创建验证码
		/// </summary>
		/// <returns></returns>
		private string CreateDigit()
		{
			return CreateCode(Digits);
		}

		/// <summary>
		/// 大小写混合
		/// </summary>
		/// <returns></returns>
		private string CreateAlpha()
		{
			return CreateCode(Letters);
		}

		/// <summary>
		/// Twists bmp with a sine wave of the given amplitude and phase: shiftRows shifts each row
		/// sideways, otherwise each column up or down.
		/// </summary>
		private Bitmap TwistImage(Bitmap bmp, bool shiftRows, double amplitude, double phase)
		{
			Bitmap destBmp = new Bitmap(bmp.Width, bmp.Height);
			using (Graphics g = Graphics.FromImage(destBmp))
			{
				g.Clear(Color.White);
			}
			double period = shiftRows ? bmp.Height : bmp.Width;
			for (int x = 0; x < bmp.Width; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					int offset = (int)(Math.Sin(2 * Math.PI * (shiftRows ? y : x) / period + phase) * amplitude);
					int newX = shiftRows ? x + offset : x;
					int newY = shiftRows ? y : y + offset;
					if (newX >= 0 && newX < bmp.Width && newY >= 0 && newY < bmp.Height)
					{
						destBmp.SetPixel(newX, newY, bmp.GetPixel(x, y));
					}
				}
			}
			return destBmp;
		}

		public string CheckCode => checkCode;

		/// <summary>
		/// 创建校验码图片
		/// </summary>
		/// <returns></returns>
		public Stream CreateCheckCodeImage()
		{
			int charWidth = CodeT == CodeType.Words ? 24 : 16;
			Bitmap image = new Bitmap(_CodeLen * charWidth + 10, 32);
			using (Graphics g = Graphics.FromImage(image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 14, isBold > 0.5 ? FontStyle.Bold : FontStyle.Regular))
			{
				g.Clear(Color.White);
				// Background noise: grey lines and dots.
				for (int i = 0; i < 12; i++)
				{
					g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
				}
				for (int i = 0; i < image.Width * 2; i++)
				{
					g.FillRectangle(Brushes.LightGray, random.Next(image.Width), random.Next(image.Height), 1, 1);
				}
				for (int i = 0; i < checkCode.Length; i++)
				{
					Color color = isColor > 0.5 ? Color.FromArgb(random.Next(160), random.Next(160), random.Next(160)) : Color.Black;
					using (Brush brush = new SolidBrush(color))
					{
						g.DrawString(checkCode[i].ToString(), font, brush, 4 + i * charWidth, random.Next(2, 6));
					}
				}
			}
			Bitmap twisted = TwistImage(image, true, 2 + random.NextDouble() * 2, random.NextDouble() * 2 * Math.PI);
			image.Dispose();
			MemoryStream ms = new MemoryStream();
			twisted.Save(ms, ImageFormat.Png);
			twisted.Dispose();
			ms.Position = 0;
			return ms;
		}
	}
}
