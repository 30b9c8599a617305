/*
 * Wraps a raw window handle so it can be passed wherever an IWin32Window owner is expected, and
 * hands it back unchanged.
 */
using System;
using System.Windows.Forms;

namespace Branovex.Library.WinForms
{
	public class WindowWrapper : System.Windows.Forms.IWin32Window
	 {
		private IntPtr _hwnd;

		public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}
		
		#region IWin32Window Members

		public IntPtr Handle
		{
			get{ return _hwnd;}
		}

		#endregion
	}
}
