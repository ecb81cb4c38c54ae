using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using WPGD = Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties.DebuggerProperties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// Run time of a saved graphic file: the file is read through the binary (GE) accessor, its
    /// components are given this view, and each of its data links runs them against the configured
    /// data provider at the file's refresh rate until the window closes. The graphic's window
    /// links are carried out when the window opens (Start) and closes (Exit). The builder's debug
    /// run shows a copy of the graphic it edits the same way, in debug mode.
    /// </summary>
    public class ViewerWindow : Window, IGraphicView, IGraphicViewEx
    {
        private readonly IFileAccessor accessor = new FileAccessorCreatorFactory().GetFileAccessor(FileAccessorType.GE);

        private readonly ScrollViewer scrollViewer = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        private IFileObject fileObject;

        private Canvas canvas;

        private List<DataLinkComponent> dataLinks;

        private DispatcherTimer flashTimer;

        private bool flashOn;

        /// <summary>
        /// The file is opened sharing it for reading and writing, so a graphic the builder holds
        /// open (and writes on Save) is shown as last saved.
        /// </summary>
        public ViewerWindow(string path)
        {
            fileObject = accessor.Open(path, FileAccess.Read, FileShare.ReadWrite);
            accessor.Read(ref fileObject);
            canvas = fileObject.MainCanvas;

            // The generic-name table is kept beside the tree (as the save chain writes it) and goes
            // back into the graphic's generic-name component.
            IGenericName genericName = canvas.Children.OfType<IGenericName>().FirstOrDefault();
            if (genericName != null && fileObject.GenericName != null)
            {
                TypeDescriptor.GetProperties(genericName)["GenericName"].SetValue(genericName, fileObject.GenericName);
            }
            Run(Path.GetFileName(path), fileObject.DataLink);
        }

        /// <summary>
        /// The builder's debug run: a copy of the graphic being edited, with the data-link file
        /// data its save would write. Its data links run in debug mode, where only the components
        /// whose "Set debug data" is checked run, and the functions of its buttons are shown, not
        /// carried out.
        /// </summary>
        public ViewerWindow(Canvas canvas, object dataLinkData, string title)
        {
            this.canvas = canvas;
            WPGD.SetIsInDebugMode(canvas, true);
            foreach (DataLinkComponent dataLink in canvas.Children.OfType<DataLinkComponent>())
            {
                dataLink.IsDebugMode = true;
            }
            Run(title, dataLinkData);
        }

        /// <summary>
        /// Shows the canvas and runs it with the data-link file data.
        /// </summary>
        private void Run(string title, object dataLinkData)
        {
            Title = title;
            Content = scrollViewer;
            scrollViewer.Content = canvas;

            List<UIElement> components = NonVisualComponentHost.GetComponents(canvas);
            dataLinks = NonVisualComponentHost.Join(canvas, components);
            foreach (UIElement element in components)
            {
                IRequireGraphicView requireView = element as IRequireGraphicView;
                if (requireView != null)
                {
                    requireView.CurrentView = this;
                }
                IRequireGraphicViewEx requireViewEx = element as IRequireGraphicViewEx;
                if (requireViewEx != null)
                {
                    requireViewEx.GraphicViewEx = this;
                }
            }
            // The push buttons, soft keys and other command sources carry out their functions
            // through the function link command.
            foreach (FunctionLinkControl functionLink in canvas.Children.OfType<FunctionLinkControl>())
            {
                functionLink.CreateFunctionLinkBindings(canvas);
            }

            // The file's refresh rate is in seconds, the data links poll in milliseconds. Blinking
            // items are switched on and off by the view, once per refresh; an acknowledge stops them.
            if (dataLinks.Count > 0)
            {
                uint refreshRate = (uint)(GraphicFileProperties.GetRefreshRate(canvas) * 1000);
                foreach (DataLinkComponent dataLink in dataLinks)
                {
                    dataLink.Run(refreshRate, components.OfType<FrameworkElement>().ToList(), new RuntimeFileDataAccessor(dataLinkData));
                }

                flashTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(refreshRate) };
                flashTimer.Tick += (sender, e) =>
                {
                    flashOn = !flashOn;
                    dataLinks.ForEach(dataLink => dataLink.Flash(flashOn));
                };
                flashTimer.Start();

                MenuItem acknowledge = new MenuItem { Header = "Acknowledge" };
                acknowledge.Click += (sender, e) => dataLinks.ForEach(dataLink => dataLink.AcknowledgeBlinking());
                ContextMenu = new ContextMenu();
                ContextMenu.Items.Add(acknowledge);
            }
            Loaded += (sender, e) =>
            {
                GraphicFileLoaded?.Invoke(this, new ContainerEventArgs(canvas));
                ExecuteWindowLinks(ExecuteTiming.Start);
            };
            // The links that move elements (Canvas.Left/Top, X/Y) wait until the graphic is shown.
            ContentRendered += (sender, e) => dataLinks.ForEach(dataLink => dataLink.ProcessPostRender());
            Closed += ViewerWindow_Closed;
        }

        private void ViewerWindow_Closed(object sender, EventArgs e)
        {
            ExecuteWindowLinks(ExecuteTiming.Exit);
            if (dataLinks.Count > 0)
            {
                flashTimer.Stop();
                dataLinks.ForEach(dataLink => dataLink.Stop());
            }
            GraphicFileUnloaded?.Invoke(this, EventArgs.Empty);
            if (fileObject != null)
            {
                accessor.Close(fileObject);
            }
        }

        /// <summary>
        /// Carries out the graphic's window links of the given timing, through the function link
        /// command their binding gave them. The debug run carries out none (the window-link
        /// sources, outside the element tree, do not inherit IsInDebugMode, by which the function
        /// link would skip them).
        /// </summary>
        private void ExecuteWindowLinks(ExecuteTiming timing)
        {
            GraphicFileCommandSourceCollection windowLinks = GraphicFileCommandSourceCollection.GetSource(canvas);
            if (windowLinks == null || WPGD.GetIsInDebugMode(canvas))
            {
                return;
            }
            foreach (GraphicFileCommandSource windowLink in windowLinks.Where(source => source.ExecuteTiming == timing))
            {
                RoutedCommand command = windowLink.Command as RoutedCommand;
                if (command != null && command.CanExecute(windowLink.CommandParameter, windowLink.CommandTarget))
                {
                    command.Execute(windowLink.CommandParameter, windowLink.CommandTarget);
                }
            }
        }

        #region IGraphicView

        public event EventHandler<ContainerEventArgs> GraphicFileLoaded;

        public event EventHandler GraphicFileUnloaded;

        public void ResizeCanvas(double width, double height)
        {
            canvas.Width = width;
            canvas.Height = height;
        }

        #endregion

        #region IGraphicViewEx

        public event ScrollChangedEventHandler ScrollChanged
        {
            add { scrollViewer.ScrollChanged += value; }
            remove { scrollViewer.ScrollChanged -= value; }
        }

        public Size ScrollViewExtentSize
        {
            get { return new Size(scrollViewer.ExtentWidth, scrollViewer.ExtentHeight); }
        }

        public Size ScrollViewerViewPortSize
        {
            get { return new Size(scrollViewer.ViewportWidth, scrollViewer.ViewportHeight); }
        }

        public Point ScrollViewerScrollOffsets
        {
            get { return new Point(scrollViewer.HorizontalOffset, scrollViewer.VerticalOffset); }
        }

        /// <summary>The viewer shows the graphic unscaled.</summary>
        public double HorizontalZoomScale
        {
            get { return 1.0; }
        }

        public double VerticalZoomScale
        {
            get { return 1.0; }
        }

        public void OnViewActivateRequest()
        {
            Activate();
        }

        /// <summary>
        /// The element's ancestors up to the root canvas that clip their content, innermost first.
        /// </summary>
        public IEnumerable<FrameworkElement> GetClipToBoundsParents(FrameworkElement element)
        {
            List<FrameworkElement> parents = new List<FrameworkElement>();
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null && parent != canvas)
            {
                FrameworkElement frameworkElement = parent as FrameworkElement;
                if (frameworkElement != null && frameworkElement.ClipToBounds)
                {
                    parents.Add(frameworkElement);
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parents;
        }

        public Point TranslatePointToRootCanvas(Point point, UIElement relativeTo)
        {
            return relativeTo.TranslatePoint(point, canvas);
        }

        #endregion
    }
}
