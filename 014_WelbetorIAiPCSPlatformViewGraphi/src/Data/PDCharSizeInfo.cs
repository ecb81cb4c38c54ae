using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Column widths and margins of the value and unit texts of a process data character.
    /// </summary>
    public class PDCharSizeInfo : DependencyObject
    {
        /// <summary>
        /// ValueTextWidth property.
        /// </summary>
        public static readonly DependencyProperty ValueTextWidthProperty =
            DependencyProperty.Register("ValueTextWidth", typeof(GridLength), typeof(PDCharSizeInfo), new PropertyMetadata(default(GridLength)));

        /// <summary>
        /// UnitTextWidth property.
        /// </summary>
        public static readonly DependencyProperty UnitTextWidthProperty =
            DependencyProperty.Register("UnitTextWidth", typeof(GridLength), typeof(PDCharSizeInfo), new PropertyMetadata(default(GridLength)));

        /// <summary>
        /// ValueMarginOffset property.
        /// </summary>
        public static readonly DependencyProperty ValueMarginOffsetProperty =
            DependencyProperty.Register("ValueMarginOffset", typeof(Thickness), typeof(PDCharSizeInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// UnitMarginOffset property.
        /// </summary>
        public static readonly DependencyProperty UnitMarginOffsetProperty =
            DependencyProperty.Register("UnitMarginOffset", typeof(Thickness), typeof(PDCharSizeInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets or sets ValueTextWidth.
        /// </summary>
        public GridLength ValueTextWidth
        {
            get { return (GridLength)this.GetValue(ValueTextWidthProperty); }
            set { this.SetValue(ValueTextWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets UnitTextWidth.
        /// </summary>
        public GridLength UnitTextWidth
        {
            get { return (GridLength)this.GetValue(UnitTextWidthProperty); }
            set { this.SetValue(UnitTextWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets ValueMarginOffset.
        /// </summary>
        public Thickness ValueMarginOffset
        {
            get { return (Thickness)this.GetValue(ValueMarginOffsetProperty); }
            set { this.SetValue(ValueMarginOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets UnitMarginOffset.
        /// </summary>
        public Thickness UnitMarginOffset
        {
            get { return (Thickness)this.GetValue(UnitMarginOffsetProperty); }
            set { this.SetValue(UnitMarginOffsetProperty, value); }
        }
    }
}
