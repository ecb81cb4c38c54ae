namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    public class DataCollectionSeries : DataCollection<Series>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionSeries"/> class.
        /// </summary>
        public DataCollectionSeries()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionSeries"/> class.
        /// </summary>
        /// <param name="minimumCount">The minimum count.</param>
        /// <param name="maximumCount">The maximum count.</param>
        public DataCollectionSeries(int minimumCount, int maximumCount) : base(minimumCount, maximumCount)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Deep copy: the clone keeps the same count limits and each series is copied through its
        /// own Clone.
        /// </summary>
        public override object Clone()
        {
            DataCollectionSeries collectionClone = new DataCollectionSeries(this.MinimumCount, this.MaximumCount);

            foreach (Series item in this.Items)
            {
                // Null entries are skipped, so the clone can hold fewer items than the source.
                if (item != null)
                {
                    object cloneObject = ((System.ICloneable)item).Clone();
                    collectionClone.Add((Series)cloneObject);
                }
            }

            return collectionClone;
        }

        #endregion Methods
    }
}
