/*
 * Base of the design and runtime accessors, holding the file data collection both of them work on.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    public class DataLinkFileDataAccessor
    {
        protected DataLinkFileDataCollection AllDataLinkFileData { get; set; }

        public DataLinkFileDataAccessor(object data)
        {
            DataLinkFileDataCollection dataLinkFileData = data as DataLinkFileDataCollection;
            // The cast gives null both for a null argument and for any other type, and either case
            // throws here.
            if (dataLinkFileData == null)
            {
                throw new ArgumentNullException("data");
            }
            this.AllDataLinkFileData = dataLinkFileData;
        }
    }
}
