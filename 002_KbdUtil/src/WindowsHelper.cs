/*
 * Wraps user32 calls that find top-level windows by class name, read or change their show state,
 * and send them a registered message. The nested _POINT, _RECT and _WindowPlacement classes mirror
 * the native POINT, RECT and WINDOWPLACEMENT layouts, so GetWindowPlacement can fill them in
 * place. Callers pass the handle from FindAWindow into the other methods, and a zero handle is
 * passed on unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace KbdUtil
{
    class WindowsHelper
     {
	    // PInvoke for FindWindow
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(String  className, String windowName);


		#region PInvokes for GetWindowPlacement

        [DllImport("user32.dll")]
        public static extern int GetWindowPlacement(IntPtr hWnd, [In, Out] _WindowPlacement lpwndpl);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool GetClientRect(IntPtr hWnd, ref _RECT lpRect);
        
		#region PInvokes for SendMessages
        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        public static extern uint SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
	#endregion
        /// <summary>
        /// Passes a null window name, so only the class name is matched. When no such window
        /// exists, the native call returns a zero handle.
        /// </summary>
        public IntPtr FindAWindow(string className)
        {
            return FindWindow( className, null);
        }

        /// <summary>
        /// The GetWindowPlacement result is not checked. If the call fails, showCmd keeps its
        /// default 0 and the method reports not minimized.
        /// </summary>
        public bool IsWindowMinimized(IntPtr hwnd)
        {
            _WindowPlacement wndPlacement = new _WindowPlacement();
            GetWindowPlacement(hwnd, wndPlacement);
            if (wndPlacement.showCmd == (long)WindowShowStyle.ShowMinimized)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// For a minimized window, the restore rectangle's width and height are compared with the
        /// work area's Right and Bottom edges. For a normal window, its left and top must be 0 and
        /// its right must reach the work area's right edge; the bottom is not checked. Example: a
        /// restore rectangle (0,0,1920,1040) against a 1920 by 1040 work area at the origin gives
        /// true in either branch. A maximized window returns false.
        /// </summary>
        public bool IsWindowFullSize(IntPtr hWnd)
        {
            System.Drawing.Rectangle screenRect;
            _WindowPlacement wndPlacement = new _WindowPlacement();
            int result = GetWindowPlacement( hWnd, wndPlacement);
            if ( result == 0 )
            {
                return false;
            }
	        if( wndPlacement.showCmd == (Int64)WindowShowStyle.ShowMinimized)
            {
                _RECT normalRect = wndPlacement.normalPosition;
               screenRect = System.Windows.Forms. Screen.PrimaryScreen.WorkingArea;
                if(( normalRect.Right - normalRect.Left == screenRect.Right )
                    && ( normalRect.Bottom-normalRect.Top == screenRect.Bottom ))
                {
                    return true;
                }
            }
            else if( wndPlacement.showCmd == (long)WindowShowStyle.ShowNormal )
            {
                screenRect = System.Windows.Forms. Screen.PrimaryScreen.WorkingArea;
                if(wndPlacement.normalPosition.Left == 0
                    && wndPlacement.normalPosition.Top ==0
                    && wndPlacement.normalPosition.Right == screenRect.Right)
                {
                            return true;

                }
            }
            return false;
        }
        public bool ShowAWindow(IntPtr hWnd, WindowShowStyle nCmdShow)
        {
			return ShowWindow( hWnd, nCmdShow);
        }

        /// <summary>
        /// RegisterWindowMessage returns the same identifier for the same string in every process,
        /// so the receiver can recognise it. SendMessage then blocks until that window has handled
        /// it, and its result is discarded.
        /// </summary>
        public void SendMessages(IntPtr hWnd, string msgText, int wParam, int lParam)
        {
		    uint msg = RegisterWindowMessage( msgText );
	
	        SendMessage( hWnd, msg, wParam, lParam );
        }
		#endregion

		#region _WindowPlacement structure
		[StructLayout(LayoutKind.Sequential)]
        public class _POINT
        {
            public int x;
            public int y;

            public _POINT()
            {
            }

            public _POINT(int x, int y)
            {
                this.x = x; this.y = y;
            }
        }
		[StructLayout(LayoutKind.Sequential)]
        public class _RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public _RECT()
            {
            }

            public _RECT(int left, int top, int right, int bottom)
            {
                this.Left = left; this.Top = top; this.Right = right; this.Bottom = bottom;
            }
        }

		[StructLayout(LayoutKind.Sequential)]
        public class _WindowPlacement
        {
            public int length;
            public int flags;
            public int showCmd;
            public _POINT minPosition;
            public _POINT maxPosition;
            public _RECT normalPosition;

            public _WindowPlacement()
            {
                // WINDOWPLACEMENT requires length to hold the structure size before the call, so
                // each instance sets it on construction.
                length = Marshal.SizeOf(this);
            }

        }

#endregion
    }
}
