/*
 * Declares four attached properties with static Get/Set pairs, so any DependencyObject can carry
 * grid settings. Reading a property that was never set returns its default: inactive, the
 * configured default size, GridType false and Hidden.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// The grid settings a graphic file keeps on its root canvas (every new graphic file is
    /// written with them): whether the grid is active, its size, its type and its visibility.
    /// </summary>
    public class GridOptions
    {
        public static readonly DependencyProperty GridIsActiveProperty =
            DependencyProperty.RegisterAttached("GridIsActive", typeof(bool),
            typeof(GridOptions), new UIPropertyMetadata(false));

        /// <summary>
        /// The default is read from the application settings once, when the class initializes, so
        /// later changes to that setting do not change this default.
        /// </summary>
        public static readonly DependencyProperty GridSizeProperty =
            DependencyProperty.RegisterAttached("GridSize", typeof(double),
            typeof(GridOptions), new UIPropertyMetadata(Properties.Settings.Default.DefaultGridSize));

        public static readonly DependencyProperty GridTypeProperty =
            DependencyProperty.RegisterAttached("GridType", typeof(bool),
            typeof(GridOptions), new UIPropertyMetadata(false));

        public static readonly DependencyProperty GridVisibilityProperty =
            DependencyProperty.RegisterAttached("GridVisibility", typeof(Visibility),
            typeof(GridOptions), new UIPropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// Each getter casts the stored value, which holds because every property is registered
        /// with exactly that type.
        /// </summary>
        public static bool GetGridIsActive(DependencyObject obj)
        {
            return (bool)obj.GetValue(GridIsActiveProperty);
        }

        public static void SetGridIsActive(DependencyObject obj, bool value)
        {
            obj.SetValue(GridIsActiveProperty, value);
        }

        public static double GetGridSize(DependencyObject obj)
        {
            return (double)obj.GetValue(GridSizeProperty);
        }

        public static void SetGridSize(DependencyObject obj, double value)
        {
            obj.SetValue(GridSizeProperty, value);
        }

        public static bool GetGridType(DependencyObject obj)
        {
            return (bool)obj.GetValue(GridTypeProperty);
        }

        public static void SetGridType(DependencyObject obj, bool value)
        {
            obj.SetValue(GridTypeProperty, value);
        }

        public static Visibility GetGridVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(GridVisibilityProperty);
        }

        public static void SetGridVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(GridVisibilityProperty, value);
        }
    }
}
