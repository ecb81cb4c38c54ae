using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Runs the configured graphic content updater (named "GraphicContentUpdater", as for saving)
    /// over components added to a graphic, such as pasted ones.
    /// </summary>
    public static class GraphicContentUpdater
    {
        public const string UpdaterName = "GraphicContentUpdater";

        public static void UpdateGraphicContent(IList<UIElement> components)
        {
            try
            {
                IGraphicContentUpdater<IGraphicContentUpdaterInfo> updater =
                    GraphicContentUpdaterFactory<IGraphicContentUpdaterInfo>.GetGraphicContentUpdater(UpdaterName);
                GraphicContentUpdaterInfo info = new GraphicContentUpdaterInfo();
                info.SetValue<IList<UIElement>>("Components", components);
                updater.Execute(info);
            }
            catch (GraphicContentUpdateException ex)
            {
                // Without an updater the components stay as they are.
                Trace.WriteLine("There is no GraphicContentUpdater found or error in creating GraphicContentUpdater. " + ex.Message);
            }
        }
    }
}
