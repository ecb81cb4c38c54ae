using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Size of the button face of a push button.
    /// </summary>
    public class PushButtonInfo : DependencyObject
    {
        /// <summary>
        /// Width property.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(PushButtonInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Height property.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(PushButtonInfo), new PropertyMetadata(default(double)));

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
    }
}
