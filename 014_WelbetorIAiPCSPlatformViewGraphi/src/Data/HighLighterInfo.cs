using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Size and margin of the highlighter drawn around a control.
    /// </summary>
    public class HighLighterInfo : DependencyObject
    {
        /// <summary>
        /// Width property.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(HighLighterInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Height property.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(HighLighterInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// HighLighterMargin property.
        /// </summary>
        public static readonly DependencyProperty HighLighterMarginProperty =
            DependencyProperty.Register("HighLighterMargin", typeof(Thickness), typeof(HighLighterInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// Gets or sets Width.
        /// </summary>
        public double Width
        {
            get { return (double)this.GetValue(WidthProperty); }
            set { this.SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets Height.
        /// </summary>
        public double Height
        {
            get { return (double)this.GetValue(HeightProperty); }
            set { this.SetValue(HeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets HighLighterMargin.
        /// </summary>
        public Thickness HighLighterMargin
        {
            get { return (Thickness)this.GetValue(HighLighterMarginProperty); }
            set { this.SetValue(HighLighterMarginProperty, value); }
        }
    }
}
