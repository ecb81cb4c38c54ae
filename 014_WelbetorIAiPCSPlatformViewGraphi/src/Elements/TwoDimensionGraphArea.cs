/*
 * An ItemsControl for two-dimensional graph content with no logic of its own; its static
 * constructor only points its default style key at its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    public class TwoDimensionGraphArea : ItemsControl
    {
        #region Constructor
        static TwoDimensionGraphArea()
        {
            var defaultStyleKeyMetadata =
                new FrameworkPropertyMetadata(typeof(TwoDimensionGraphArea));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TwoDimensionGraphArea), defaultStyleKeyMetadata);
        }

        #endregion Constructor
    }
}
