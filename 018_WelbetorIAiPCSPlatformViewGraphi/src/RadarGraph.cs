using System.ComponentModel;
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
    public class RadarGraph : MultiDataSetGraphControlBase
    {
        static RadarGraph()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadarGraph), new System.Windows.FrameworkPropertyMetadata(typeof(RadarGraph)));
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
    }
}
