using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Alignment of the bar of a process data bar for its growth direction.
    /// </summary>
    public class BarElementInfoAlignment : DependencyObject
    {
        /// <summary>
        /// HorizontalAlign property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignProperty =
            DependencyProperty.Register("HorizontalAlign", typeof(HorizontalAlignment), typeof(BarElementInfoAlignment), new PropertyMetadata(default(HorizontalAlignment)));

        /// <summary>
        /// VerticalAlign property.
        /// </summary>
        public static readonly DependencyProperty VerticalAlignProperty =
            DependencyProperty.Register("VerticalAlign", typeof(VerticalAlignment), typeof(BarElementInfoAlignment), new PropertyMetadata(default(VerticalAlignment)));

        /// <summary>
        /// Gets or sets HorizontalAlign.
        /// </summary>
        public HorizontalAlignment HorizontalAlign
        {
            get { return (HorizontalAlignment)this.GetValue(HorizontalAlignProperty); }
            set { this.SetValue(HorizontalAlignProperty, value); }
        }

        /// <summary>
        /// Gets or sets VerticalAlign.
        /// </summary>
        public VerticalAlignment VerticalAlign
        {
            get { return (VerticalAlignment)this.GetValue(VerticalAlignProperty); }
            set { this.SetValue(VerticalAlignProperty, value); }
        }
    }
}
