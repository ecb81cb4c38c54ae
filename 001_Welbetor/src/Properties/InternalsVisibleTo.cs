using System.Runtime.CompilerServices;

// Part 008 builds its native-buffer holders on this part's msclr.interop.context_node_base.
[assembly: InternalsVisibleTo("Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement")]
