namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Provide dependency object for arrow element information.
    /// <remarks>
    /// Include: ArrowContainerWidth, ArrowContainerHeight, ArrowElementPathData, PathFillBrush.
    /// </remarks>
    /// </summary>
    public class ArrowElementInfo : DependencyObject
    {
        /// <summary>
        /// ArrowContainerWidth property.
        /// </summary>
        public static readonly DependencyProperty ArrowContainerWidthProperty;

        /// <summary>
        /// ArrowContainerHeight property.
        /// </summary>
        public static readonly DependencyProperty ArrowContainerHeightProperty;

        /// <summary>
        /// ArrowElementPathData property.
        /// </summary>
        public static readonly DependencyProperty ArrowElementPathDataProperty;

        /// <summary>
        /// PathFillBrush property.
        /// </summary>
        public static readonly DependencyProperty PathFillBrushProperty;

        #region Implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowElementInfo"/> class.
        /// </summary>
        public ArrowElementInfo()
        {
        }

        /// <summary>
        /// Initializes static members of the <see cref="ArrowElementInfo"/> class.
        /// </summary>
        static ArrowElementInfo()
        {
            // Default metadata is used, so the width and height default to 0 and the path and
            // brush default to null, with no change callbacks.
            PropertyMetadata arrowContainerWidthPropertyMetadata = new PropertyMetadata();
            ArrowContainerWidthProperty = DependencyProperty.Register("ArrowContainerWidth", typeof(double), typeof(ArrowElementInfo), arrowContainerWidthPropertyMetadata);

            PropertyMetadata arrowContainerHeightPropertyMetadata = new PropertyMetadata();
            ArrowContainerHeightProperty = DependencyProperty.Register("ArrowContainerHeight", typeof(double), typeof(ArrowElementInfo), arrowContainerHeightPropertyMetadata);

            PropertyMetadata arrowElementPathDataPropertyMetadata = new PropertyMetadata();
            ArrowElementPathDataProperty = DependencyProperty.Register("ArrowElementPathData", typeof(PathGeometry), typeof(ArrowElementInfo), arrowElementPathDataPropertyMetadata);

            PropertyMetadata pathFillBrushPropertyMetadata = new PropertyMetadata();
            PathFillBrushProperty = DependencyProperty.Register("PathFillBrush", typeof(Brush), typeof(ArrowElementInfo), pathFillBrushPropertyMetadata);
        }
        #endregion

        #region Property

        /// <summary>
        /// Gets or sets ArrowContainerWidth.
        /// </summary>
        public double ArrowContainerWidth
        {
            get
            {
                // The cast is valid because the property is registered with the double type, so
                // WPF rejects values of any other type.
                return (double)this.GetValue(ArrowContainerWidthProperty);
            }

            set
            {
                this.SetValue(ArrowContainerWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ArrowContainerHeight.
        /// </summary>
        public double ArrowContainerHeight
        {
            get
            {
                return (double)this.GetValue(ArrowContainerHeightProperty);
            }

            set
            {
                this.SetValue(ArrowContainerHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ArrowElementPathData.
        /// </summary>
        public PathGeometry ArrowElementPathData
        {
            get
            {
                // This returns null until a geometry is set.
                return (PathGeometry)this.GetValue(ArrowElementPathDataProperty);
            }

            set
            {
                this.SetValue(ArrowElementPathDataProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets PathFillBrush.
        /// </summary>
        public Brush PathFillBrush
        {
            get
            {
                return (Brush)this.GetValue(PathFillBrushProperty);
            }

            set
            {
                this.SetValue(PathFillBrushProperty, value);
            }
        }
        #endregion
    }
}
