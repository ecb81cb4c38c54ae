using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Creates the graphic content updater configured under a name: the application setting
    /// (appSettings) of that name holds the updater's assembly-qualified type name.
    /// </summary>
    public static class GraphicContentUpdaterFactory<T> where T : IGraphicContentUpdaterInfo
    {
        public static IGraphicContentUpdater<T> GetGraphicContentUpdater(string name)
        {
            string typeName = System.Configuration.ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(typeName))
            {
                throw new GraphicContentUpdateException("No graphic content updater is configured as " + name + ".");
            }

            try
            {
                Type type = Type.GetType(typeName, true);
                return (IGraphicContentUpdater<T>)Activator.CreateInstance(type);
            }
            catch (System.Exception ex)
            {
                throw new GraphicContentUpdateException("The graphic content updater " + typeName + " cannot be created.", ex);
            }
        }
    }
}
