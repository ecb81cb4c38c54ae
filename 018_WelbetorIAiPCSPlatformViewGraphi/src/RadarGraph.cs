using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Radar graph: the data definitions of each series on the spokes of a radar.
    /// The series are edited through the methods its property pages call by name.
    /// </summary>
    [ComponentInfo(typeof(RadarGraph), "RadarGraph", "RadarGraphDesc", "Icons\\RadarGraphNormalImage.xaml")]
    [Editor(typeof(RadarGraphPropertyDialog), typeof(ComponentEditor))]
    [EditPoint(typeof(GraphControlMouseEventStrategy))]
    public class RadarGraph : MultiDataSetGraphControlBase
    {
        public static readonly DependencyProperty CategoryLabelProperty = DependencyProperty.Register(
            "CategoryLabel", typeof(AxisLabelsInformation), typeof(RadarGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty MainAxisAngleProperty = DependencyProperty.Register(
            "MainAxisAngle", typeof(double), typeof(RadarGraph), new FrameworkPropertyMetadata(Constants.DefaultMainAxisAngle, FrameworkPropertyMetadataOptions.AffectsRender));

        static RadarGraph()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadarGraph), new FrameworkPropertyMetadata(typeof(RadarGraph)));
        }

        public RadarGraph()
        {
            // Each instance gets its own labels; a metadata default would be shared.
            this.SetValue(CategoryLabelProperty, new AxisLabelsInformation());
        }

        /// <summary>
        /// Labels of the spokes.
        /// </summary>
        public AxisLabelsInformation CategoryLabel
        {
            get { return (AxisLabelsInformation)this.GetValue(CategoryLabelProperty); }
            set { this.SetValue(CategoryLabelProperty, value); }
        }

        /// <summary>
        /// Angle of the first spoke, in radians.
        /// </summary>
        public double MainAxisAngle
        {
            get { return (double)this.GetValue(MainAxisAngleProperty); }
            set { this.SetValue(MainAxisAngleProperty, value); }
        }

        /// <summary>
        /// Add a new data set to the graph
        /// </summary>
        public void AddSeries()
        {
            AddSeriesFromBase(null, this.SeriesCollectionChanged);
        }

        /// <summary>
        /// Update the name of a data set of the graph
        /// </summary>
        public void UpdateSeries(int index, string seriesName)
        {
            UpdateSeriesFromBase(index, seriesName, null, this.SeriesCollectionChanged);
        }

        /// <summary>
        /// Update the property of specific data set in the graph
        /// </summary>
        public void UpdateSeriesProperty(int index, string propertyName, object propertyValue)
        {
            UpdateSeriesPropertyFromBase(index, propertyName, propertyValue, null, this.SeriesCollectionChanged);
        }

        /// <summary>
        /// Delete a specific data set from the graph
        /// </summary>
        public void DeleteSeries(int index)
        {
            DeleteSeriesFromBase(index, null, this.SeriesCollectionChanged);
        }

        /// <summary>
        /// Add a label to the spokes
        /// </summary>
        public void AddAxisLabel(string text)
        {
            AxisLabelsEditHelper.AddLabel(this, CategoryLabelProperty.Name, text);
        }

        /// <summary>
        /// Change the text of a label of the spokes
        /// </summary>
        public void UpdateAxisLabelText(int index, string text)
        {
            AxisLabelsEditHelper.UpdateLabelText(this, CategoryLabelProperty.Name, index, text);
        }

        /// <summary>
        /// Remove a label from the spokes
        /// </summary>
        public void RemoveAxisLabel(int index)
        {
            AxisLabelsEditHelper.RemoveLabel(this, CategoryLabelProperty.Name, index);
        }

        /// <summary>
        /// Set a property (Visibility, Orientation) of the labels of the spokes
        /// </summary>
        public void UpdateAxisLabel(string axisProperty, string propertyName, object value)
        {
            AxisLabelsEditHelper.UpdateLabelsProperty(this, axisProperty, propertyName, value);
        }
    }
}
