using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Two-dimension graph: each series is a point (X and Y data definitions) drawn as a marker.
    /// Type chooses whether the marker shows only the latest point (Refresh) or keeps the old
    /// ones (Retain). The series and the labels of its X and Y axes are edited through the
    /// methods its property pages call by name.
    /// </summary>
    [ComponentInfo(typeof(TwoDimensionGraph), "TwoDimensionGraph", "TwoDimensionGraphDesc", "Icons\\TwoDimensionGraphNormalImage.xaml")]
    [Editor(typeof(TwoDimensionGraphPropertyDialog), typeof(ComponentEditor))]
    [EditPoint(typeof(GraphControlMouseEventStrategy))]
    public class TwoDimensionGraph : GraphControlBase
    {
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(
            "Type", typeof(TwoDimensionGraphType), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(TwoDimensionGraphType.Refresh));

        public static readonly DependencyProperty SeriesCollectionProperty = DependencyProperty.Register(
            "SeriesCollection", typeof(DataCollectionTwoDimensionData), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty XAxisLabelProperty = DependencyProperty.Register(
            "XAxisLabel", typeof(AxisLabelsInformation), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty XAxisTitleVisibilityProperty = DependencyProperty.Register(
            "XAxisTitleVisibility", typeof(bool), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty XAxisTitleTextProperty = DependencyProperty.Register(
            "XAxisTitleText", typeof(string), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty XAxisTitleOrientationProperty = DependencyProperty.Register(
            "XAxisTitleOrientation", typeof(LabelOrientation), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(LabelOrientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty XAxisLineMarkerVisibilityProperty = DependencyProperty.Register(
            "XAxisLineMarkerVisibility", typeof(bool), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YAxisLabelProperty = DependencyProperty.Register(
            "YAxisLabel", typeof(AxisLabelsInformation), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YAxisTitleVisibilityProperty = DependencyProperty.Register(
            "YAxisTitleVisibility", typeof(bool), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YAxisTitleTextProperty = DependencyProperty.Register(
            "YAxisTitleText", typeof(string), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YAxisTitleOrientationProperty = DependencyProperty.Register(
            "YAxisTitleOrientation", typeof(LabelOrientation), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(LabelOrientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YAxisLineMarkerVisibilityProperty = DependencyProperty.Register(
            "YAxisLineMarkerVisibility", typeof(bool), typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        static TwoDimensionGraph()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TwoDimensionGraph), new FrameworkPropertyMetadata(typeof(TwoDimensionGraph)));
        }

        /// <summary>
        /// The points plotted for each series at run time.
        /// </summary>
        private readonly Dictionary<TwoDimensionData, TwoDimensionSeriesEntryTable> entryTables = new Dictionary<TwoDimensionData, TwoDimensionSeriesEntryTable>();

        private TwoDimensionGraphArea graphArea;

        public TwoDimensionGraph()
        {
            // Each instance gets its own collection; a metadata default would be shared.
            this.SetValue(SeriesCollectionProperty, new DataCollectionTwoDimensionData(Constants.MinSeriesCount, Constants.MaxSeriesCount));
            this.SetValue(XAxisLabelProperty, new AxisLabelsInformation());
            this.SetValue(YAxisLabelProperty, new AxisLabelsInformation());
            this.Loaded += this.TwoDimensionGraph_Loaded;
        }

        /// <summary>
        /// Refresh (latest point only) or Retain (old points kept).
        /// </summary>
        public TwoDimensionGraphType Type
        {
            get { return (TwoDimensionGraphType)this.GetValue(TypeProperty); }
            set { this.SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// The series of the graph.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataCollectionTwoDimensionData SeriesCollection
        {
            get { return (DataCollectionTwoDimensionData)this.GetValue(SeriesCollectionProperty); }
            set { this.SetValue(SeriesCollectionProperty, value); }
        }

        /// <summary>
        /// Labels of the X axis (along the bottom of the drawing area).
        /// </summary>
        public AxisLabelsInformation XAxisLabel
        {
            get { return (AxisLabelsInformation)this.GetValue(XAxisLabelProperty); }
            set { this.SetValue(XAxisLabelProperty, value); }
        }

        /// <summary>
        /// Whether the X axis title is shown.
        /// </summary>
        public bool XAxisTitleVisibility
        {
            get { return (bool)this.GetValue(XAxisTitleVisibilityProperty); }
            set { this.SetValue(XAxisTitleVisibilityProperty, value); }
        }

        /// <summary>
        /// Title of the X axis.
        /// </summary>
        public string XAxisTitleText
        {
            get { return (string)this.GetValue(XAxisTitleTextProperty); }
            set { this.SetValue(XAxisTitleTextProperty, value); }
        }

        /// <summary>
        /// Orientation of the X axis title.
        /// </summary>
        public LabelOrientation XAxisTitleOrientation
        {
            get { return (LabelOrientation)this.GetValue(XAxisTitleOrientationProperty); }
            set { this.SetValue(XAxisTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Whether the X axis line marker is shown.
        /// </summary>
        public bool XAxisLineMarkerVisibility
        {
            get { return (bool)this.GetValue(XAxisLineMarkerVisibilityProperty); }
            set { this.SetValue(XAxisLineMarkerVisibilityProperty, value); }
        }

        /// <summary>
        /// Labels of the Y axis (up the left of the drawing area).
        /// </summary>
        public AxisLabelsInformation YAxisLabel
        {
            get { return (AxisLabelsInformation)this.GetValue(YAxisLabelProperty); }
            set { this.SetValue(YAxisLabelProperty, value); }
        }

        /// <summary>
        /// Whether the Y axis title is shown.
        /// </summary>
        public bool YAxisTitleVisibility
        {
            get { return (bool)this.GetValue(YAxisTitleVisibilityProperty); }
            set { this.SetValue(YAxisTitleVisibilityProperty, value); }
        }

        /// <summary>
        /// Title of the Y axis.
        /// </summary>
        public string YAxisTitleText
        {
            get { return (string)this.GetValue(YAxisTitleTextProperty); }
            set { this.SetValue(YAxisTitleTextProperty, value); }
        }

        /// <summary>
        /// Orientation of the Y axis title.
        /// </summary>
        public LabelOrientation YAxisTitleOrientation
        {
            get { return (LabelOrientation)this.GetValue(YAxisTitleOrientationProperty); }
            set { this.SetValue(YAxisTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Whether the Y axis line marker is shown.
        /// </summary>
        public bool YAxisLineMarkerVisibility
        {
            get { return (bool)this.GetValue(YAxisLineMarkerVisibilityProperty); }
            set { this.SetValue(YAxisLineMarkerVisibilityProperty, value); }
        }

        /// <summary>
        /// Add a new data set to the graph
        /// </summary>
        public void AddSeries()
        {
            DataCollectionTwoDimensionData series = (DataCollectionTwoDimensionData)this.SeriesCollection.Clone();
            series.Add(new TwoDimensionData());
            this.SetSeriesCollection(series);
        }

        /// <summary>
        /// Update the name of a data set of the graph
        /// </summary>
        public void UpdateSeries(int index, string seriesName)
        {
            this.UpdateSeriesProperty(index, TwoDimensionData.SeriesNameProperty.Name, seriesName);
        }

        /// <summary>
        /// Update the property of specific data set in the graph
        /// </summary>
        public void UpdateSeriesProperty(int index, string propertyName, object propertyValue)
        {
            DataCollectionTwoDimensionData series = (DataCollectionTwoDimensionData)this.SeriesCollection.Clone();
            TypeDescriptor.GetProperties(series[index]).Find(propertyName, false).SetValue(series[index], propertyValue);
            this.SetSeriesCollection(series);
        }

        /// <summary>
        /// Delete a specific data set from the graph
        /// </summary>
        public void DeleteSeries(int index)
        {
            DataCollectionTwoDimensionData series = (DataCollectionTwoDimensionData)this.SeriesCollection.Clone();
            series.RemoveAt(index);
            this.SetSeriesCollection(series);
        }

        /// <summary>
        /// Add a label to the axis (XAxisLabel or YAxisLabel)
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

        /// <summary>
        /// The plotted points go into the template's graph area (PART_GraphArea).
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.graphArea = this.GetTemplateChild("PART_GraphArea") as TwoDimensionGraphArea;
        }

        private void TwoDimensionGraph_Loaded(object sender, RoutedEventArgs e)
        {
            // Points are plotted at run time only, one for each value the data link pushes.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.SeriesCollection.PropertyChanged -= this.SeriesDataChanged;
                this.SeriesCollection.PropertyChanged += this.SeriesDataChanged;
            }
        }

        private void SeriesDataChanged(object sender, PropertyChangedEventArgs e)
        {
            TwoDimensionData series = sender as TwoDimensionData;
            if (series == null || this.graphArea == null || !e.PropertyName.EndsWith("." + DataDefinition.ValueProperty.Name, StringComparison.Ordinal))
            {
                return;
            }

            TwoDimensionSeriesEntryTable entry;
            if (!this.entryTables.TryGetValue(series, out entry))
            {
                entry = new TwoDimensionSeriesEntryTable
                {
                    DataDefinitionX = series.DataDefinitionX,
                    DataDefinitionY = series.DataDefinitionY,
                    DimMarkerInfo = new DimMarkerInfo { Shape = series.DimMarkerShape, Size = series.DimMarkerSize, Foreground = series.DimMarkerForeground, Background = series.DimMarkerBackground, Shadow = series.DimMarkerShadow },
                    GraphDataQueue = new Queue<TwoDimensionGraphData>()
                };
                this.entryTables.Add(series, entry);
            }

            double? x = entry.DataDefinitionX.NormalizedValue;
            double? y = entry.DataDefinitionY.NormalizedValue;
            if (x == null || y == null || double.IsNaN(x.Value) || double.IsNaN(y.Value))
            {
                return;
            }

            // Refresh shows the newest point of each series; Retain keeps its latest points up to
            // the maximum count of tracked data changes.
            int limit = this.Type == TwoDimensionGraphType.Refresh ? 1 : Constants.MaxDataDefinitionCount;
            while (entry.GraphDataQueue.Count >= limit)
            {
                this.graphArea.Items.Remove(entry.GraphDataQueue.Dequeue());
            }

            TwoDimensionGraphData point = new TwoDimensionGraphData { NormalizedValueX = x.Value, NormalizedValueY = y.Value, DimMarkerInfo = entry.DimMarkerInfo };
            entry.GraphDataQueue.Enqueue(point);
            this.graphArea.Items.Add(point);
        }

        /// <summary>
        /// The edited copy replaces the collection through its property descriptor, so the
        /// designer records the change.
        /// </summary>
        private void SetSeriesCollection(DataCollectionTwoDimensionData series)
        {
            TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false).SetValue(this, series);
        }
    }
}
