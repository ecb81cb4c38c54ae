using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Layout of the bar of a process data bar worked out by BarElementConverter: size, margins, geometry rectangles and the two value lines.
    /// </summary>
    public class BarElementInfo : DependencyObject
    {
        /// <summary>
        /// Visibility property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(BarElementInfo), new PropertyMetadata(default(Visibility)));

        /// <summary>
        /// Height property.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Width property.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Margin property.
        /// </summary>
        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.Register("Margin", typeof(Thickness), typeof(BarElementInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// FullSizeGeometryRect property.
        /// </summary>
        public static readonly DependencyProperty FullSizeGeometryRectProperty =
            DependencyProperty.Register("FullSizeGeometryRect", typeof(Rect), typeof(BarElementInfo), new PropertyMetadata(default(Rect)));

        /// <summary>
        /// UpperGeometryRect property.
        /// </summary>
        public static readonly DependencyProperty UpperGeometryRectProperty =
            DependencyProperty.Register("UpperGeometryRect", typeof(Rect), typeof(BarElementInfo), new PropertyMetadata(default(Rect)));

        /// <summary>
        /// LowerGeometryRect property.
        /// </summary>
        public static readonly DependencyProperty LowerGeometryRectProperty =
            DependencyProperty.Register("LowerGeometryRect", typeof(Rect), typeof(BarElementInfo), new PropertyMetadata(default(Rect)));

        /// <summary>
        /// UpperCylinderMargin property.
        /// </summary>
        public static readonly DependencyProperty UpperCylinderMarginProperty =
            DependencyProperty.Register("UpperCylinderMargin", typeof(Thickness), typeof(BarElementInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// LowerCylinderMargin property.
        /// </summary>
        public static readonly DependencyProperty LowerCylinderMarginProperty =
            DependencyProperty.Register("LowerCylinderMargin", typeof(Thickness), typeof(BarElementInfo), new PropertyMetadata(default(Thickness)));

        /// <summary>
        /// ValueLine1X1 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine1X1Property =
            DependencyProperty.Register("ValueLine1X1", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine1Y1 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine1Y1Property =
            DependencyProperty.Register("ValueLine1Y1", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine1X2 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine1X2Property =
            DependencyProperty.Register("ValueLine1X2", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine1Y2 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine1Y2Property =
            DependencyProperty.Register("ValueLine1Y2", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine2X1 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine2X1Property =
            DependencyProperty.Register("ValueLine2X1", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine2Y1 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine2Y1Property =
            DependencyProperty.Register("ValueLine2Y1", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine2X2 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine2X2Property =
            DependencyProperty.Register("ValueLine2X2", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// ValueLine2Y2 property.
        /// </summary>
        public static readonly DependencyProperty ValueLine2Y2Property =
            DependencyProperty.Register("ValueLine2Y2", typeof(double), typeof(BarElementInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Gets or sets Visibility.
        /// </summary>
        public Visibility Visibility
        {
            get { return (Visibility)this.GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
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
        /// Gets or sets Width.
        /// </summary>
        public double Width
        {
            get { return (double)this.GetValue(WidthProperty); }
            set { this.SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets Margin.
        /// </summary>
        public Thickness Margin
        {
            get { return (Thickness)this.GetValue(MarginProperty); }
            set { this.SetValue(MarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets FullSizeGeometryRect.
        /// </summary>
        public Rect FullSizeGeometryRect
        {
            get { return (Rect)this.GetValue(FullSizeGeometryRectProperty); }
            set { this.SetValue(FullSizeGeometryRectProperty, value); }
        }

        /// <summary>
        /// Gets or sets UpperGeometryRect.
        /// </summary>
        public Rect UpperGeometryRect
        {
            get { return (Rect)this.GetValue(UpperGeometryRectProperty); }
            set { this.SetValue(UpperGeometryRectProperty, value); }
        }

        /// <summary>
        /// Gets or sets LowerGeometryRect.
        /// </summary>
        public Rect LowerGeometryRect
        {
            get { return (Rect)this.GetValue(LowerGeometryRectProperty); }
            set { this.SetValue(LowerGeometryRectProperty, value); }
        }

        /// <summary>
        /// Gets or sets UpperCylinderMargin.
        /// </summary>
        public Thickness UpperCylinderMargin
        {
            get { return (Thickness)this.GetValue(UpperCylinderMarginProperty); }
            set { this.SetValue(UpperCylinderMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets LowerCylinderMargin.
        /// </summary>
        public Thickness LowerCylinderMargin
        {
            get { return (Thickness)this.GetValue(LowerCylinderMarginProperty); }
            set { this.SetValue(LowerCylinderMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine1X1.
        /// </summary>
        public double ValueLine1X1
        {
            get { return (double)this.GetValue(ValueLine1X1Property); }
            set { this.SetValue(ValueLine1X1Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine1Y1.
        /// </summary>
        public double ValueLine1Y1
        {
            get { return (double)this.GetValue(ValueLine1Y1Property); }
            set { this.SetValue(ValueLine1Y1Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine1X2.
        /// </summary>
        public double ValueLine1X2
        {
            get { return (double)this.GetValue(ValueLine1X2Property); }
            set { this.SetValue(ValueLine1X2Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine1Y2.
        /// </summary>
        public double ValueLine1Y2
        {
            get { return (double)this.GetValue(ValueLine1Y2Property); }
            set { this.SetValue(ValueLine1Y2Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine2X1.
        /// </summary>
        public double ValueLine2X1
        {
            get { return (double)this.GetValue(ValueLine2X1Property); }
            set { this.SetValue(ValueLine2X1Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine2Y1.
        /// </summary>
        public double ValueLine2Y1
        {
            get { return (double)this.GetValue(ValueLine2Y1Property); }
            set { this.SetValue(ValueLine2Y1Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine2X2.
        /// </summary>
        public double ValueLine2X2
        {
            get { return (double)this.GetValue(ValueLine2X2Property); }
            set { this.SetValue(ValueLine2X2Property, value); }
        }

        /// <summary>
        /// Gets or sets ValueLine2Y2.
        /// </summary>
        public double ValueLine2Y2
        {
            get { return (double)this.GetValue(ValueLine2Y2Property); }
            set { this.SetValue(ValueLine2Y2Property, value); }
        }
    }
}
