/*
 * Holds the details of one transition condition as plain public string fields, each starting as an
 * empty string: number, condition text, left and right operands with their types, comment, and the
 * recent step's number and tag name.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Define TransitionConditionInfo
    /// </summary>
    class TransitionConditionInfo
    {
        public string trNo = string.Empty;
        public string x = string.Empty;
        public string y = string.Empty;
        public string comment = string.Empty;
        public string condition = string.Empty;
        public string leftOperand = string.Empty;
        public string leftOperandType = string.Empty;
        public string rightOperand = string.Empty;
        public string rightOperandType = string.Empty;
        public string recentStepNo = string.Empty;
        public string recentStepTagName = string.Empty;
    }
}
