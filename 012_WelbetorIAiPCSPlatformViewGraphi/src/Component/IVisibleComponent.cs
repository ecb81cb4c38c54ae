/*
 * Sets and reads a visibility flag for a component passed in on each call, so one implementer can
 * handle several elements.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface IVisibleComponent
    {
        void SetVisibility(UIElement component, bool isVisible);
        bool GetVisibility(UIElement component);
    }
}
