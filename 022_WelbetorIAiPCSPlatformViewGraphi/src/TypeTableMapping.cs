/*
 * Assigns ushort object type ids to custom types, each named by an int value id, numbering them
 * from TypeManager.KNOWNTYPE_UPPER + 1 upward in the order they are added. Entries sit in an int
 * array indexed by id minus KNOWNTYPE_UPPER minus one, which grows one 128-slot bucket at a time.
 * Write stores the count and then the entries in id order, and Read rebuilds the same numbering
 * from that layout.
 */
using System;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    class TypeTableMapping : IPersistent
    {
        /// <summary>
        /// Slot i holds the value id whose object type id is KNOWNTYPE_UPPER + 1 + i; only the
        /// first entryCount slots are in use.
        /// </summary>
        int[] customTypes;
        uint entryCount = 0;
        const int BUCKET_SIZE = 128;
        /// <summary>
        /// Capacity is bucketCount * BUCKET_SIZE, except after Read, which sizes the array to
        /// exactly entryCount.
        /// </summary>
        int bucketCount = 1;
        ushort nextObjectIdCounter;

        public TypeTableMapping()
        {
            customTypes = new int[BUCKET_SIZE * bucketCount];

            nextObjectIdCounter = TypeManager.KNOWNTYPE_UPPER + 1;
        }

        /// <summary>
        /// Linear scan over used slots; the first match wins, so with duplicate value ids the
        /// lowest id is returned. A miss returns false with objectTypeId set to 0.
        /// </summary>
        public bool ContainsCustomType(int valueId, out ushort objectTypeId)
        {
            for (int i = 0; i < entryCount; i++)
            {
                if (customTypes[i] == valueId)
                {
                    objectTypeId = (ushort)(i + TypeManager.KNOWNTYPE_UPPER + 1);
                    return true;
                }
            }

            objectTypeId = 0;
            return false;
        }

        /// <summary>
        /// Adds without checking for an existing entry, so the same value id added twice gets two
        /// ids.
        /// </summary>
        public ushort AddCustomType(int valueId)
        {
            ushort currentObjectIdCounter = nextObjectIdCounter;
            nextObjectIdCounter++;

            // Example: the third type added gets id KNOWNTYPE_UPPER + 3 and offset 2.
            ushort offset = (ushort)(currentObjectIdCounter - TypeManager.KNOWNTYPE_UPPER - 1);

            // Grows by one bucket when the slot is past capacity: the 129th add has offset 128 and
            // turns 128 slots into 256. After Read, bucketCount is entryCount / 128 rounded down,
            // so the first add always grows; 200 read entries give 1 bucket, and offset 200 leads
            // to a 256-slot array.
            if (offset >= (bucketCount * BUCKET_SIZE))
            {
                int[] oldCustomTypes = customTypes;

                customTypes = new int[++bucketCount * BUCKET_SIZE];
                Array.Copy(oldCustomTypes, customTypes, entryCount);       //Copy old values into new collection;
            }
            
            customTypes[offset] = valueId;
            entryCount++;

            return currentObjectIdCounter;
        }
        
        /// <summary>
        /// Returns a trimmed copy of the used slots, detached from the table.
        /// </summary>
        public int[] GetRawCustomTypes()
        {
            int[] retVal = new int[entryCount];
            
            Array.Copy(customTypes, retVal, entryCount);

            return retVal;
        }

        /// <summary>
        /// Inverse of the id assignment; objectId must lie between KNOWNTYPE_UPPER + 1 and the last
        /// assigned id, or the index falls outside the used slots.
        /// </summary>
        public int GetCustomTypeName(ushort objectId)
        {
            return customTypes[objectId - TypeManager.KNOWNTYPE_UPPER - 1];
        }

        /// <summary>
        /// Replaces the whole table from a uint count followed by that many Int32 value ids, the
        /// layout Write produces.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            entryCount = reader.ReadUInt32();

            Stream stream = reader.BaseStream;
            // On seekable streams, rejects a count the remaining bytes cannot hold at four bytes
            // per entry before allocating; 10 bytes left allow at most 2 entries.
            if (stream.CanSeek && entryCount > (stream.Length - stream.Position) / sizeof(int))
            {
                throw new EndOfStreamException();
            }

            customTypes = new int[entryCount];
            bucketCount = (int)(entryCount / BUCKET_SIZE);
            // New ids continue after the loaded ones: with 3 entries read, the next AddCustomType
            // returns KNOWNTYPE_UPPER + 4.
            nextObjectIdCounter = (ushort)(TypeManager.KNOWNTYPE_UPPER + 1 + entryCount);

            for (int i = 0; i < entryCount; i++)
            {
                customTypes[i] = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Writing in slot order gives each value id the same object type id back after Read.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(entryCount);

            for (int i = 0; i < entryCount; i++)
            {
                writer.Write(customTypes[i]);
            }
        }
    }
}
