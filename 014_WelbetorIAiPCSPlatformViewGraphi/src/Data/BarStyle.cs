/*
 * Keeps the bar look of a graph series as attached properties stored on the series object itself,
 * so any DependencyObject can carry them. Each Get/Set pair reads or writes one value, and a value
 * never set falls back to its registered default from Constants, except Background, whose default
 * is null. SetDefaultValue writes all four at once and picks the background by the series' 1-based
 * position, so successive series take the default background brushes in turn.
 */
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Bar style of a bar graph series, held as attached properties on the series: the bar
    /// background, and the colour, style and thickness of the bar border.
    /// </summary>
    public class BarStyle : DependencyObject
    {
        #region Attached Properties

        /// <summary>
        /// With a null default, GetBackground returns null until SetBackground or SetDefaultValue
        /// has run on the series.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.RegisterAttached(
            "Background", typeof(Brush), typeof(BarStyle), new PropertyMetadata(null));

        public static readonly DependencyProperty BorderColorProperty = DependencyProperty.RegisterAttached(
            "BorderColor", typeof(Color), typeof(BarStyle), new PropertyMetadata(Constants.DefaultBarBorderColor));

        public static readonly DependencyProperty BorderStyleProperty = DependencyProperty.RegisterAttached(
            "BorderStyle", typeof(LineStyle), typeof(BarStyle), new PropertyMetadata(Constants.DefaultBarBorderStyle));

        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.RegisterAttached(
            "BorderThickness", typeof(double), typeof(BarStyle), new PropertyMetadata(Constants.DefaultBarBorderThickness));

        #endregion

        #region Accessors

        /// <summary>
        /// The static GetX/SetX pairs follow the attached-property naming pattern that XAML needs
        /// to set BarStyle.X on an element.
        /// </summary>
        public static Brush GetBackground(DependencyObject element)
        {
            return (Brush)element.GetValue(BackgroundProperty);
        }

        public static void SetBackground(DependencyObject element, Brush value)
        {
            element.SetValue(BackgroundProperty, value);
        }

        public static Color GetBorderColor(DependencyObject element)
        {
            return (Color)element.GetValue(BorderColorProperty);
        }

        public static void SetBorderColor(DependencyObject element, Color value)
        {
            element.SetValue(BorderColorProperty, value);
        }

        public static LineStyle GetBorderStyle(DependencyObject element)
        {
            return (LineStyle)element.GetValue(BorderStyleProperty);
        }

        public static void SetBorderStyle(DependencyObject element, LineStyle value)
        {
            element.SetValue(BorderStyleProperty, value);
        }

        public static double GetBorderThickness(DependencyObject element)
        {
            return (double)element.GetValue(BorderThicknessProperty);
        }

        public static void SetBorderThickness(DependencyObject element, double value)
        {
            element.SetValue(BorderThicknessProperty, value);
        }

        #endregion

        /// <summary>
        /// Gives the series at the given (1-based) position the default bar style: the default
        /// background colours are used in turn, then the border defaults.
        /// </summary>
        /// <param name="cardinality">1-based position of the series.</param>
        /// <param name="series">The series.</param>
        public static void SetDefaultValue(int cardinality, DependencyObject series)
        {
            Brush[] backgrounds = Constants.DefaultBarBackground;
            // Wraps the position round the brush list: with three brushes, series 4 gives (4 - 1)
            // % 3 = 0 and reuses the first brush.
            int index = (cardinality - 1) % backgrounds.Length;
            // The C# remainder keeps the dividend's sign, so position 0 gives -1 and some negative
            // positions give negative indexes; these fall back to the first brush.
            if (index < 0)
            {
                index = 0;
            }

            SetBackground(series, backgrounds[index]);
            // The border values are written rather than left unset, so they also replace any
            // border settings made earlier on the series.
            SetBorderColor(series, Constants.DefaultBarBorderColor);
            SetBorderStyle(series, Constants.DefaultBarBorderStyle);
            SetBorderThickness(series, Constants.DefaultBarBorderThickness);
        }
    }
}
