using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// This class defines an entry definition for each two dimension scatter chart series.
    /// </summary>
    public class TwoDimensionSeriesEntryTable
    {
        /// <summary>
        /// The two dimension scatter chart's series name.
        /// </summary>
        private string seriesName;

        /// <summary>
        /// The two dimension scatter chart's series X axis data definition.
        /// </summary>
        private DataDefinition dataDefinitionX;

        /// <summary>
        /// The two dimension scatter chart's series Y axis data definition.
        /// </summary>
        private DataDefinition dataDefinitionY;

        /// <summary>
        /// The two dimension scatter chart's series dim marker information.
        /// </summary>
        private DimMarkerInfo dimMarkerInfo;

        /// <summary>
        /// The last added graph data.
        /// </summary>
        private TwoDimensionGraphData lastAddition;

        /// <summary>
        /// The data store.
        /// </summary>
        private Queue<TwoDimensionGraphData> graphDataQueue;

        /// <summary>
        /// The last addition time stamp
        /// </summary>
        private DateTime lastAdditionTimeStamp = DateTime.MinValue;

        /// <summary>
        /// The two dimension scatter charts' constructor.
        /// </summary>
        public TwoDimensionSeriesEntryTable()
        {
            
        }

        /// <summary>
        /// Indicates the two dimension scatter chart's series name.
        /// </summary>
        public string SeriesName
        {
            // The properties here are plain CLR fields, unlike the dependency properties on the
            // data points, so setting them raises no change notification and binding does not see
            // updates.
            get
            {
                return this.seriesName;
            }

            set
            {
                this.seriesName = value;
            }
        }
        
        /// <summary>
        /// Indicates the two dimension scatter chart's series X axis data definition.
        /// </summary>
        public DataDefinition DataDefinitionX
        {
            get
            {
                return this.dataDefinitionX;
            }

            set
            {
                this.dataDefinitionX = value;
            }
        }
        
        /// <summary>
        /// Indicates the two dimension scatter chart's series Y axis data definition.
        /// </summary>
        public DataDefinition DataDefinitionY
        {
            get
            {
                return this.dataDefinitionY;
            }

            set
            {
                this.dataDefinitionY = value;
            }
        }

        /// <summary>
        /// Indicates the two dimension scatter chart's series dim marker information.
        /// </summary>
        public DimMarkerInfo DimMarkerInfo
        {
            get
            {
                return this.dimMarkerInfo;
            }

            set
            {
                this.dimMarkerInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the LastAddition.
        /// </summary>
        public TwoDimensionGraphData LastAddition
        {
            // LastAddition is stored separately from the queue, so it stays set even if the queue
            // is emptied or replaced.
            get
            {
                return this.lastAddition;
            }

            set
            {
                this.lastAddition = value;
            }
        }

        /// <summary>
        /// Gets or sets the LastAdditionTimeStamp.
        /// </summary>
        public DateTime LastAdditionTimeStamp
        {
            // The timestamp starts at DateTime.MinValue, so comparing against it tells a series
            // that has never received data apart from one that has.
            get
            {
                return this.lastAdditionTimeStamp;
            }

            set
            {
                this.lastAdditionTimeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        public Queue<TwoDimensionGraphData> GraphDataQueue
        {
            // The queue is null until a caller assigns one, because neither the field initializer
            // nor the constructor creates it; callers must check or assign before enqueueing.
            get
            {
                return this.graphDataQueue;
            }

            set
            {
                this.graphDataQueue = value;
            }
        }
    }    
}
