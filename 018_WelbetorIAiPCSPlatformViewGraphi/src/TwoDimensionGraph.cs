using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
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

        public TwoDimensionGraph()
        {
            // Each instance gets its own collection; a metadata default would be shared.
            this.SetValue(SeriesCollectionProperty, new DataCollectionTwoDimensionData(Constants.MinSeriesCount, Constants.MaxSeriesCount));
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
        /// The edited copy replaces the collection through its property descriptor, so the
        /// designer records the change.
        /// </summary>
        private void SetSeriesCollection(DataCollectionTwoDimensionData series)
        {
            TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false).SetValue(this, series);
        }
    }
}
