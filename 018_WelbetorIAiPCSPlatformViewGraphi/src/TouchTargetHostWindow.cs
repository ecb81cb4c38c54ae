using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Native child window a touch target puts over itself so that it receives the mouse before
    /// native windows under it (Windows only). Its messages reach the touch target through
    /// MessageHook.
    /// </summary>
    public class TouchTargetHostWindow : HwndHost
    {
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;

        private readonly int hostHeight;
        private readonly int hostWidth;
        private IntPtr hwndHost;

        public TouchTargetHostWindow(double height, double width)
        {
            this.hostHeight = Convert.ToInt32(height);
            this.hostWidth = Convert.ToInt32(width);
        }

        /// <summary>
        /// Handle of the hosted native window.
        /// </summary>
        public IntPtr HwndHost
        {
            get { return this.hwndHost; }
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            this.hwndHost = CreateWindowEx(0, "static", string.Empty, WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS,
                0, 0, this.hostWidth, this.hostHeight, hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            return new HandleRef(this, this.hwndHost);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
            this.hwndHost = IntPtr.Zero;
        }

        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(int dwExStyle, string lpszClassName, string lpszWindowName, int style,
            int x, int y, int width, int height, IntPtr hwndParent, IntPtr hMenu, IntPtr hInst, IntPtr pvParam);

        [DllImport("user32.dll", EntryPoint = "DestroyWindow", CharSet = CharSet.Unicode)]
        private static extern bool DestroyWindow(IntPtr hwnd);
    }
}
