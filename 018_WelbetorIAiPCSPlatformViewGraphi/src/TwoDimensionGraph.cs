using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Two-dimension graph: each series is a point (X and Y data definitions) drawn as a marker.
    /// Type chooses whether the marker shows only the latest point (Refresh) or keeps the old
    /// ones (Retain). The series are edited through the methods its property page calls by name.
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
