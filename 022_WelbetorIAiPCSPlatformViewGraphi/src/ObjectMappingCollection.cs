/*
 * Reads a list of object mappings owned by one property mapping, such as the children of that
 * property.
 */
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
	public class ObjectMappingCollection : AbstractPersistentCollection<ObjectMapping>
	{
        #region Constructors
        public ObjectMappingCollection(PropertyMapping belongsToProperty)
		{
			Parent = belongsToProperty;
		}
		#endregion
        
        public override void Read(BinaryReader reader)
		{
            var propertyMapping = Parent as PropertyMapping;                 

            // The stream holds an Int32 count followed by that many object mappings. A count of
            // zero or less reads nothing.
            int objCount = reader.ReadInt32();
            
            for (int idx = 0; idx < objCount; idx++)
            {
                var objectMapping = new ObjectMapping(propertyMapping);
                // The mediator is copied from the owning property before Read, because
                // ObjectMapping.Read uses it to resolve custom type names.
                if (propertyMapping != null)
                {
                    objectMapping.Mediator = propertyMapping.Mediator;
                }
                objectMapping.Read(reader);
                internalList.Add(objectMapping);
			}
		}
	}
}
