/*
 * Holds the look of a dim marker as dependency properties and keeps the read-only ActualMarkerSize
 * in step with Size. Setting Size runs OnSizeChanged. It asks
 * DimMarkerFactory.GetActualDimMarkerSize for Size times Constants.DimMarkerSizeFactor and writes
 * the result through the private key. The other properties carry no callbacks and simply hold
 * their values for whatever draws the marker.
 */
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Look of a dim marker: shape, size setting, colours and shadow. ActualMarkerSize is the
    /// drawn size that follows from Size. A Freezable, so an element showing it is told when
    /// one of its properties changes.
    /// </summary>
    public class DimMarkerInfo : Freezable
    {
        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(
            "Shape", typeof(DimMarkerShape), typeof(DimMarkerInfo), new PropertyMetadata(Constants.DefaultDimMarkerShape));

        /// <summary>
        /// OnSizeChanged runs only when the stored Size actually changes; the int is passed on as
        /// given, so any value, zero or negative included, is multiplied by the factor.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size", typeof(int), typeof(DimMarkerInfo), new PropertyMetadata(Constants.DefaultDimMarkerSize, OnSizeChanged));

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(
            "Foreground", typeof(Color), typeof(DimMarkerInfo), new PropertyMetadata(Constants.DefaultDimMarkerForeground));

        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background", typeof(Color), typeof(DimMarkerInfo), new PropertyMetadata(Constants.DefaultDimMarkerBackground));

        public static readonly DependencyProperty ShadowProperty = DependencyProperty.Register(
            "Shadow", typeof(bool), typeof(DimMarkerInfo), new PropertyMetadata(Constants.DefaultDimMarkerShadow));

        /// <summary>
        /// Only code holding this key can set ActualMarkerSize. Its default is computed from the
        /// default Size, so the two agree before Size is ever changed.
        /// </summary>
        private static readonly DependencyPropertyKey ActualMarkerSizePropertyKey = DependencyProperty.RegisterReadOnly(
            "ActualMarkerSize", typeof(double), typeof(DimMarkerInfo),
            new PropertyMetadata(DimMarkerFactory.GetActualDimMarkerSize(Constants.DefaultDimMarkerSize)));

        /// <summary>
        /// Public handle used to read or bind ActualMarkerSize; writes through it fail because the
        /// property is registered read-only.
        /// </summary>
        public static readonly DependencyProperty ActualMarkerSizeProperty = ActualMarkerSizePropertyKey.DependencyProperty;

        public DimMarkerShape Shape
        {
            get { return (DimMarkerShape)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        public int Size
        {
            get { return (int)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public Color Foreground
        {
            get { return (Color)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public bool Shadow
        {
            get { return (bool)GetValue(ShadowProperty); }
            set { SetValue(ShadowProperty, value); }
        }

        /// <summary>
        /// Gets the drawn width and height of the marker.
        /// </summary>
        public double ActualMarkerSize
        {
            get { return (double)GetValue(ActualMarkerSizeProperty); }
        }

        /// <summary>
        /// Freezable calls this when it needs a fresh instance, for example while cloning, and then
        /// fills in property values on the new object.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DimMarkerInfo();
        }

        private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // e.NewValue holds the new Size, and the property type guarantees the int cast. For
            // example, a Size of 3 stores 3 times DimMarkerSizeFactor.
            d.SetValue(ActualMarkerSizePropertyKey, DimMarkerFactory.GetActualDimMarkerSize((int)e.NewValue));
        }
    }
}
