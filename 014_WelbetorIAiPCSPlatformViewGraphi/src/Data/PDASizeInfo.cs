using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Sizes of a process data arrow worked out by PDASizeInfoConverter: control size, grid rows and columns, and the base line ends.
    /// </summary>
    public class PDASizeInfo : DependencyObject
    {
        /// <summary>
        /// ControlWidth property.
        /// </summary>
        public static readonly DependencyProperty ControlWidthProperty =
            DependencyProperty.Register("ControlWidth", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ControlHeight property.
        /// </summary>
        public static readonly DependencyProperty ControlHeightProperty =
            DependencyProperty.Register("ControlHeight", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ArrowElementColumnWidth property.
        /// </summary>
        public static readonly DependencyProperty ArrowElementColumnWidthProperty =
            DependencyProperty.Register("ArrowElementColumnWidth", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ArrowElementRowHeight property.
        /// </summary>
        public static readonly DependencyProperty ArrowElementRowHeightProperty =
            DependencyProperty.Register("ArrowElementRowHeight", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// BaseLineColumnWidth property.
        /// </summary>
        public static readonly DependencyProperty BaseLineColumnWidthProperty =
            DependencyProperty.Register("BaseLineColumnWidth", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// BaseLineRowHeight property.
        /// </summary>
        public static readonly DependencyProperty BaseLineRowHeightProperty =
            DependencyProperty.Register("BaseLineRowHeight", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// LineX1 property.
        /// </summary>
        public static readonly DependencyProperty LineX1Property =
            DependencyProperty.Register("LineX1", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// LineY1 property.
        /// </summary>
        public static readonly DependencyProperty LineY1Property =
            DependencyProperty.Register("LineY1", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// LineX2 property.
        /// </summary>
        public static readonly DependencyProperty LineX2Property =
            DependencyProperty.Register("LineX2", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// LineY2 property.
        /// </summary>
        public static readonly DependencyProperty LineY2Property =
            DependencyProperty.Register("LineY2", typeof(double), typeof(PDASizeInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Gets or sets ControlWidth.
        /// </summary>
        public double ControlWidth
        {
            get { return (double)this.GetValue(ControlWidthProperty); }
            set { this.SetValue(ControlWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets ControlHeight.
        /// </summary>
        public double ControlHeight
        {
            get { return (double)this.GetValue(ControlHeightProperty); }
            set { this.SetValue(ControlHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets ArrowElementColumnWidth.
        /// </summary>
        public double ArrowElementColumnWidth
        {
            get { return (double)this.GetValue(ArrowElementColumnWidthProperty); }
            set { this.SetValue(ArrowElementColumnWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets ArrowElementRowHeight.
        /// </summary>
        public double ArrowElementRowHeight
        {
            get { return (double)this.GetValue(ArrowElementRowHeightProperty); }
            set { this.SetValue(ArrowElementRowHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets BaseLineColumnWidth.
        /// </summary>
        public double BaseLineColumnWidth
        {
            get { return (double)this.GetValue(BaseLineColumnWidthProperty); }
            set { this.SetValue(BaseLineColumnWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets BaseLineRowHeight.
        /// </summary>
        public double BaseLineRowHeight
        {
            get { return (double)this.GetValue(BaseLineRowHeightProperty); }
            set { this.SetValue(BaseLineRowHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets LineX1.
        /// </summary>
        public double LineX1
        {
            get { return (double)this.GetValue(LineX1Property); }
            set { this.SetValue(LineX1Property, value); }
        }

        /// <summary>
        /// Gets or sets LineY1.
        /// </summary>
        public double LineY1
        {
            get { return (double)this.GetValue(LineY1Property); }
            set { this.SetValue(LineY1Property, value); }
        }

        /// <summary>
        /// Gets or sets LineX2.
        /// </summary>
        public double LineX2
        {
            get { return (double)this.GetValue(LineX2Property); }
            set { this.SetValue(LineX2Property, value); }
        }

        /// <summary>
        /// Gets or sets LineY2.
        /// </summary>
        public double LineY2
        {
            get { return (double)this.GetValue(LineY2Property); }
            set { this.SetValue(LineY2Property, value); }
        }
    }
}
