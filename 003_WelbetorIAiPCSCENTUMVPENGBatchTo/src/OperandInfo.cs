namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One operand reference: a name with its array index and a data item with up to two indexes.
    /// </summary>
    struct OperandInfo
    {
        public  string name;                //name
        public int nameArray;      //name array
        public string dataItem;                //data item
        public int itemArray1;    //data item array1
        public int itemArray2;    //data item array2
    }
}
