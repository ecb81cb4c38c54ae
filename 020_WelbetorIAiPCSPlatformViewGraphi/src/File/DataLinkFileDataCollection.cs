/*
 * Keeps data link file data paired with DLC names in insertion order: the internal Add wraps a
 * name and its file data into one entry, and HasSupportingDataLinkComponent scans the entries to
 * find the file data for a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    /// <summary>
    /// Data link file data collection
    /// </summary>
    [Serializable]
    public class DataLinkFileDataCollection : List<AssociatedDataLinkFileData>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public DataLinkFileDataCollection()
            : base()
        { }

        /// <summary>
        /// Add Associated Data Link File data.
        /// </summary>
        internal void Add(string dlcName, DataLinkFileData fileData)
        {
            // Duplicate names are not rejected; later lookups see only the first.
            this.Add(new AssociatedDataLinkFileData(dlcName, fileData));
        }

        /// <summary>
        /// Get from DLC name
        /// </summary>
        internal bool HasSupportingDataLinkComponent(string dlcName, out DataLinkFileData fileData)
        {
            fileData = null;
            foreach (AssociatedDataLinkFileData associatedDataLinkFileData in this)
            {
                // Case-sensitive, culture-invariant comparison, so "Pump" does not match "pump".
                if (string.Compare(dlcName, associatedDataLinkFileData.DlcName, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    fileData = associatedDataLinkFileData.FileData;
                    break;
                }
            }

            // Found means a matching entry with non-null file data.
            return (fileData != null);
        }
    }
}
