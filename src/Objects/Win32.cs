/*
 * Declares Windows API structures with sequential layout so the marshaller passes fields in
 * declared order, together with flag enums and the user32, gdi32 and uxtheme entry points. Each
 * function is a direct call with no state kept. Handles from GetWindowDC and OpenThemeData must be
 * released by the caller with ReleaseDC and CloseThemeData.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    /// <summary>
    /// The Windows API structures and functions (user32, gdi32, uxtheme) that the controls call.
    /// </summary>
    public static class Win32
    {
        #region Structures

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Field order must stay left, top, right, bottom to match the native rectangle; right
            /// and bottom are exclusive, so width is Right − Left.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            /// <summary>
            /// Grows the rectangle by x on the left and right and by y on the top and bottom;
            /// negative values shrink it.
            /// </summary>
            public void Inflate(int x, int y)
            {
                // For example, (10, 10, 50, 30) with Inflate(2, 1) becomes (8, 9, 52, 31): the
                // width grows by 2x and the height by 2y.
                Left -= x;
                Top -= y;
                Right += x;
                Bottom += y;
            }
        }

        /// <summary>
        /// The leading part of the WM_NCCALCSIZE parameters: the proposed window rectangle, which
        /// the handler replaces with the client rectangle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NCCALCSIZE_PARAMS
        {
            /// <summary>
            /// Only the leading rectangle is declared, so marshalling this struct reads and writes
            /// just the first 16 bytes of the message's parameter block.
            /// </summary>
            public RECT rgrc0;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ScrollInfoStruct
        {
            /// <summary>
            /// Must hold the struct's marshalled size, seven ints or 28 bytes, before GetScrollInfo
            /// is called.
            /// </summary>
            public int cbSize;
            /// <summary>
            /// Chooses which fields the call fills, from the ScrollInfoMask flags.
            /// </summary>
            public int fMask;
            public int nMin;
            public int nMax;
            public int nPage;
            public int nPos;
            public int nTrackPos;
        }

        /// <summary>
        /// The EM_SHOWBALLOONTIP parameter; the strings are passed as UTF-16 pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct EDITBALLOONTIP
        {
            /// <summary>
            /// Must be set to the struct's marshalled size before the message is sent.
            /// </summary>
            public int cbStruct;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszTitle;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszText;
            public int ttiIcon;
        }

        #endregion

        #region Enumerations

        [Flags]
        public enum ScrollInfoMask
        {
            /// <summary>
            /// Flags combine; for example, SIF_RANGE | SIF_POS is 0x0005 and asks for the range and
            /// the position.
            /// </summary>
            SIF_RANGE = 0x0001,
            SIF_PAGE = 0x0002,
            SIF_POS = 0x0004,
            SIF_TRACKPOS = 0x0010
        }

        public enum ScrollBarDirection
        {
            /// <summary>
            /// Passed as the int fnBar argument of GetScrollInfo.
            /// </summary>
            SB_HORZ = 0
        }

        #endregion

        #region user32

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Returns nonzero on success; only the fields chosen by fMask are filled.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetScrollInfo(IntPtr hWnd, int fnBar, ref ScrollInfoStruct lpsi);

        [DllImport("user32.dll")]
        public static extern int GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// The context covers the whole window, including the non-client area, and must be released
        /// with ReleaseDC on the same handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #endregion

        #region gdi32

        [DllImport("gdi32.dll")]
        public static extern int ExcludeClipRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        #endregion

        #region uxtheme

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenThemeData(IntPtr hWnd, string classList);

        [DllImport("uxtheme.dll")]
        public static extern int CloseThemeData(IntPtr hTheme);

        [DllImport("uxtheme.dll")]
        public static extern int IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId);

        [DllImport("uxtheme.dll")]
        public static extern int DrawThemeParentBackground(IntPtr hWnd, IntPtr hdc, ref RECT prc);

        /// <summary>
        /// Passing IntPtr.Zero as the clip rectangle draws without extra clipping.
        /// </summary>
        [DllImport("uxtheme.dll")]
        public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, IntPtr pClipRect);

        [DllImport("uxtheme.dll")]
        public static extern int GetThemeBackgroundContentRect(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pBoundingRect, out RECT pContentRect);

        #endregion
    }
}
