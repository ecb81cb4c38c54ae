/*
 * Holds one datalink component's modifiers keyed by component ID; the design accessor fills it
 * through AddDataLinkModifier and the runtime accessor reads it back through HasDataLinkModifier.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    [Serializable]
    public class DataLinkFileData
    {
        public Dictionary<uint, DataLinkModifier> DataLinkModifiersDictionary { get; set; }

        public DataLinkFileData()
        {
            DataLinkModifiersDictionary = new Dictionary<uint, DataLinkModifier>();
        }

        public DataLinkFileData(int capacity)
        {
            DataLinkModifiersDictionary = new Dictionary<uint, DataLinkModifier>(capacity);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the ID is already present, so each
        /// component ID can be added only once per component's data.
        /// </summary>
        internal void AddDataLinkModifier(uint id, DataLinkModifier dataLinkModifiers)
        {
            DataLinkModifiersDictionary.Add(id, dataLinkModifiers);
        }

        /// <summary>
        /// When the ID is absent this returns false and modifier is null.
        /// </summary>
        internal bool HasDataLinkModifier(uint id, out DataLinkModifier modifier)
        {
            return DataLinkModifiersDictionary.TryGetValue(id, out modifier);
        }
    }
}
