using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Process data circle: a circle with a value circle inside, its diameter following the
    /// normalized value, and the value line from the centre to its edge.
    /// </summary>
    [ComponentInfo(typeof(ProcessDataCircle), "DataCircle", "DataCircleDesc", "Icons\\DataCircleNormalImage.xaml")]
    [Editor(typeof(ProcessDataCirclePropertyDialog), typeof(ComponentEditor))]
    public class ProcessDataCircle : ProcessDataNumericControlBase
    {
        static ProcessDataCircle()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessDataCircle), new FrameworkPropertyMetadata(typeof(ProcessDataCircle)));
            WidthProperty.OverrideMetadata(typeof(ProcessDataCircle), new FrameworkPropertyMetadata(Constants.DefalutRectangleHeight));
            HeightProperty.OverrideMetadata(typeof(ProcessDataCircle), new FrameworkPropertyMetadata(Constants.DefalutRectangleHeight));
        }
    }
}
