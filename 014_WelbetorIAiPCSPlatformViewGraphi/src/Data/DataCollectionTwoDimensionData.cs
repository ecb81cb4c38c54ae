namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    public class DataCollectionTwoDimensionData : DataCollection<TwoDimensionData>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionTwoDimensionData"/> class.
        /// </summary>
        public DataCollectionTwoDimensionData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionTwoDimensionData"/> class.
        /// </summary>
        /// <param name="minimumCount">The minimum count.</param>
        /// <param name="maximumCount">The maximum count.</param>
        public DataCollectionTwoDimensionData(int minimumCount, int maximumCount) : base(minimumCount, maximumCount)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Deep copy: the clone keeps the same count limits and each point is copied through its
        /// own Clone, so the two collections hold separate point objects.
        /// </summary>
        public override object Clone()
        {
            DataCollectionTwoDimensionData collectionClone = new DataCollectionTwoDimensionData(this.MinimumCount, this.MaximumCount);

            foreach (TwoDimensionData item in this.Items)
            {
                // Null entries are skipped, so the clone can hold fewer items than the source.
                if (item != null)
                {
                    object cloneObject = ((System.ICloneable)item).Clone();
                    collectionClone.Add((TwoDimensionData)cloneObject);
                }
            }

            return collectionClone;
        }

        #endregion Methods
    }
}
