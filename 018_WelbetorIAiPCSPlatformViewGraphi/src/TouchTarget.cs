using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Implements a TouchTarget class inherit from TaskControlBase.
    /// </summary>
    [DoNotSupportTagObject]
    [SuppressDataLinkPropertyPage(SupressDataLinkPropertyPage.HidePagesSet)]
    [ComponentInfoAttribute(typeof(TouchTarget), "TouchTarget", "TouchTargetDesc", @"Icons\TouchTargetNormalImage.xaml")]
    [Editor(typeof(TouchTargetPropertyDialog), typeof(ComponentEditor))]
    public class TouchTarget : TaskControlBase, IRequireGraphicViewEx, IManageDelayedData, IDraggable
    {
        private TouchTargetHostWindow touchTargetHostWindow;
        private bool isTrackingMouseEvent = false;
        private ReleaseMouseDelegate releaseMouseDelegate;
        private IGraphicViewEx graphicViewEx;
        private int localZIndex;
        private static LineStyleConverter lineStyleConverter = new LineStyleConverter();
        private bool isItReleaseClicked;
        private IEnumerable<FrameworkElement> clipToBoundsParents;
        private static bool alwaysUseWin32 = false;
        private const int VK_LBUTTON = 0x01;
        private const int KEY_PRESSED = 0x8000;

        /// <summary>
        /// constructor.
        /// </summary>
        public TouchTarget()
        {
            releaseMouseDelegate = new ReleaseMouseDelegate(ReleaseMouse);
            this.Loaded += new RoutedEventHandler(TouchTarget_Loaded);
            this.Unloaded += new RoutedEventHandler(TouchTarget_Unloaded);
            LayoutConstructor();
        }

        /// <summary>
        /// These metadata overrides give this control its own default size, a 1-pixel border and a
        /// default stroke brush. They also route changes into the child visuals built in
        /// UpdateTemplateOnInitialized.
        /// </summary>
        static TouchTarget()
        {
            FrameworkPropertyMetadata borderStyleMetadata = new FrameworkPropertyMetadata(
                LineStyle.Solid,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsArrange |
                FrameworkPropertyMetadataOptions.AffectsRender,
                BorderStylePropertyChangedCallback
                );

            BorderStyleProperty = DependencyProperty.Register("BorderStyle", typeof(LineStyle), typeof(TouchTarget), borderStyleMetadata);

            FrameworkPropertyMetadata borderThicknessMetadata = new FrameworkPropertyMetadata(new Thickness(1),
                                                                                              new PropertyChangedCallback(BorderThicknessPropertyChangedCallback));
            Control.BorderThicknessProperty.OverrideMetadata(typeof(TouchTarget), borderThicknessMetadata);

            FrameworkPropertyMetadata widthMetadata = new FrameworkPropertyMetadata(
                                                                        Constants.DefaultTouchTargetWidth,
                                                                        new PropertyChangedCallback(WidthPropertyChangedCallback),
                                                                        new CoerceValueCallback(TouchTargetCoerceWidth));
            FrameworkElement.WidthProperty.OverrideMetadata(typeof(TouchTarget), widthMetadata);

            FrameworkPropertyMetadata heightMetadata = new FrameworkPropertyMetadata(
                                                                        Constants.DefaultTouchTargetHeight,
                                                                        new PropertyChangedCallback(HeightPropertyChangedCallback),
                                                                        new CoerceValueCallback(TouchTargetCoerceHeight));
            FrameworkElement.HeightProperty.OverrideMetadata(typeof(TouchTarget), heightMetadata);

            FrameworkPropertyMetadata borderBrushMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultBrushStroke,
                BorderBrushPropertyChangedCallback);
            Control.BorderBrushProperty.OverrideMetadata(typeof(TouchTarget), borderBrushMetadata);

            FrameworkPropertyMetadata designModeMetadata = new FrameworkPropertyMetadata(IsInDesignModePropertyChangedCallback);
            // A change of design mode rebuilds the child visuals, because design and run time use
            // different elements.
            DesignerProperties.IsInDesignModeProperty.OverrideMetadata(typeof(TouchTarget), designModeMetadata);

            // Read once per process in the static constructor. Changing the setting later has no
            // effect until restart. Only the value 1 turns it on.
            alwaysUseWin32 = (int)ConfigurationManager.GetvalueByKey("TouchTarget_AlwaysUseWin32RegKey", 0) == 1;
        }

        /// <summary>
        /// Called when a System.Windows.FrameworkElement has been initialized. Check follow link for detail.
        /// http://msdn2.microsoft.com/en-us/library/system.windows.frameworkelement.oninitialized.aspx
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            UpdateTemplateOnInitialized();
        }

        /// <summary>
        /// Handlers are attached on Loaded and removed on Unloaded, so repeated load cycles do not
        /// subscribe twice. Removal works with new delegate instances because delegates compare by
        /// target and method.
        /// </summary>
        private void TouchTarget_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.PreviewMouseRightButtonDown += new MouseButtonEventHandler(TouchTarget_PreviewMouseRightButtonDown);
                this.MouseRightButtonUp += new MouseButtonEventHandler(TouchTarget_MouseRightButtonUp);
                this.QueryContinueDrag += new QueryContinueDragEventHandler(TouchTarget_QueryContinueDrag);
                Border host = this.borderHost;
                if (IsHostingWin32() && host != null)
                {
                    // The original ZIndex is saved so Unloaded can restore it. While hosting, the
                    // element is raised above its siblings in the panel.
                    localZIndex = Panel.GetZIndex(this);
                    Panel.SetZIndex(this, Int32.MaxValue);

                    // Convert.ToInt32 rounds to the nearest even number on a tie. Example: 10.5
                    // becomes 10.
                    int width = Convert.ToInt32(host.ActualWidth);
                    int height = Convert.ToInt32(host.ActualHeight);

                    if (touchTargetHostWindow == null)
                    {
                        touchTargetHostWindow = new TouchTargetHostWindow(host.ActualHeight, host.ActualWidth);
                        // The hook is attached before the window joins the tree, so its first
                        // messages already reach TouchTargetHostWindow_MessageHook.
                        touchTargetHostWindow.MessageHook += new HwndSourceHook(TouchTargetHostWindow_MessageHook);
                        // The host window is attached only if the border is still empty, so an
                        // existing child is not replaced.
                        if (host.Child == null)
                        {
                            host.Child = touchTargetHostWindow;
                        }
                        // On first creation SWP_FRAMECHANGED makes the new native window apply its
                        // frame and take the border's pixel size. An insert-after handle of 0
                        // places it at the top of the z-order without activating it.
                        SetWindowPos(touchTargetHostWindow.HwndHost, (IntPtr)0, 0, 0, width, height, SWP_FRAMECHANGED | SWP_NOACTIVATE);
                    }
                    else
                    {
                        // On reload only the z-order is applied again. NOSIZE and NOMOVE leave the
                        // size and position to UpdateHostWindowSizeLocation.
                        SetWindowPos(touchTargetHostWindow.HwndHost, (IntPtr)0, 0, 0, width, height, SWP_NOACTIVATE | SWP_NOSIZE | SWP_NOMOVE);
                    }

                    // Clipping to the scrolled view works only once a graphic view has been given
                    // through GraphicViewEx. Without one, the native window keeps the full size of
                    // the border.
                    if (graphicViewEx != null)
                    {
                        graphicViewEx.ScrollChanged += new ScrollChangedEventHandler(ViewScrollInfo_ScrollChanged);
                        touchTargetHostWindow.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        touchTargetHostWindow.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        UpdateHostWindowSizeLocation(graphicViewEx.ScrollViewExtentSize,
                            graphicViewEx.ScrollViewerViewPortSize, graphicViewEx.ScrollViewerScrollOffsets);
                    }
                    // The native window's enabled state is set from IsEnabled only at load time.
                    EnableWindow(touchTargetHostWindow.HwndHost, this.IsEnabled);
                }
            }
        }

        private void ViewScrollInfo_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            Size scrollViewerExtentSize = new Size(e.ExtentWidth, e.ExtentHeight);
            Size scrollViewerViewPortSize = new Size(e.ViewportWidth, e.ViewportHeight);
            Point scrollViewerOffsets = new Point(e.HorizontalOffset, e.VerticalOffset);
            UpdateHostWindowSizeLocation(scrollViewerExtentSize, scrollViewerViewPortSize, scrollViewerOffsets);
        }

        private void TouchTarget_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.PreviewMouseRightButtonDown -= new MouseButtonEventHandler(TouchTarget_PreviewMouseRightButtonDown);
                this.MouseRightButtonUp -= new MouseButtonEventHandler(TouchTarget_MouseRightButtonUp);
                this.QueryContinueDrag -= new QueryContinueDragEventHandler(TouchTarget_QueryContinueDrag);

                if (IsHostingWin32())
                {
                    // The ZIndex saved on load is restored only when hosting, because that is the
                    // only case where it was changed.
                    Panel.SetZIndex(this, localZIndex);
                    if (graphicViewEx != null)
                    {
                        graphicViewEx.ScrollChanged -= new ScrollChangedEventHandler(ViewScrollInfo_ScrollChanged);
                    }
                }
            }
        }

        #region Win32 Interop
        [DllImport("user32.dll")]
        internal static extern IntPtr BeginPaint(IntPtr hwnd, IntPtr paintStruct);

        [DllImport("user32.dll")]
        internal static extern void EndPaint(IntPtr hwnd, IntPtr paintStruct);

        [StructLayout(LayoutKind.Sequential)]
        private struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public int fErase;
            public RECT rcPaint;
            public int fRestore;
            public int fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr hWnd, bool isEnabled);

        internal const int BN_CLICKED = 0;
        internal const int BM_SETSTATE = 243;
        internal const int TME_LEAVE = 2;
        internal const int WM_PAINT = 15;
        internal const int WM_COMMAND = 273;
        internal const int WM_ENABLE = 10;
        internal const int WM_SETCURSOR = 32;
        internal const int WM_MOUSEMOVE = 512;
        internal const int WM_MOUSELEAVE = 675;
        internal const int WM_MOUSEACTIVATE = 33;

        internal const int WM_LBUTTONDOWN = 513;
        internal const int WM_LBUTTONUP = 514;
        internal const int WM_LBUTTONDBLCLK = 515;

        internal const int WM_RBUTTONDOWN = 516;
        internal const int WM_RBUTTONUP = 517;

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        internal const int HWND_TOPMOST = -1;
        internal const int HWND_TOP = 0;
        internal const int SWP_SHOWWINDOW = 0x0040;
        internal const int SWP_FRAMECHANGED = 0x0020;
        internal const int SWP_NOSIZE = 1;
        internal const int SWP_NOMOVE = 2;
        internal const int SWP_NOACTIVATE = 16;

        /// <summary>
        /// Rectangle() function draws a rectangle. The rectangle is outlined by using the current pen and filled by using the current brush.
        /// http://go.microsoft.com/fwlink/?LinkId=1828
        /// </summary>
        /// <param name="hdc">Handle to the device context</param>
        /// <param name="nLeftRect">x-coordinate of the upper-left corner of the rectangle, in logical units</param>
        /// <param name="nTopRect">y-coordinate of the upper-left corner of the rectangle, in logical units</param>
        /// <param name="nRightRect">x-coordinate of the lower-right corner of the rectangle, in logical units</param>
        /// <param name="nBottomRect">y-coordinate of the lower-right corner of the rectangle, in logical units</param>
        /// <returns>Returns true if the function succeeds, otherwise false</returns>
        [DllImport("gdi32.dll")]
        public static extern bool Rectangle(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// The TrackMouseEventStruct struct is the Interop Layer for TRACKMOUSEEVENT structure.
        /// http://go.microsoft.com/fwlink/?LinkId=1829
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class TrackMouseEventStruct
        {
            public UInt32 cbSize;
            public UInt32 dwFlags;
            public IntPtr hwndTrack;
            public UInt32 dwHoverTime;
        }

        /// <summary>
        /// The TrackMouseEvent function tracks when the mouse pointer leaves a window or hovers over a window for a specified amount of time.
        /// http://go.microsoft.com/fwlink/?LinkId=1830
        /// </summary>
        /// <param name="lpEventTrack">Pointer to a TrackMouseEventStruct structure that contains request information.</param>
        /// <returns>Returns true if it succeeds, the return value is true, otherwise if the function fails, the return value is false.</returns>
        [DllImport("user32.dll")]
        public static extern bool TrackMouseEvent(TrackMouseEventStruct lpEventTrack);

        /// <summary>
        /// Struct Rect defines the coordinates of the upper-left and lower-right corners of a rectangle
        /// http://go.microsoft.com/fwlink/?LinkId=1831
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The GetClientRect function retrieves the coordinates of a window's client area. The client coordinates 
        ///                 specify the upper-left and lower-right corners of the client area. Because client 
        ///                 coordinates are relative to the upper-left corner of a window's client area, the 
        ///                 coordinates of the upper-left corner are (0,0).
        /// http://go.microsoft.com/fwlink/?LinkId=1832
        /// </summary>
        /// <param name="hWnd">Handle to the window whose client coordinates are to be retrieved.</param>
        /// <param name="lpRect">Pointer to a RECT structure that receives the client coordinates. The 
        ///                 left and top members are zero. The right and bottom members contain the width and 
        ///                 height of the window.</param>
        /// <returns>Returns true if the function succeeds, otherwise false</returns>        
        [DllImport("user32.dll")]
        private static extern bool GetClientRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// ReleaseCapture The ReleaseCapture function releases the mouse capture from a window in the current thread 
        /// and restores normal mouse input processing. A window that has captured the mouse receives all mouse input, 
        /// regardless of the position of the cursor, except when a mouse button is clicked while the cursor hot spot 
        /// is in the window of another thread.
        /// http://go.microsoft.com/fwlink/?LinkId=1833 
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        private static extern IntPtr SetCapture(IntPtr hwnd);
        [DllImport("user32.dll")]
        private static extern IntPtr GetCapture();
        [DllImport("user32.dll")]
        private static extern short GetKeyState(int nVirtKey);
        #endregion

        private void TouchTarget_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (QueryContinueDragOperation != null)
            {
                QueryContinueDragOperation(sender, e);
            }
        }

        private void TouchTarget_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!e.Handled)
            {
                // The preview is turned into a MouseDown raised on this element, so handlers of
                // the bubbling MouseDown also get right presses. It is skipped if an earlier
                // handler already marked the preview handled.
                MouseButtonEventArgs newMouseButtonEventArgs = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                newMouseButtonEventArgs.RoutedEvent = Mouse.MouseDownEvent;
                this.RaiseEvent(newMouseButtonEventArgs);
            }
        }

        private void TouchTarget_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Capture is released through the dispatcher, so the release happens after the current
            // right-button-up has finished routing.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, releaseMouseDelegate);
        }

        /// <summary>
        /// overrides MouseMove event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!isTrackingMouseEvent)
            {
                isTrackingMouseEvent = true;
                /// Set border thickness to 1
                if (runTimeRectangle != null)
                {
                    // The highlight uses only the top border thickness. OnMouseLeave sets it back
                    // to 0, so the border shows only while the pointer is over the control.
                    runTimeRectangle.StrokeThickness = this.BorderThickness.Top;
                }
            }

            // When not hosting, drag events come from WPF mouse moves. When hosting, they come
            // from WM_MOUSEMOVE.
            if (!IsHostingWin32())
            {
                OnDragOperation(GetDragOperationEventArgs(e));
            }
        }

        /// <summary>
        /// overrides MouseLeave event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            /// Set border thickness to 0
            OnMouseLeave();
        }

        /// <summary>
        /// Define the TouchTargetHostWindow_MessageHook function to processes message inside the host window
        /// </summary>
        /// <param name="hwnd">The handle of the window</param>
        /// <param name="msg">the message ID</param>
        /// <param name="wParam">The message's wParam field</param> 
        /// <param name="lParam">The message's lParam field</param>
        /// <param name="handled">a value that indicates whether the message was handled</param>
        private IntPtr TouchTargetHostWindow_MessageHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            handled = false;

            switch (msg)
            {
                case WM_PAINT:
                    /// Buffer that receives the paint structure
                    IntPtr handle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAINTSTRUCT)));
                    try
                    {
                        /// Begins the paint cycle and obtains the device context handle
                        BeginPaint(hwnd, handle);
                        /// Marks the end of the paint cycle
                        EndPaint(hwnd, handle);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(handle);
                    }
                    handled = true;
                    break;

                // Button state changes and enable messages are marked handled so the native window
                // does not repaint its own appearance over the highlight.
                case BM_SETSTATE:
                    handled = true;
                    break;

                case WM_ENABLE:
                    handled = true;
                    break;

                // The native window would otherwise show the default arrow. This matches the hand
                // cursor set on runTimeRectangle.
                case WM_SETCURSOR:
                    Mouse.SetCursor(Cursors.Hand);
                    handled = true;
                    break;

                // Not handled, so the default mouse-activation result applies.
                case WM_MOUSEACTIVATE:
                    break;

                case WM_LBUTTONDOWN:
                    if (graphicViewEx != null)
                    {
                        // The owning view is asked to activate first, because a click on a native
                        // child window does not activate the WPF view by itself.
                        graphicViewEx.OnViewActivateRequest();
                    }

                    // Focus is taken so the Return key handled in OnKeyDown can run the task after
                    // a click on the native window.
                    this.Focus();

                    if (GraphicViewProperties.GetIsSingleClick(this))
                    {
                        if (ClickMode == ClickMode.Release)
                        {
                            isItReleaseClicked = true;
                        }
                        else if (ClickMode == ClickMode.Press)
                        {
                            /// invoke OnClick() event when click mode is Press
                            base.OnClick();
                        }
                    }

                    if (ClickMode == ClickMode.Release)
                    {
                        // Capture keeps WM_LBUTTONUP coming to this window even when the pointer
                        // is released outside it, so the bounds check at the release can see the
                        // miss.
                        SetCapture(touchTargetHostWindow.Handle);
                    }
                    handled = true;
                    break;

                case WM_LBUTTONUP:
                    if (ClickMode == ClickMode.Release)
                    {
                        ReleaseCapture();
                    }

                    // A release click fires only if the press also started on this window
                    // (isItReleaseClicked) and the release lands inside the client area. The edges
                    // count as inside. A press that drags off and is released outside runs no
                    // task.
                    if (GraphicViewProperties.GetIsSingleClick(this) && ClickMode == ClickMode.Release && isItReleaseClicked)
                    {
                        RECT clientRectangle = new RECT();
                        GetClientRect(touchTargetHostWindow.Handle, ref clientRectangle);
                        // lParam holds client coordinates: x is in the low 16 bits and y is in the
                        // high 16 bits.
                        Int32 xPos = LoWord(lParam.ToInt32());
                        int yPos = HiWord(lParam.ToInt32());

                        if (xPos >= clientRectangle.Left && xPos <= clientRectangle.Right
                            && yPos >= clientRectangle.Top && yPos <= clientRectangle.Bottom)
                        {
                            OnClick();
                        }
                    }

                    // The flag is cleared on every button-up, so a later release without a
                    // matching press here never clicks.
                    isItReleaseClicked = false;
                    handled = true;
                    break;

                case WM_LBUTTONDBLCLK:
                    ExecuteCommandIfInDoubleClickMode();
                    handled = true;
                    break;

                case WM_MOUSEMOVE:
                    // Drag events for the hosted window come from native mouse moves. OnMouseMove
                    // raises them only when not hosting, so no move is reported twice.
                    OnDragOperation(GetDragOperationEventArgs(lParam));

                    if (!isTrackingMouseEvent)
                    {
                        // TrackMouseEvent requires cbSize to match the structure. TME_LEAVE asks
                        // for one WM_MOUSELEAVE. Tracking ends after that message, so OnMouseLeave
                        // clears isTrackingMouseEvent and the next move arms it again.
                        TrackMouseEventStruct tme = new TrackMouseEventStruct()
                        {
                            cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(TrackMouseEventStruct))),
                            dwFlags = (uint)TME_LEAVE,
                            dwHoverTime = 0,
                            hwndTrack = hwnd
                        };

                        TrackMouseEvent(tme);
                        isTrackingMouseEvent = true;

                        /// Gets the option of TouchTarget behavior when mouse hover: 
                        /// true: it will not be hightlighted.
                        /// false: it will be hightlighted.
                        if (GraphicViewProperties.GetIsSingleClick(this) && ClickMode == ClickMode.Hover)
                        {
                            OnClick();
                        }

                        /// Set border thickness to 1
                        if (runTimeRectangle != null)
                        {
                            runTimeRectangle.StrokeThickness = this.BorderThickness.Top;
                        }
                    }
                    handled = true;
                    break;

                case WM_MOUSELEAVE:
                    OnMouseLeave();

                    handled = true;
                    break;

                case WM_RBUTTONDOWN:
                    /// Handling the right button event to raise PreviewMouseRightButtonDown
                    MouseButtonEventArgs mouseButtonEventArgs = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                    mouseButtonEventArgs.RoutedEvent = Mouse.PreviewMouseDownEvent;

                    this.RaiseEvent(mouseButtonEventArgs);
                    // WPF capture makes the matching right-button-up arrive at this element.
                    // TouchTarget_MouseRightButtonUp releases it afterwards.
                    this.CaptureMouse();
                    break;

                case WM_RBUTTONUP:
                    /// The input is handled in PreviewRightButtonUP event of TouchTarget.
                    /// and it is taken care by graphic, so no need to process any events for right click.
                    break;

                default:
                    break;
            }
            return IntPtr.Zero;
        }
        #region UI Interop
        /// <summary>
        /// overrides the OnClick event
        /// </summary>
        protected override void OnClick()
        {
            // Clicks coming through this override run the task only in single-click mode and only
            // when WPF reports the left button as not pressed. The WPF button handlers, Return and
            // double-click call base.OnClick directly and skip this check.
            if (Mouse.LeftButton != MouseButtonState.Pressed && GraphicViewProperties.GetIsSingleClick(this))
            {
                base.OnClick();
            }
        }

        /// <summary>
        /// overrides the OnMouseDoubleClick event
        /// </summary>
        /// <param name="e">event</param>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                ExecuteCommandIfInDoubleClickMode();
                e.Handled = true;
            }
        }

        /// <summary>
        /// overrides the OnMouseLeftButtonDown event
        /// </summary>
        /// <param name="e">event</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Only the first click of a sequence is handled here. Double clicks go through
            // OnMouseDoubleClick.
            if (e.ClickCount == 1)
            {
                if (GraphicViewProperties.GetIsSingleClick(this) && ClickMode == ClickMode.Press)
                {
                    this.Focus();
                    base.OnClick();
                    e.Handled = true;
                }

                // Hover mode runs its task on entry, so a press only takes focus and is swallowed.
                if (ClickMode == ClickMode.Hover)
                {
                    this.Focus();
                    e.Handled = true;
                }

                // In Release mode the press is only recorded. The task runs in OnMouseLeftButtonUp
                // if the release is still inside.
                if (GraphicViewProperties.GetIsSingleClick(this) && ClickMode == ClickMode.Release)
                {
                    isItReleaseClicked = true;
                }
            }
        }

        /// <summary>
        /// overrides the OnMouseLeftButtonUp event
        /// </summary>
        /// <param name="e">event</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (GraphicViewProperties.GetIsSingleClick(this) && ClickMode == ClickMode.Release && isItReleaseClicked)
            {
                if (this.IsMouseCaptured)
                {
                    this.ReleaseMouseCapture();
                }

                isItReleaseClicked = false;

                Point pt = e.GetPosition(this);

                // Inside means within 0..Width and 0..Height, with the edges included. The check
                // uses the Width and Height properties, not the rendered size.
                if (pt.X >= 0 && pt.Y >= 0 && pt.X <= this.Width && pt.Y <= this.Height)
                {
                    base.OnClick();
                }

                e.Handled = true;
            }
            else
            {
                base.OnMouseLeftButtonUp(e);
                if (ClickMode == ClickMode.Hover)
                {
                    this.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Overrides OnKeyDown, invokes the Task of the current ControlBase
        /// http://msdn2.microsoft.com/en-us/library/system.windows.controls.control.onkeydown.aspx
        /// </summary>
        /// <param name="e">event data</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return runs the task in every click mode, but not in design mode.
            if (e.Key == Key.Return && !DesignerProperties.GetIsInDesignMode(this))
            {
                base.OnClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Overrides OnKeyUp, marks the Return key as handled in runtime mode
        /// http://msdn2.microsoft.com/en-us/library/system.windows.controls.control.onkeyup.aspx
        /// </summary>
        /// <param name="e">event data</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            /// set all the Return key event's handled value to true in runtime mode
            /// so that only the property of Click event is doted
            if (e.Key == Key.Return && !DesignerProperties.GetIsInDesignMode(this))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Dependency Property CallBack
        /// <summary>
        /// Callback for CoerceValueCallback
        /// </summary>
        /// <param name="d">object on which to change</param>
        /// <param name="value">user value to set</param>
        /// <returns>the coerced value</returns>
        protected static Object TouchTargetCoerceWidth(DependencyObject d, Object value)
        {
            TouchTarget item = d as TouchTarget;
            string propertyName = FrameworkElement.WidthProperty.Name;
            if (item != null)
            {
                // NaN, such as Auto, is not accepted. The current width is kept, so the control
                // always has an explicit size.
                if (double.IsNaN((double)value))
                {
                    return item.Width;
                }

                // The value must be within Constants.MinSize to Constants.MaxSize.
                CoerceCallbackHelper.CheckRange((double)value, propertyName, Constants.MinSize, Constants.MaxSize);
            }
            return value;
        }

        /// <summary>
        /// Callback for CoerceValueCallback
        /// </summary>
        /// <param name="d">object on which to change</param>
        /// <param name="value">user value to set</param>
        /// <returns>the coerced value</returns>
        protected static Object TouchTargetCoerceHeight(DependencyObject d, Object value)
        {
            TouchTarget item = d as TouchTarget;
            string propertyName = FrameworkElement.HeightProperty.Name;
            double newHeight = (double)value;
            if (item != null)
            {
                if (double.IsNaN((double)value))
                {
                    return item.Height;
                }
                CoerceCallbackHelper.CheckRange((double)value, propertyName, Constants.MinSize, Constants.MaxSize);
            }
            return value;
        }

        /// <summary>
        /// Callback for PropertyChangedCallback
        /// </summary>
        /// <param name="d">object on which to change</param>
        /// <param name="e">information about the event.</param>
        private static void WidthPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            // This callback is the is the first to get called and happens before InitializeComponent function exits, 
            // so control may be null at this stage and later when the initialization is completes the Width is set again
            if (control != null && control.IsInitialized)
            {
                double newValue = (double)e.NewValue;
                if (DesignerProperties.GetIsInDesignMode(d))
                {
                    // Only the set of visuals for the current mode exists. The other mode's fields
                    // stay null, so the branch must match the mode used to build them.
                    control.cursorImagePanel.Width = newValue;
                    control.designTimeRectangle.Width = newValue;
                }
                else
                {
                    control.borderHost.Width = newValue;
                    control.runTimeRectangle.Width = newValue;
                }
            }
        }

        /// <summary>
        /// Callback for PropertyChangedCallback
        /// </summary>
        /// <param name="d">object on which to change</param>
        /// <param name="e">information about the event.</param>
        private static void HeightPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            // This callback is the is the first to get called and happens before InitializeComponent function exits, 
            // so control may be null at this stage and later when the initialization is completes the Height is set again
            if (control != null && control.IsInitialized)
            {
                double newValue = (double)e.NewValue;
                if (DesignerProperties.GetIsInDesignMode(d))
                {
                    control.cursorImagePanel.Height = newValue;
                    control.designTimeRectangle.Height = newValue;
                }
                else
                {
                    control.borderHost.Height = newValue;
                    control.runTimeRectangle.Height = newValue;
                }
            }
        }

        /// <summary>
        /// Callback for PropertyChangedCallback
        /// </summary>
        /// <param name="d">object on which to change</param>
        /// <param name="e">information about the event.</param>
        private static void BorderBrushPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            /// This callback is the is the first to get called and happens before InitializeComponent function exits, 
            /// so control may be null at this stage and later when the initialization is completes the BorderBrush is set again
            if (control != null && control.IsInitialized)
            {
                Brush newValue = e.NewValue as Brush;
                if (DesignerProperties.GetIsInDesignMode(d))
                {
                    control.designTimeRectangle.Stroke = newValue;
                }
                else
                {
                    control.runTimeRectangle.Stroke = newValue;
                }
            }
        }

        /// <summary>
        /// Called when [BorderThicknessPropertyChanged callback]
        /// </summary>
        /// <param name="d">The object on which to change.</param>
        /// <param name="e">Information about the event.</param>
        private static void BorderThicknessPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            // This callback is the is the first to get called and happens before InitializeComponent function exits, 
            // so control may be null at this stage and later when the initialization is completes the BorderThickness is set again
            if (control != null && control.IsInitialized)
            {
                Thickness newValue = (Thickness)e.NewValue;
                /// Only Support 1 stroke thickness
                DoubleCollection dashArray = lineStyleConverter.Convert(control.BorderStyle, newValue.Top);

                if (DesignerProperties.GetIsInDesignMode(d))
                {
                    control.designTimeRectangle.StrokeThickness = newValue.Top;
                    /// Load position for cursorImage, it is offset by the border thickness
                    Canvas.SetLeft(control.cursorImage, newValue.Top);
                    Canvas.SetTop(control.cursorImage, newValue.Top);
                    control.designTimeRectangle.StrokeDashArray = dashArray;
                }
                else
                {
                    control.runTimeRectangle.StrokeDashArray = dashArray;
                }
            }
        }

        /// <summary>
        /// Called when [BorderStylePropertyChanged callback]
        /// </summary>
        /// <param name="d">The object on which to change.</param>
        /// <param name="e">Information about the event.</param>
        private static void BorderStylePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            // This callback is the is the first to get called and happens before InitializeComponent function exits, 
            // so control may be null at this stage and later when the initialization is completes the BorderStyle is set again
            if (control != null && control.IsInitialized)
            {
                LineStyle newValue = (LineStyle)e.NewValue;
                // The dash pattern is rebuilt from the new style and the current top thickness.
                DoubleCollection dashArray = lineStyleConverter.Convert(newValue, control.BorderThickness.Top);

                if (DesignerProperties.GetIsInDesignMode(d))
                {
                    control.designTimeRectangle.StrokeDashArray = dashArray;
                }
                else
                {
                    control.runTimeRectangle.StrokeDashArray = dashArray;
                }
            }
        }

        private static void IsInDesignModePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TouchTarget control = d as TouchTarget;

            // This callback is the is the first to get called and happens before InitializeComponent function exits, 
            // so control may be null at this stage and later when the initialization is completes the template is updated again
            if (control != null && control.IsInitialized)
            {
                bool newValue = (bool)e.NewValue;

                // The template is rebuilt when design mode changes after initialization. This
                // creates the visuals for the new mode.
                control.UpdateTemplateOnInitialized();
            }
        }
        #endregion

        #region private helper method

        private delegate void ReleaseMouseDelegate();

        private void ReleaseMouse()
        {
            this.ReleaseMouseCapture();
        }

        private void UpdateHostWindowSizeLocation(Size scrollViewerExtentSize, Size scrollViewerViewPortSize, Point scrollViewerOffsets)
        {
            // A zero or negative zoom would produce degenerate rectangles and a division by zero
            // when converting back, so the host window is left as it is.
            if (graphicViewEx.HorizontalZoomScale <= 0 || graphicViewEx.VerticalZoomScale <= 0)
            {
                return;
            }

            RotationAngle rotateAngle = GetRotationAngle();
            Rect bounds = GetBoundingRect(rotateAngle);
            Rect scrollViewRectangle = new Rect(0, 0, scrollViewerExtentSize.Width, scrollViewerExtentSize.Height);
            Rect viewPortRectangle = new Rect(scrollViewerOffsets, scrollViewerViewPortSize);
            // The viewport is clipped to the extent so an offset past the end of the content
            // cannot count space beyond the content as visible.
            Rect visibleViewPortRectangle = Rect.Intersect(scrollViewRectangle, viewPortRectangle);

            // This is the part of the control that is visible in the scrolled viewport, in zoomed
            // coordinates. Rect.Intersect returns Rect.Empty when they do not overlap.
            Rect intersectWithViewPortRectangle = Rect.Intersect(bounds, visibleViewPortRectangle);

            // The list of clipping ancestors is fetched once and reused for every later scroll. It
            // is not refreshed if the visual tree changes afterwards.
            if (clipToBoundsParents == null)
            {
                clipToBoundsParents = graphicViewEx.GetClipToBoundsParents(this);
            }

            if (intersectWithViewPortRectangle != Rect.Empty)
            {
                foreach (FrameworkElement clipToBoundsParent in clipToBoundsParents)
                {
                    Point topLeftPosition = graphicViewEx.TranslatePointToRootCanvas(new Point(), clipToBoundsParent);
                    // The ancestor's root-canvas position and size are scaled by the zoom, so the
                    // clip rectangle uses the same units as the bounds.
                    Rect clipRect = new Rect(topLeftPosition.X * graphicViewEx.HorizontalZoomScale, topLeftPosition.Y * graphicViewEx.VerticalZoomScale,
                        clipToBoundsParent.ActualWidth * graphicViewEx.HorizontalZoomScale, clipToBoundsParent.ActualHeight * graphicViewEx.VerticalZoomScale);
                    if (clipRect != Rect.Empty)
                    {
                        // Each ancestor with ClipToBounds narrows the visible area further. Once
                        // the area is empty, no later ancestor can widen it, so the loop stops.
                        intersectWithViewPortRectangle.Intersect(clipRect);
                        if (intersectWithViewPortRectangle == Rect.Empty)
                        {
                            break;
                        }
                    }
                }
            }

            if (intersectWithViewPortRectangle == Rect.Empty)
            {
                // A native child window draws over WPF content and cannot be clipped by WPF. When
                // nothing is visible, it is shrunk to zero size instead of being left over other
                // parts of the screen.
                touchTargetHostWindow.Width = 0;
                touchTargetHostWindow.Height = 0;
            }
            else
            {
                // The rectangle becomes relative to the control's own zoomed top-left before it is
                // rotated back and unzoomed.
                intersectWithViewPortRectangle.X -= bounds.X;
                intersectWithViewPortRectangle.Y -= bounds.Y;
                intersectWithViewPortRectangle = UpdateHostWindowRect(intersectWithViewPortRectangle, bounds, rotateAngle);
                // The host is aligned Left/Top when it is loaded inside a graphic view, so this
                // margin places the native window over exactly the visible part.
                touchTargetHostWindow.Margin = new Thickness(intersectWithViewPortRectangle.X, intersectWithViewPortRectangle.Y, 0, 0);
                // The cast truncates the fraction. Example: 40.7 becomes 40.
                touchTargetHostWindow.Width = (int)intersectWithViewPortRectangle.Width;
                touchTargetHostWindow.Height = (int)intersectWithViewPortRectangle.Height;
            }
        }

        private static double CalculateHostWindowLength(double scrollViewerExtentLength, double scrollViewerViewPortLength,
            double ScrollViewerOffsetAmount, double TouchTargetPosition, double TouchTargetLength, double HostWindowPosition)
        {
            double calculatedWindowLength = 0;
            if ((TouchTargetPosition > ScrollViewerOffsetAmount + scrollViewerViewPortLength) || (HostWindowPosition > TouchTargetLength))
            {
                calculatedWindowLength = 0;
            }
            else if (scrollViewerViewPortLength >= scrollViewerExtentLength)
            {
                double availableDistance = Math.Min(scrollViewerExtentLength - TouchTargetPosition - TouchTargetLength, 0);
                calculatedWindowLength = Convert.ToInt32(Math.Max(TouchTargetLength - HostWindowPosition + availableDistance, 0));
            }
            else if (HostWindowPosition == 0 && ((TouchTargetPosition + TouchTargetLength) <= (ScrollViewerOffsetAmount + scrollViewerViewPortLength)))
            {
                calculatedWindowLength = Convert.ToInt32(TouchTargetLength);
            }
            else if (HostWindowPosition == 0 && ((TouchTargetPosition + TouchTargetLength) > (ScrollViewerOffsetAmount + scrollViewerViewPortLength)))
            {
                calculatedWindowLength = (ScrollViewerOffsetAmount + scrollViewerViewPortLength) - TouchTargetPosition;
            }
            else if (HostWindowPosition > 0 && ((TouchTargetPosition + TouchTargetLength) <= (ScrollViewerOffsetAmount + scrollViewerViewPortLength)))
            {
                calculatedWindowLength = TouchTargetPosition + TouchTargetLength - ScrollViewerOffsetAmount;
            }
            else if (HostWindowPosition > 0 && ((TouchTargetPosition + TouchTargetLength) > (ScrollViewerOffsetAmount + scrollViewerViewPortLength)))
            {
                calculatedWindowLength = (scrollViewerViewPortLength);
            }

            return Math.Max(calculatedWindowLength, 0);
        }

        private enum RotationAngle : int { NOROTATION = 0, ROTATE_90, ROTATE_180, ROTATE_270 };
        private RotationAngle GetRotationAngle()
        {
            RotationAngle rotateAngle = RotationAngle.NOROTATION;
            if (this.RenderTransform != null)
            {
                if (!this.RenderTransform.Value.IsIdentity)
                {
                    double component_M12 = this.RenderTransform.Value.M12;
                    double component_M11 = this.RenderTransform.Value.M11;

                    // A rotation by θ gives M11 = cos θ and M12 = sin θ. So (0, 1) is 90°, (-1, 0)
                    // is 180°, and (0, -1) is 270°. Any other angle, or any scale or skew that
                    // changes these values, falls back to NOROTATION. Only RenderTransform is
                    // read; a LayoutTransform is not considered.
                    if (AreEqual(component_M12, 1) && AreEqual(component_M11, 0))
                    {
                        rotateAngle = RotationAngle.ROTATE_90;
                    }
                    else if (AreEqual(component_M12, 0) && AreEqual(component_M11, -1))
                    {
                        rotateAngle = RotationAngle.ROTATE_180;
                    }
                    else if (AreEqual(component_M12, -1) && AreEqual(component_M11, 0))
                    {
                        rotateAngle = RotationAngle.ROTATE_270;
                    }
                }
            }
            return rotateAngle;
        }

        private Rect GetBoundingRect(RotationAngle rotateAngle)
        {
            Point topLeftPosition = graphicViewEx.TranslatePointToRootCanvas(new Point(), this);

            Size controlSize = new Size();

            Border control = this.borderHost;
            controlSize = new Size(control.ActualWidth, control.ActualHeight);

            return TransformBounds(this, new Rect(topLeftPosition, controlSize ), rotateAngle);
        }

        private Rect TransformBounds(TouchTarget element, Rect bounds, RotationAngle rotateAngle)
        {
            Rect newRect = new Rect(bounds.Location, bounds.Size);

            switch (rotateAngle)
            {
                case RotationAngle.ROTATE_90:
                    // When a render transform turns the control about its top-left, the rotated
                    // box extends to the left or above the layout position. Example: position
                    // (100, 50) with size 40 x 20 turned 90° gives (80, 50) with size 20 x 40, and
                    // at zoom 2 this becomes (160, 100) with size 40 x 80.
                    newRect.X = bounds.X - bounds.Height;
                    newRect.Y = bounds.Y;
                    newRect.Width = bounds.Height;
                    newRect.Height = bounds.Width;
                    break;
                case RotationAngle.ROTATE_180:
                    newRect.X = bounds.X - bounds.Width;
                    newRect.Y = bounds.Y - bounds.Height;
                    break;
                case RotationAngle.ROTATE_270:
                    newRect.X = bounds.X;
                    newRect.Y = bounds.Y - bounds.Width;
                    newRect.Width = bounds.Height;
                    newRect.Height = bounds.Width;
                    break;
                case RotationAngle.NOROTATION:
                default:
                    break;
            }
            // Position and size are scaled together, so the result is in the same zoomed
            // scroll-extent units as the viewport rectangles it is intersected with.
            newRect.X *= graphicViewEx.HorizontalZoomScale;
            newRect.Y *= graphicViewEx.VerticalZoomScale;
            newRect.Width *= graphicViewEx.HorizontalZoomScale;
            newRect.Height *= graphicViewEx.VerticalZoomScale;
            return newRect;
        }

        private Rect UpdateHostWindowRect(Rect hostWindowRect, Rect touchTargetRect, RotationAngle rotation)
        {
            Rect newRect = new Rect(hostWindowRect.Location, hostWindowRect.Size);
            double augmentationHorizontal = graphicViewEx.HorizontalZoomScale;
            double augmentationVertical = graphicViewEx.VerticalZoomScale;
            switch (rotation)
            {
                case RotationAngle.ROTATE_90:
                    newRect.X = hostWindowRect.Y;
                    // For a 90° turn the visible rectangle in screen space is mapped back into the
                    // control's own unrotated frame. Screen X becomes the local Y distance from
                    // the far edge. Math.Max(0, …) stops rounding from pushing the margin
                    // negative. Example: bounds width 100 with the visible part at x = 0 and width
                    // 60 gives local Y = 100 - 60 - 0 = 40.
                    newRect.Y = Math.Max(0,touchTargetRect.Width - hostWindowRect.Width - hostWindowRect.X);
                    newRect.Width = hostWindowRect.Height;
                    newRect.Height = hostWindowRect.Width;
                    // After a 90° or 270° turn, local width runs along screen height. The zoom
                    // factors are swapped so each local axis is divided by the scale of the screen
                    // axis it lies on.
                    augmentationHorizontal = graphicViewEx.VerticalZoomScale;
                    augmentationVertical = graphicViewEx.HorizontalZoomScale;
                    break;
                case RotationAngle.ROTATE_180:
                    // For a 180° turn both axes are mirrored, so the local offset is measured from
                    // the opposite edge. Example: bounds 100 x 50 with the visible part at (10, 0)
                    // and size 60 x 30 gives local (30, 20).
                    newRect.X = Math.Max(0,touchTargetRect.Width - hostWindowRect.Width - hostWindowRect.X);
                    newRect.Y = Math.Max(0, touchTargetRect.Height - hostWindowRect.Height - hostWindowRect.Y);
                    newRect.Width = hostWindowRect.Width;
                    newRect.Height = hostWindowRect.Height;
                    break;
                case RotationAngle.ROTATE_270:
                    // For a 270° turn screen Y maps to the mirrored local X, and screen X maps
                    // directly to local Y.
                    newRect.X = Math.Max(0, touchTargetRect.Height - hostWindowRect.Height - hostWindowRect.Y);
                    newRect.Y = hostWindowRect.X;
                    newRect.Width = hostWindowRect.Height;
                    newRect.Height = hostWindowRect.Width;
                    augmentationHorizontal = graphicViewEx.VerticalZoomScale;
                    augmentationVertical = graphicViewEx.HorizontalZoomScale;
                    break;
                case RotationAngle.NOROTATION:
                default:
                    break;
            }
            // This turns zoomed screen units back into unzoomed layout units for Margin, Width and
            // Height. HorizontalZoomScale and VerticalZoomScale are checked to be positive before
            // this point, so these divisions never divide by zero. Example: margin 40 at zoom 2
            // becomes 20.
            newRect.X = newRect.X / augmentationHorizontal;
            newRect.Y = newRect.Y / augmentationVertical;
            newRect.Width = newRect.Width / augmentationHorizontal;
            newRect.Height = newRect.Height / augmentationVertical;
            return newRect;
        }

        /// <summary>
        /// Matrix values from a rotation are rarely exact, for example cos 90° is about 6e-17. So a
        /// tolerance comparison is used instead of ==.
        /// </summary>
        private bool AreEqual(double firstValue, double secondValue)
        {
            return (PrecisionHelper.IsFirstNumEqualToSecondNum(firstValue, secondValue) == EqualityResult.Equal);
        }

        /// <summary>
        ///  get the low word from the double word
        /// </summary>
        /// <param name="dWord">double word variable</param>
        /// <returns>the low word of the double word</returns>
        int LoWord(int dWord)
        {
            return dWord & 0xffff;
        }

        /// <summary>
        ///  get the high word from the double word
        /// </summary>
        /// <param name="dWord">double word variable</param>
        /// <returns>the high word of the double word</returns>
        int HiWord(int dWord)
        {
            // Example: 0x00320014 gives high word 0x32 = 50 and low word 0x14 = 20. The mask keeps
            // only 16 bits, so negative coordinates from a captured drag read as large positive
            // values.
            return (dWord >> 16) & 0xffff;
        }

        #region Mouse Event Response
        void OnMouseLeave()
        {
            if (runTimeRectangle != null)
            {
                runTimeRectangle.StrokeThickness = 0;
            }
            // Clearing the flag lets the next mouse move highlight again and arm TrackMouseEvent
            // again.
            isTrackingMouseEvent = false;
        }

        void ExecuteCommandIfInDoubleClickMode()
        {
            /// Call on click when in double click mode, set IsSingleClick = false;
            if (!(GraphicViewProperties.GetIsSingleClick(this)))
            {
                base.OnClick();
            }
        }
        #endregion

        #endregion
        #region public method
        #region Dependency Properties
        /// <summary>
        /// Gets or sets the BorderStyle to display
        /// </summary>
        public LineStyle BorderStyle
        {
            get
            {
                return (LineStyle)GetValue(BorderStyleProperty);
            }

            set
            {
                SetValue(BorderStyleProperty, value);
            }
        }

        /// <summary>
        /// FrameworkElement property to tag the BorderStyle property.
        /// </summary>
        public static readonly DependencyProperty BorderStyleProperty;
        #endregion
        #endregion
        #region IRequireGraphicViewEx Members

        /// <summary>
        /// The view is set from outside, and the control only ever reads it internally. Until it is
        /// set, scroll clipping is skipped.
        /// </summary>
        public IGraphicViewEx GraphicViewEx
        {
            set { this.graphicViewEx = value; }
        }
       
        #endregion
        #region Host Window Members

        private bool requireHostWindow;

        /// <summary>
        /// Gets or Sets the property of Win32 HostWindow Requirement
        /// </summary>
        [Browsable(false)]
        public bool RequireHostWindow
        {
            get
            {
                return requireHostWindow;
            }

            set
            {
                requireHostWindow = value;
            }
        }

        /// <summary>
        /// This method is called by PersistencyManager to check whether to serialize the property or not
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRequireHostWindow()
        {
            // The flag is written only when persisting to a file and only when it is true. The
            // default false is never saved.
            return this.requireHostWindow && PersistencyModeHolder.Mode == PersistencyMode.File;
        }
        #endregion
        #region IDraggable Members

        public event EventHandler<DragOperationEventArgs> DragOperation;
        public event QueryContinueDragEventHandler QueryContinueDragOperation;

        private void OnDragOperation(DragOperationEventArgs args)
        {
            if (DragOperation != null)
            {
                DragOperation(this, args);
            }
        }
        #endregion

        #region private helper method

        private bool IsHostingWin32()
        {
            // The configuration switch forces native hosting for every instance, whatever each
            // instance's RequireHostWindow value is.
            return alwaysUseWin32 || RequireHostWindow;
        }

        private DragOperationEventArgs GetDragOperationEventArgs(MouseEventArgs e)
        {
            Size renderSize = new Size(this.RenderSize.Width, this.RenderSize.Height);
            Point targetPosition = e.GetPosition(this);
            // Both checks are needed: IsMouseCaptured is also true when a child element holds
            // capture, and Equals limits it to this element.
            bool isCaptured = this.IsMouseCaptured && Mouse.Captured.Equals(this);
            MouseButtonState buttonState = e.LeftButton;

            return new DragOperationEventArgs(renderSize, targetPosition, isCaptured, buttonState);
        }

        private DragOperationEventArgs GetDragOperationEventArgs(IntPtr lParam)
        {
            Size hostWindowSize = GetTouchTargetHostWindowSize();
            Point targetPosition = new Point(LoWord(lParam.ToInt32()), HiWord(lParam.ToInt32()));
            // The capture test uses the native handle because SetCapture at the left press
            // captures the host window, not the WPF element.
            bool isCaptured = GetCapture() == touchTargetHostWindow.Handle;
            MouseButtonState buttonState = ConvertToMouseButtonStateForWin32();

            return new DragOperationEventArgs(hostWindowSize, targetPosition, isCaptured, buttonState);
        }

        private Size GetTouchTargetHostWindowSize()
        {
            if (touchTargetHostWindow == null)
                return new Size();

            RECT clientRectangle = new RECT();
            GetClientRect(touchTargetHostWindow.Handle, ref clientRectangle);
            // GetClientRect always returns Left and Top as 0, so Right and Bottom are the width
            // and height.
            return new Size(clientRectangle.Right, clientRectangle.Bottom);
        }

        private MouseButtonState ConvertToMouseButtonStateForWin32()
        {
            if (IsLeftMouseButtonPressedOnWin32())
                return MouseButtonState.Pressed;

            return MouseButtonState.Released;
        }

        private bool IsLeftMouseButtonPressedOnWin32()
        {
            // GetKeyState sets its high bit (0x8000) while the key is down. This reads the button
            // state that matches the message being processed.
            return Convert.ToBoolean(GetKeyState(VK_LBUTTON) & KEY_PRESSED);
        }

        #endregion

        #region UI implementaion
        #region variables
        private VisualCollection visualCollection;

        private Canvas cursorImagePanel;
        private System.Windows.Controls.Image cursorImage;
        private Rectangle designTimeRectangle;
        private Border borderHost;
        private Rectangle runTimeRectangle;
        #endregion

        #region cursor icon creation
        /// <summary>
        /// The icon size comes from the geometry bounds, and the icon is drawn with a white 1-pixel
        /// stroke and no fill.
        /// </summary>
        private static Geometry iconGeometry = Geometry.Parse("M5.94402524414062,21.2134808642578C4.84074524414063,19.9769208642578 3.50893524414062,17.4724708642578 1.99677524414062,14.6670008642578 0.485425244140629,11.8630308642578 -0.458084755859375,9.9552408642578 0.227415244140616,9.17333086425782 1.10958524414062,8.1670908642578 1.39595524414062,8.61473086425781 3.16419524414061,10.1658408642578 4.58783524414062,11.4146608642578 5.22834524414063,13.7680808642578 5.38686524414064,5.98589086425781 5.47616524414062,1.60158086425781 5.92868524414064,8.64257799548795E-07 7.03663524414063,8.64257799548795E-07 7.86163524414062,8.64257799548795E-07 8.36143524414064,0.827940864257812 8.47582524414062,1.95003086425783 8.54405524414062,2.61931086425781 8.61624524414063,6.87087086425782 8.82935524414063,6.14333086425782 9.02953524414062,5.45995086425782 9.42860524414061,5.03336086425782 10.1139252441406,5.02465086425781 10.4565752441406,5.02030086425782 11.3611152441406,5.64575086425782 11.5075752441406,6.88613086425781 11.5674852441406,7.39350086425782 12.1761052441406,5.7724808642578 13.3260552441406,5.99295086425781 14.4610552441406,6.21056086425781 14.2214152441406,9.17392086425781 15.1548552441406,8.24692086425782 16.4740752441406,6.9368008642578 17.6134952441406,9.1028108642578 17.5475552441406,10.1519008642578 17.4173552441406,12.2231608642578 17.4567952441406,14.9233008642578 16.0624752441406,18.5745608642578 14.3355552441406,23.0968008642578 14.3298652441406,23.0096808642578 10.6462652441406,23.0797308642578 7.69789524414063,23.1357908642578 6.87020524414064,22.3570808642578 5.94402524414062,21.2134808642578z");

        private static GeometryDrawing geometryDrawing = new GeometryDrawing(null, new Pen(Brushes.White, 1), iconGeometry);
        private static DrawingImage drawingImage = new DrawingImage(geometryDrawing);
        private static Size iconSize = iconGeometry.Bounds.Size;
        #endregion
        #region layout methods

        /// <summary>
        /// Initializes new instances of Visual Collection class, Which will hold two child visuals
        /// </summary>
        private void LayoutConstructor()
        {
            visualCollection = new VisualCollection(this);
        }

        private void UpdateTemplateOnInitialized()
        {
            /// Only Support 1 stroke thickness
            DoubleCollection dashArray = lineStyleConverter.Convert(BorderStyle, this.BorderThickness.Top);

            /// Create Template object
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                /// Createview controls
                cursorImage = new System.Windows.Controls.Image();
                cursorImagePanel = new Canvas();
                cursorImagePanel.Children.Add(cursorImage);

                /// Clip a part of the cursorImage
                cursorImagePanel.ClipToBounds = true;

                designTimeRectangle = new Rectangle();

                cursorImagePanel.Height = this.Height;
                cursorImagePanel.Width = this.Width;
                designTimeRectangle.Height = this.Height;
                designTimeRectangle.Width = this.Width;

                designTimeRectangle.Stroke = this.BorderBrush;
                designTimeRectangle.StrokeThickness = this.BorderThickness.Top;
                designTimeRectangle.StrokeDashArray = dashArray;
            }
            else
            {
                /// Initialize Components according to the DP setting
                borderHost = new Border();
                borderHost.BorderThickness = new Thickness(0);
                borderHost.Visibility = Visibility.Visible;
                runTimeRectangle = new Rectangle();
                // At run time the border starts invisible (thickness 0) and appears only on hover.
                // The transparent fill still makes the whole area respond to the mouse.
                runTimeRectangle.StrokeThickness = 0;
                runTimeRectangle.Fill = Brushes.Transparent;
                runTimeRectangle.Cursor = System.Windows.Input.Cursors.Hand;

                borderHost.Height = this.Height;
                borderHost.Width = this.Width;
                runTimeRectangle.Height = this.Height;
                runTimeRectangle.Width = this.Width;

                runTimeRectangle.Stroke = this.BorderBrush;
                runTimeRectangle.StrokeDashArray = dashArray;
            }

            ///Updates the view control added based on the design mode property.
            TemplateUpdatedByIsInDesignMode(this, DesignerProperties.GetIsInDesignMode(this));
        }

        /// <summary>
        /// Event befalling when the design mode property is changed.
        /// </summary>
        /// <param name="control">Operation </param>
        /// <param name="isInDesignMode">is In Design Mode</param>
        private static void TemplateUpdatedByIsInDesignMode(TouchTarget control, bool isInDesignMode)
        {
            ///Clears additional controls added.
            control.visualCollection.Clear();

            ///Add views according to running mode.
            if (isInDesignMode)
            {
                ///Judge whether the cursorImage insert soucre is null.
                ///When running based on the background mode,can do re-direct in case of preventing dessigned mode missing.
                if (control.cursorImage.Source == null)
                {
                    control.cursorImage.Source = drawingImage;
                }

                ///Define the height and width of the cursorImage icon.
                control.cursorImage.Height = iconSize.Height;
                control.cursorImage.Width = iconSize.Width;

                ///Set the Canvas Left and Canvas Top properties of the cursorImage icon.
                Canvas.SetLeft(control.cursorImage, control.BorderThickness.Top);
                Canvas.SetTop(control.cursorImage, control.BorderThickness.Top);

                ///Add visual collection.
                control.visualCollection.Add(control.cursorImagePanel);
                control.visualCollection.Add(control.designTimeRectangle);
            }
            else
            {
                control.visualCollection.Add(control.borderHost);
                control.visualCollection.Add(control.runTimeRectangle);
            }
        }

        /// <summary>
        /// Getting and returns the child visual count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // The base constructor can ask for the child count before LayoutConstructor runs,
                // so null means no children.
                if (visualCollection == null)
                {
                    return 0;
                }
                return visualCollection.Count;
            }
        }

        /// <summary>
        /// Overriden method of Arrange so that there will be initial arrangement of the child visuals.
        /// </summary>
        /// <param name="arrangeBounds">Final size that the control should use to arrange itself and its children</param>
        /// <returns>The size that the control actually use to arrange itself and its children</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (this.IsInitialized)
            {
                // Every child fills the whole arranged area, so the border, rectangle and icon
                // panel all line up.
                for (int i = 0; i < visualCollection.Count; i++)
                {
                    ((UIElement)visualCollection[i]).Arrange(new Rect(arrangeBounds));
                }
            }
            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Overriding GetVisualChild method to get the visual collection.
        /// </summary>
        /// <param name="index">Index of the visual to get from the visual collection</param>
        /// <returns>The visual element at the specified index value</returns>
        protected override Visual GetVisualChild(int index)
        {
            // The index is assumed to be below VisualChildrenCount, as WPF passes it.
            return visualCollection[index];
        }

        #endregion
        #endregion
    }
}
