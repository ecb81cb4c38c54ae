/*
 * Brackets XAML string generation for a designer surface. BegineGettingXamlString cleans up the
 * current mouse event handler, and EndGettingXamlString replaces it with a fresh instance of the
 * same runtime type. Designer must be set before either call.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{

    internal class MouseEventStrategyNotifier : IMouseEventStrategyNortifier
    {
        private IDesignerSurface designer;

        public MouseEventStrategyNotifier()
        {
        }
        #region IMouseEventStrategyNortifier Members

        public void BegineGettingXamlString()
        {
            designer.EventHandler.CleanUp();
        }

        public void EndGettingXamlString()
        {
            MouseEventStrategy strategy = null;
            try{
                Type type = designer.EventHandler.GetType();
                // Created through the runtime type's parameterless constructor. If that fails, the
                // warning is logged and EventHandler is set to null.
                strategy = Activator.CreateInstance(type) as MouseEventStrategy;
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("Failed to instantiate MouseEventStrategy", ex);
            }
            designer.EventHandler = strategy;
        }

        #endregion

        #region IDesignerExtensionService Members

        public IDesignerSurface Designer
        {
            get { return designer; }
            set { designer = value; }
        }

        public System.Type ServiceType
        {
            get { return typeof(IMouseEventStrategyNortifier); }
        }

        #endregion
    }
}
