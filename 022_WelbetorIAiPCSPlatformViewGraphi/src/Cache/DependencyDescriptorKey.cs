/*
 * Compound key of owner type name and property name, used for caching attached-property
 * descriptors by value equality.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class DependencyDescriptorKey
    {
        public DependencyDescriptorKey()
        {
            // Both parts start as empty strings, so a freshly made key can be hashed and compared.
            TypeName = string.Empty;
            PropertyName = string.Empty;
        }

        public string TypeName {get;set;}
        public string PropertyName { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so an instance of a subclass never equals a
            // base key.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            DependencyDescriptorKey compareObj = (DependencyDescriptorKey)obj;
            return compareObj.TypeName == this.TypeName && compareObj.PropertyName == this.PropertyName;
        }

        public override int GetHashCode()
        {
            // The hash is the product of both string hashes, each multiplied by 31, so equal keys
            // always give equal hashes.
            int hashcode = this.TypeName.GetHashCode() * 31;
            hashcode *= this.PropertyName.GetHashCode() * 31;
            return hashcode;
        }

    }
}
