using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// The graphic builder. Started with the path of a saved graphic file it shows that file at
    /// run time instead (the viewer), in its own process, so its components are not in design mode.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The property grid of the property dialog edits brushes, colours and effects through
            // the display and shadow pages.
            foreach (System.Type type in new[] { typeof(Brush), typeof(Color), typeof(BitmapEffect) })
            {
                TypeDescriptor.AddAttributes(type, new EditorAttribute(typeof(IPCSTypeEditor), typeof(UITypeEditor)));
            }
            if (e.Args.Length == 1)
            {
                // A file the viewer cannot open ends it with the accessor's message and exit code 1.
                try
                {
                    new ViewerWindow(e.Args[0]).Show();
                }
                catch (FileAccessorException ex)
                {
                    MessageBox.Show(ex.Message, Resource.Common.File_Message_Title_FailedToOpen, MessageBoxButton.OK, MessageBoxImage.Error);
                    Shutdown(1);
                }
            }
            else
            {
                new MainWindow().Show();
            }
        }
    }
}
