using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Base class of domain controls implement progress bar.
    /// </summary>
    public class ProcessDataLinearControlBase : ProcessDataNumericControlBase
    {
        /// <summary>
        /// Identify the GrowthDirection dependency property.
        /// </summary>
        public static readonly DependencyProperty GrowthDirectionProperty;

        /// <summary>
        /// ProcessDataLinearControlBase
        /// </summary>
        public ProcessDataLinearControlBase()
        {
        }

        /// <summary>
        /// ProcessDataLinearControlBase
        /// </summary>
        static ProcessDataLinearControlBase()
        {
            // RightTop is only the default; a value set locally, by a style or by a binding
            // overrides it. The metadata has no property-changed callback or affects-render flag,
            // so a change re-renders only through templates or bindings that read it.
            FrameworkPropertyMetadata growthDirectionPropertyMetadata
                = new FrameworkPropertyMetadata(Direction.Up);

            // The registered name must stay "GrowthDirection" so XAML setters and bindings resolve
            // to this property.
            GrowthDirectionProperty = DependencyProperty.Register("GrowthDirection",
                typeof(Direction), typeof(ProcessDataLinearControlBase), growthDirectionPropertyMetadata);
        }

        /// <summary>
        /// Get or set GrowthDirection
        /// </summary>
        public Direction GrowthDirection
        {
            get
            {
                // The cast holds because the property is registered with type Direction.
                return (Direction)this.GetValue(ProcessDataLinearControlBase.GrowthDirectionProperty);
            }

            set
            {
                this.SetValue(ProcessDataLinearControlBase.GrowthDirectionProperty, value);
            }
        }
    }
}
