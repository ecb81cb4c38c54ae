using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common
{
    /// <summary>
    /// The value of one data item with its type, quality and error code.
    /// </summary>
    public class DataItemValue
    {
        public DataItemValue(object dataItem, object dataValue)
            : this(dataItem, dataValue, dataValue == null ? null : dataValue.GetType(), Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.QualityCodes.Good, Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.ErrorCodes.Succeeded)
        {
        }

        public DataItemValue(object dataItem, object dataValue, Type dataType, uint quality, ulong error)
        {
            this.DataItem = dataItem;
            this.DataValue = dataValue;
            this.DataType = dataType;
            this.Quality = quality;
            this.Error = error;
            this.OrigError = error;
        }

        /// <summary>
        /// Identifier the provider gives the item.
        /// </summary>
        public object ItemID { get; set; }

        /// <summary>
        /// The error code as the provider first gave it.
        /// </summary>
        public ulong OrigError { get; set; }

        public object DataItem { get; set; }

        public object DataValue { get; set; }

        public Type DataType { get; set; }

        public uint Quality { get; set; }

        public ulong Error { get; set; }
    }
}
