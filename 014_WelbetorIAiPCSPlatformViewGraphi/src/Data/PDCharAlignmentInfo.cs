using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Alignment of the value and unit texts of a process data character.
    /// </summary>
    public class PDCharAlignmentInfo : DependencyObject
    {
        /// <summary>
        /// ValueHorizontalAlignment property.
        /// </summary>
        public static readonly DependencyProperty ValueHorizontalAlignmentProperty =
            DependencyProperty.Register("ValueHorizontalAlignment", typeof(HorizontalAlignment), typeof(PDCharAlignmentInfo), new PropertyMetadata(default(HorizontalAlignment)));

        /// <summary>
        /// ValueTextAlignment property.
        /// </summary>
        public static readonly DependencyProperty ValueTextAlignmentProperty =
            DependencyProperty.Register("ValueTextAlignment", typeof(TextAlignment), typeof(PDCharAlignmentInfo), new PropertyMetadata(default(TextAlignment)));

        /// <summary>
        /// UnitHorizontalAlignment property.
        /// </summary>
        public static readonly DependencyProperty UnitHorizontalAlignmentProperty =
            DependencyProperty.Register("UnitHorizontalAlignment", typeof(HorizontalAlignment), typeof(PDCharAlignmentInfo), new PropertyMetadata(default(HorizontalAlignment)));

        /// <summary>
        /// UnitTextAlignment property.
        /// </summary>
        public static readonly DependencyProperty UnitTextAlignmentProperty =
            DependencyProperty.Register("UnitTextAlignment", typeof(TextAlignment), typeof(PDCharAlignmentInfo), new PropertyMetadata(default(TextAlignment)));

        /// <summary>
        /// Gets or sets ValueHorizontalAlignment.
        /// </summary>
        public HorizontalAlignment ValueHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(ValueHorizontalAlignmentProperty); }
            set { this.SetValue(ValueHorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets ValueTextAlignment.
        /// </summary>
        public TextAlignment ValueTextAlignment
        {
            get { return (TextAlignment)this.GetValue(ValueTextAlignmentProperty); }
            set { this.SetValue(ValueTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets UnitHorizontalAlignment.
        /// </summary>
        public HorizontalAlignment UnitHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(UnitHorizontalAlignmentProperty); }
            set { this.SetValue(UnitHorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets UnitTextAlignment.
        /// </summary>
        public TextAlignment UnitTextAlignment
        {
            get { return (TextAlignment)this.GetValue(UnitTextAlignmentProperty); }
            set { this.SetValue(UnitTextAlignmentProperty, value); }
        }
    }
}
