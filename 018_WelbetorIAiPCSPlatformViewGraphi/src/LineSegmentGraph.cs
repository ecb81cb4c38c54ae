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
    /// Line segment graph: the data definitions of each series joined by lines.
    /// The series are edited through the methods its property pages call by name.
    /// </summary>
    [ComponentInfo(typeof(LineSegmentGraph), "LineSegmentGraph", "LineSegmentGraphDesc", "Icons\\LineSegmentGraphNormalImage.xaml")]
    [Editor(typeof(LineSegmentGraphPropertyDialog), typeof(ComponentEditor))]
    [EditPoint(typeof(GraphControlMouseEventStrategy))]
    public class LineSegmentGraph : MultiDataSetGraphControlBase
    {
        public static readonly DependencyProperty CategoryLabelProperty = DependencyProperty.Register(
            "CategoryLabel", typeof(AxisLabelsInformation), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty CategoryTitleVisibilityProperty = DependencyProperty.Register(
            "CategoryTitleVisibility", typeof(bool), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty CategoryTitleTextProperty = DependencyProperty.Register(
            "CategoryTitleText", typeof(string), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty CategoryTitleOrientationProperty = DependencyProperty.Register(
            "CategoryTitleOrientation", typeof(LabelOrientation), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(LabelOrientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty CategoryLineMarkerVisibilityProperty = DependencyProperty.Register(
            "CategoryLineMarkerVisibility", typeof(bool), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueLabelProperty = DependencyProperty.Register(
            "ValueLabel", typeof(AxisLabelsInformation), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueTitleVisibilityProperty = DependencyProperty.Register(
            "ValueTitleVisibility", typeof(bool), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueTitleTextProperty = DependencyProperty.Register(
            "ValueTitleText", typeof(string), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueTitleOrientationProperty = DependencyProperty.Register(
            "ValueTitleOrientation", typeof(LabelOrientation), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(LabelOrientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueLineMarkerVisibilityProperty = DependencyProperty.Register(
            "ValueLineMarkerVisibility", typeof(bool), typeof(LineSegmentGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        static LineSegmentGraph()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LineSegmentGraph), new FrameworkPropertyMetadata(typeof(LineSegmentGraph)));
        }

        public LineSegmentGraph()
        {
            // Each instance gets its own labels; a metadata default would be shared.
            this.SetValue(CategoryLabelProperty, new AxisLabelsInformation());
            this.SetValue(ValueLabelProperty, new AxisLabelsInformation());
        }

        /// <summary>
        /// Labels of the category axis.
        /// </summary>
        public AxisLabelsInformation CategoryLabel
        {
            get { return (AxisLabelsInformation)this.GetValue(CategoryLabelProperty); }
            set { this.SetValue(CategoryLabelProperty, value); }
        }

        /// <summary>
        /// Whether the category axis title is shown.
        /// </summary>
        public bool CategoryTitleVisibility
        {
            get { return (bool)this.GetValue(CategoryTitleVisibilityProperty); }
            set { this.SetValue(CategoryTitleVisibilityProperty, value); }
        }

        /// <summary>
        /// Title of the category axis.
        /// </summary>
        public string CategoryTitleText
        {
            get { return (string)this.GetValue(CategoryTitleTextProperty); }
            set { this.SetValue(CategoryTitleTextProperty, value); }
        }

        /// <summary>
        /// Orientation of the category axis title.
        /// </summary>
        public LabelOrientation CategoryTitleOrientation
        {
            get { return (LabelOrientation)this.GetValue(CategoryTitleOrientationProperty); }
            set { this.SetValue(CategoryTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Whether the category axis line marker is shown.
        /// </summary>
        public bool CategoryLineMarkerVisibility
        {
            get { return (bool)this.GetValue(CategoryLineMarkerVisibilityProperty); }
            set { this.SetValue(CategoryLineMarkerVisibilityProperty, value); }
        }

        /// <summary>
        /// Labels of the value axis.
        /// </summary>
        public AxisLabelsInformation ValueLabel
        {
            get { return (AxisLabelsInformation)this.GetValue(ValueLabelProperty); }
            set { this.SetValue(ValueLabelProperty, value); }
        }

        /// <summary>
        /// Whether the value axis title is shown.
        /// </summary>
        public bool ValueTitleVisibility
        {
            get { return (bool)this.GetValue(ValueTitleVisibilityProperty); }
            set { this.SetValue(ValueTitleVisibilityProperty, value); }
        }

        /// <summary>
        /// Title of the value axis.
        /// </summary>
        public string ValueTitleText
        {
            get { return (string)this.GetValue(ValueTitleTextProperty); }
            set { this.SetValue(ValueTitleTextProperty, value); }
        }

        /// <summary>
        /// Orientation of the value axis title.
        /// </summary>
        public LabelOrientation ValueTitleOrientation
        {
            get { return (LabelOrientation)this.GetValue(ValueTitleOrientationProperty); }
            set { this.SetValue(ValueTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Whether the value axis line marker is shown.
        /// </summary>
        public bool ValueLineMarkerVisibility
        {
            get { return (bool)this.GetValue(ValueLineMarkerVisibilityProperty); }
            set { this.SetValue(ValueLineMarkerVisibilityProperty, value); }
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
        /// Add a label to the axis (CategoryLabel or ValueLabel)
        /// </summary>
        public void AddAxisLabel(string axisProperty, string text)
        {
            AxisLabelsEditHelper.AddLabel(this, axisProperty, text);
        }

        /// <summary>
        /// Change the text of a label of the axis
        /// </summary>
        public void UpdateAxisLabelText(int index, string axisProperty, string text)
        {
            AxisLabelsEditHelper.UpdateLabelText(this, axisProperty, index, text);
        }

        /// <summary>
        /// Remove a label from the axis
        /// </summary>
        public void RemoveAxisLabel(int index, string axisProperty)
        {
            AxisLabelsEditHelper.RemoveLabel(this, axisProperty, index);
        }

        /// <summary>
        /// Set a property (Visibility, Orientation) of the labels of the axis
        /// </summary>
        public void UpdateAxisLabel(string axisProperty, string propertyName, object value)
        {
            AxisLabelsEditHelper.UpdateLabelsProperty(this, axisProperty, propertyName, value);
        }
    }
}
