using System.Windows;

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
            if (e.Args.Length == 1)
            {
                new ViewerWindow(e.Args[0]).Show();
            }
            else
            {
                new MainWindow().Show();
            }
        }
    }
}
