namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    public class DataCollectionAxisInformation : DataCollection<AxisInformation>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionAxisInformation"/> class.
        /// </summary>
        public DataCollectionAxisInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionAxisInformation"/> class.
        /// </summary>
        /// <param name="minimumCount">The minimum count.</param>
        /// <param name="maximumCount">The maximum count.</param>
        public DataCollectionAxisInformation(int minimumCount, int maximumCount) : base(minimumCount, maximumCount)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Deep copy: the clone keeps the same count limits and each axis is copied through its
        /// own Clone.
        /// </summary>
        public override object Clone()
        {
            DataCollectionAxisInformation collectionClone = new DataCollectionAxisInformation(this.MinimumCount, this.MaximumCount);

            foreach (AxisInformation item in this.Items)
            {
                // Null entries are skipped, so the clone can hold fewer items than the source.
                if (item != null)
                {
                    object cloneObject = ((System.ICloneable)item).Clone();
                    collectionClone.Add((AxisInformation)cloneObject);
                }
            }

            return collectionClone;
        }

        #endregion Methods
    }
}
