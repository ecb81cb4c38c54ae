/*
 * Collects the objects created while wrapper structures are marshaled to their native
 * counterparts, and disposes them together. Each Marshal method passes its managed pointer and the
 * shared _clean_up_list to the static marshal_as of its nested marshaler class, then returns the
 * native pointer it gets back. Dispose walks the list and disposes every IDisposable entry, so
 * native data tied to those entries should be used only while the context is alive. The three
 * using aliases resolve those native type names to types nested in classes of the same name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using _OdtTagPlant = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant._OdtTagPlant;
using _OdtStnArea = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea._OdtStnArea;
using _OdtElemInf = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtElemInf._OdtElemInf;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context : IDisposable
        {
            /// <summary>
            /// Insertion order is kept, and cleanup disposes entries from first to last. Entries
            /// that do not implement IDisposable stay in the list and are skipped.
            /// </summary>
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            private void cleanup()
            {
                // The list is not emptied afterwards, so a second Dispose call disposes each entry
                // again.
                foreach (object item in _clean_up_list)
                {
                    IDisposable _dispose_this = item as IDisposable;

                    if (_dispose_this != null)
                    {
                        _dispose_this.Dispose();
                    }
                }
            }

            /// <summary>
            /// With disposing false, nothing is released.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    cleanup();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public partial class StnNoMarshaler
            {
                /// <summary>
                /// The constructor is empty; marshaling goes through the type's static marshal_as,
                /// not through an instance.
                /// </summary>
                public StnNoMarshaler()
                {
                }
            }

            /// <summary>
            /// Returns whatever marshal_as produces for _from. The context's list is passed along
            /// so that objects placed in it are disposed together with this context.
            /// </summary>
            public unsafe _OdtStnNo* MarshalStnNo(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStnNo* _from)
            {
                return StnNoMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class TagHierNodeInfoMarshaler
            {
                public TagHierNodeInfoMarshaler()
                {
                }
            }

            public unsafe _OdtTagHierNodeInfo* MarshalTagHierNodeInfo(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTagHierNodeInfo* _from)
            {
                return TagHierNodeInfoMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class ElemInfMarshaler
            {
                public ElemInfMarshaler()
                {
                }
            }

            public unsafe _OdtElemInf* MarshalElemInf(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtElemInf* _from)
            {
                return ElemInfMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class TagPlantMarshaler
            {
                public TagPlantMarshaler()
                {
                }
            }

            public unsafe _OdtTagPlant* MarshalTagPlant(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTagPlant* _from)
            {
                return TagPlantMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class NamesMarshaler
            {
                public NamesMarshaler()
                {
                }
            }

            public unsafe _OdtNames* MarshalNames(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtNames* _from)
            {
                return NamesMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class StatusNameMarshaler
            {
                public StatusNameMarshaler()
                {
                }
            }

            public unsafe _OdtStatusName* MarshalStatusName(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStatusName* _from)
            {
                return StatusNameMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class TrAssignMarshaler
            {
                public TrAssignMarshaler()
                {
                }
            }

            public unsafe _OdtTrAssign* MarshalTrAssign(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTrAssign* _from)
            {
                return TrAssignMarshaler.marshal_as(_from, _clean_up_list);
            }

            public partial class StnAreaMarshaler
            {
                public StnAreaMarshaler()
                {
                }
            }

            public unsafe _OdtStnArea* MarshalStnArea(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStnArea* _from)
            {
                return StnAreaMarshaler.marshal_as(_from, _clean_up_list);
            }
        }
    }
}
