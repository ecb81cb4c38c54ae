using System.Runtime.CompilerServices;

// Parts 008 and 010 build their native-buffer holders on this part's msclr.interop.context_node_base.
[assembly: InternalsVisibleTo("Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement")]
[assembly: InternalsVisibleTo("Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper")]
