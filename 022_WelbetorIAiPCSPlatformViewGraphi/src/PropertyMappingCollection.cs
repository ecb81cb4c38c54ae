using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// PropertyMappingCollection represents a collection of PropertyMapping object
    /// </summary>
    public class PropertyMappingCollection : AbstractPersistentCollection<PropertyMapping>
    {
        /// <summary>
        /// Initializes a new instance of the PropertyMappingCollection class
        /// </summary>
        /// <param name="belongsToObject">The belongs to object.</param>
        public PropertyMappingCollection(ObjectMapping belongsToObject)
        {
            this.Parent = belongsToObject;
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void Read(BinaryReader reader)
        {
            // The count is not checked, so a damaged file can start a very long loop.
            int count = reader.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                // CreateProperty links the new mapping to its parent and mediator before Read,
                // which needs the mediator to resolve string ids.
                PropertyMapping pm = ((ObjectMapping)Parent).CreateProperty();
                pm.Read(reader);
                internalList.Add(pm);
            }
        }
    }
}
