using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// The push buttons of a soft key.
    /// </summary>
    public class DataCollectionPushButton : DataCollection<PushButton>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionPushButton"/> class.
        /// </summary>
        public DataCollectionPushButton()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionPushButton"/> class.
        /// </summary>
        /// <param name="minimumCount">The minimum count.</param>
        /// <param name="maximumCount">The maximum count.</param>
        public DataCollectionPushButton(int minimumCount, int maximumCount) : base(minimumCount, maximumCount)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Deep copy: the clone keeps the same count limits and each button is copied through its
        /// own Clone.
        /// </summary>
        public override object Clone()
        {
            DataCollectionPushButton collectionClone = new DataCollectionPushButton(this.MinimumCount, this.MaximumCount);

            foreach (PushButton item in this.Items)
            {
                if (item != null)
                {
                    collectionClone.Add((PushButton)item.Clone());
                }
            }

            return collectionClone;
        }

        #endregion Methods
    }
}
