/*
 * Gathers Win32 window-message, hit-test and class-style constants with P/Invoke declarations for
 * four user32.dll functions. Forms use these to handle raw messages or call the window manager
 * directly.
 */
using System;
using System.Runtime.InteropServices;

namespace SELDAZO.Common
{
	public class MyWin32
	{
		public const int WM_ERASEBKGND = 20;

		public const int WM_LBUTTONDOWN = 513;

		public const int WM_LBUTTONUP = 514;

		public const int WM_LBUTTONDBLCLK = 515;

		public const int WM_WINDOWPOSCHANGING = 70;

		public const int WM_PAINT = 15;

		public const int WM_CREATE = 1;

		public const int WM_ACTIVATE = 6;

		public const int WM_NCCREATE = 129;

		public const int WM_NCCALCSIZE = 131;

		public const int WM_NCPAINT = 133;

		public const int WM_NCACTIVATE = 134;

		public const int WM_NCLBUTTONDOWN = 161;

		public const int WM_NCLBUTTONUP = 162;

		public const int WM_NCLBUTTONDBLCLK = 163;

		public const int WM_NCMOUSEMOVE = 160;

		/// <summary>
		/// Windows sends WM_NCHITTEST to ask which part of the window is under the cursor. Replying
		/// with an HT value below, for example HTCAPTION, makes that spot act as the title bar, and
		/// the edge and corner values make it act as a resize border.
		/// </summary>
		public const int WM_NCHITTEST = 132;

		public const int HTLEFT = 10;

		public const int HTRIGHT = 11;

		public const int HTTOP = 12;

		public const int HTTOPLEFT = 13;

		public const int HTTOPRIGHT = 14;

		public const int HTBOTTOM = 15;

		public const int HTBOTTOMLEFT = 16;

		public const int HTBOTTOMRIGHT = 17;

		public const int HTCAPTION = 2;

		public const int HTCLIENT = 1;

		public const int WM_FALSE = 0;

		public const int WM_TRUE = 1;

		/// <summary>
		/// Used together, these add a drop shadow: OR CS_DropSHADOW into the GetClassLong result
		/// for GCL_STYLE and pass the new value to SetClassLong.
		/// </summary>
		public const int CS_DropSHADOW = 131072;

		public const int GCL_STYLE = -26;

		/// <summary>
		/// Calling ReleaseCapture and then sending WM_NCLBUTTONDOWN with HTCAPTION lets a drag
		/// anywhere on a form move the window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();

		/// <summary>
		/// The change applies to the window class, so every window of that class is affected, not
		/// only hwnd.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetClassLong(IntPtr hwnd, int nIndex);
	}
}
