/*
 * Pairs an identifier with its character string, both kept as plain strings.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    struct DefineStatementInfo
    {
        public string indentifier;   //indentifier
        public string characterString;   //character string        
    }
}
