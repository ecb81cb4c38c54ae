/*
 * Lets a component run its own setup through a single parameterless Initialize call.
 */
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface IComponentInitializer
    {
        void Initialize();
    }
}
