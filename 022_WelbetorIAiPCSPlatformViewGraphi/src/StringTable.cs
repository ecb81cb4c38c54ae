using System.IO;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    internal class StringTable : IPersistent
    {
        /// <summary>
        /// Capacity grows in steps of 8192 entries (1 &lt;&lt; 13).
        /// </summary>
        private const int BUCKET_SIZE = 1 << (13);

        private uint internalStringCounter;

        private StringTableValue[] masterString;

        private Dictionary<string, int> lookupTable;

        private int nextStringId;

        private int currentBuckets = 1;

        private bool isReadOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringTable" /> class.
        /// </summary>
        public StringTable()
        {
            masterString = new StringTableValue[BUCKET_SIZE];
            lookupTable = new Dictionary<string, int>();
            // Slot 0 stays unused and slot 1 always holds the empty string, so id 1 is the default
            // in PropertyMapping and marks an empty value.
            masterString[1] = new StringTableValue { Counter = 0, Value = string.Empty };
            lookupTable.Add(string.Empty, 1);
            internalStringCounter++;
            nextStringId = 1; // Since default value is string.empty with object 1, 
        }

        /// <summary>
        /// Internals the get strings.
        /// </summary>
        /// <returns></returns>
        internal StringTableValue[] InternalGetStrings()
        {
            return masterString;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="stringId">The string id.</param>
        /// <returns></returns>
        public string GetString(int stringId)
        {
            if (stringId < 0 || stringId >= masterString.Length || masterString[stringId] == null)
            {
                throw new InvalidDataException("String id out of range : " + stringId);
            }
            return masterString[stringId].Value;
        }

        /// <summary>
        /// Adds the string.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        /// <returns></returns>
        public int AddString(string stringValue)
        {
            int retVal = 0;

            // A string that is already present gets its counter raised and keeps its id, so equal
            // strings share one slot.
            if (lookupTable.ContainsKey(stringValue))
            {
                retVal = lookupTable[stringValue];
                masterString[retVal].Counter = masterString[retVal].Counter + 1;
            }
            else
            {
                nextStringId = nextStringId + 1;

                // New StringID bucket should grow
                if (nextStringId >= BUCKET_SIZE * currentBuckets) // 8k buckets
                {
                    StringTableValue[] oldMasterString = masterString;
                    currentBuckets = currentBuckets + 1;
                    masterString = new StringTableValue[currentBuckets * BUCKET_SIZE];
                    Array.Copy(oldMasterString, masterString, oldMasterString.Length);
                }

                masterString[nextStringId] = new StringTableValue { Value = stringValue, Counter = 1 };
                // After Read the lookup stays empty, so each string added later gets a new id
                // instead of reusing one.
                if (!isReadOnly)
                {
                    lookupTable.Add(stringValue, nextStringId);
                }
                retVal = nextStringId;
                internalStringCounter++;
            }
            return retVal;
        }

        /// <summary>
        /// Verifies the access.
        /// </summary>
        private void VerifyAccess()
        {
            if (isReadOnly)
            {
                throw new StringTableReadonlyException();
            }
        }

        /// <summary>
        /// Removes the string.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        public void RemoveString(string stringValue)
        {
            if (stringValue == null)
            {
                return;
            }
            int retVal = 0;
            // A removed string keeps its slot and id; only its counter drops, and the counter can
            // go below zero.
            if (lookupTable.ContainsKey(stringValue))
            {
                retVal = lookupTable[stringValue];
                masterString[retVal].Counter = masterString[retVal].Counter - 1;
            }
        }

        /// <summary>
        /// Increments the counter usage.
        /// </summary>
        /// <param name="stringId">The string id.</param>
        public void IncrementCounterUsage(int stringId)
        {
            VerifyAccess();
            try
            {
                masterString[stringId].Counter = masterString[stringId].Counter + 1;
            }
            catch
            {
                throw new Exception("Error out of bounds : " + stringId);
            }
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            internalStringCounter = reader.ReadUInt32();
            // The count is checked against int.MaxValue before it is used as a loop bound.
            if (internalStringCounter >= int.MaxValue)
            {
                throw new InvalidDataException("Invalid string table size : " + internalStringCounter);
            }
            lookupTable = new Dictionary<string, int>();
            List<StringTableValue> readStrings = new List<StringTableValue>();
            // Index 0 is filled with null, so the file's ids start at 1 and match the slots on
            // save.
            readStrings.Add(null);
            for (int i = 1; i <= internalStringCounter; i++)
            {
                readStrings.Add(new StringTableValue { Value = reader.ReadString() });
            }
            currentBuckets = readStrings.Count / BUCKET_SIZE + 1;
            masterString = new StringTableValue[currentBuckets * BUCKET_SIZE];
            readStrings.CopyTo(masterString);
            nextStringId = (int)internalStringCounter;
            // The table becomes read-only after loading; a Write now throws
            // StringTableReadonlyException.
            isReadOnly = true;
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            VerifyAccess();
            writer.Write(internalStringCounter);

            // Every id up to the counter is written, so ids stay stable in the file; strings with
            // a counter of zero or less are written as empty.
            for (int i = 1; i <= internalStringCounter; i++)
            {
                string wstring = string.Empty;
                if (masterString[i].Counter > 0)
                {
                    wstring = masterString[i].Value;
                }
                writer.Write(wstring);
            }
        }
    }

    /// <summary>
    /// This small cache entry to help making caching small
    /// </summary>
    internal class StringTableValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringTableValue"/> class.
        /// </summary>
        public StringTableValue()
        {
            // A new entry starts with one use unless the caller sets Counter.
            Counter = 1;
            Value = string.Empty;
        }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        /// <value>
        /// The counter.
        /// </value>
        public int Counter { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
