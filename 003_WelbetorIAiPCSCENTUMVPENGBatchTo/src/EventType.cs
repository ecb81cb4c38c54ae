/*
 * Public enum of five event kinds: progress, run status, tree-view status, key display status and
 * appended messages.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public enum EventType
    {
        ProgressChangedType,
        RunStatusChangedType,
        TreeviewDisplayStatusChangedType,
        KeyDisplayStatusChangedType,
        AppendMessageType
    }
}
