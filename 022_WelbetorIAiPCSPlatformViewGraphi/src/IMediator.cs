/*
 * Shared access point for serialization state: a string table addressed by integer ids with usage
 * counting, header values such as versions, culture and mapping field sizes, the offsets and sizes
 * of the string table, type mapping and root object sections, and custom type registration under
 * ushort ids.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public interface IMediator
    {
        string GetString(int stringId);
        int AddString(string stringValue);
        void RemoveString(string stringValue);
        void IncrementStringUsage(int stringId);

        ushort GetPlatformVersion();
        ushort GetSolutionVersion();
        ushort GetVersion();
        uint GetHeaderSize();
        ushort GetObjectMappingFieldSize();
        ushort GetPropertyMappingFieldSize();

        int GetCultureId();

        byte GetFileContentType();

        uint GetStringTableOffset();
        uint GetStringTableSize();

        uint GetTypeMappingOffset();
        uint GetTypeMappingSize();

        uint GetRootObjectOffset();
        uint GetRootObjectSize();

        /// <summary>
        /// Same signatures as the custom type methods of TypeTableMapping.
        /// </summary>
        bool ContainsCustomType(int valueId, out ushort objectTypeId);
        ushort AddCustomType(int valueId);
        int GetCustomTypeName(ushort objectId);

        void VerifyWritingAccess();
    }
}
