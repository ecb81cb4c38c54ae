/*
 * Holds a tag name and a plant name as plain managed strings, checked as they are set against
 * limits of 16 and 8 characters, which match the byte buffers of _OdtTagPlant. Both setters handle
 * null and over-long input the same way. Each writes an error log through Module1.WriteLog using
 * ANSI copies of the source and message, frees those copies, and throws the ArgumentException.
 * Equality uses the default ValueType.Equals, and GetHashCode combines the two string hashes.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.Platform.Infra.Common;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant; // Add-on

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Tag Plant Information.
    /// </summary>
    public struct OdtTagPlant {
        /// <summary>
        /// TagName
        /// </summary>
        private string tagName;
        
        /// <summary>
        /// PlantName
        /// </summary> 
        private string plantName;
        
        /// <summary>
        /// TagName
        /// </summary> 
        public unsafe String TagName{
            get { 
                // A default-constructed struct returns null here, because only the setter rejects
                // null.
                return tagName; 
            }
            set{
                // A null name is logged and refused, and the stored name keeps its previous value.
                if(value == null){
                    ArgumentException arg = new ArgumentException("TagName is null.");
                    // The source text is the type name plus the accessor name, which the runtime
                    // reports as set_TagName, giving OdtTagPlant.set_TagName.
                    IntPtr source = Marshal.StringToHGlobalAnsi(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                    IntPtr message = Marshal.StringToHGlobalAnsi(arg.Message);
                    Module1.WriteLog( 
                        LogType.ERROR,
                        Module1.MakeErrorCode(Welbetor.IA.iPCS.Platform.Infra.Common.SeverityCode.FAILED, 0x00010001u, Constants.OdENoTag),
                        (sbyte*)source.ToPointer(),
                        (sbyte*)message.ToPointer());
                    // The two ANSI copies are freed after WriteLog returns and before the
                    // exception is thrown.
                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                    
                        throw arg;
                }
                // The limit counts characters, so a 16-character name is stored and a 17-character
                // one is logged and refused. An empty string passes both checks and is stored.
                if(value.Length > 16){
                    ArgumentException arg = new ArgumentException("The length of TagName is inaccurate.");
                    IntPtr source = Marshal.StringToHGlobalAnsi(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                    IntPtr message = Marshal.StringToHGlobalAnsi(arg.Message);
                    Module1.WriteLog( 
                        LogType.ERROR,
                        Module1.MakeErrorCode(Welbetor.IA.iPCS.Platform.Infra.Common.SeverityCode.FAILED, 0x00010001u, Constants.OdENoTag),
                        (sbyte*)source.ToPointer(),
                        (sbyte*)message.ToPointer());
                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                    throw arg;
                }
                // This line is reached only after both checks pass, so the field is either null
                // (never set) or at most 16 characters long.
                tagName = value;            
            }
        }

        /// <summary>
        /// PlantName
        /// </summary> 
        public unsafe String PlantName{
            get {
                return plantName;
            }
            set{
                // This follows the same pattern as TagName, except that both log calls use
                // Constants.OdENoPlt as their code.
                if(value == null){
                    ArgumentException arg = new ArgumentException("PlantName is null.");
                    IntPtr source = Marshal.StringToHGlobalAnsi(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                    IntPtr message = Marshal.StringToHGlobalAnsi(arg.Message);
                    Module1.WriteLog( 
                        LogType.ERROR,
                        Module1.MakeErrorCode(Welbetor.IA.iPCS.Platform.Infra.Common.SeverityCode.FAILED, 0x00010001u, Constants.OdENoPlt),
                        (sbyte*)source.ToPointer(),
                        (sbyte*)message.ToPointer());
                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                        throw arg;
                }
                // Plant names are limited to 8 characters, so a value of 8 characters is stored
                // and one of 9 throws.
                if(value.Length > 8){
                    ArgumentException arg = new ArgumentException("The length of PlantName is inaccurate.");
                    IntPtr source = Marshal.StringToHGlobalAnsi(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                    IntPtr message = Marshal.StringToHGlobalAnsi(arg.Message);
                    Module1.WriteLog( 
                        LogType.ERROR,
                        Module1.MakeErrorCode(Welbetor.IA.iPCS.Platform.Infra.Common.SeverityCode.FAILED, 0x00010001u, Constants.OdENoPlt),
                        (sbyte*)source.ToPointer(),
                        (sbyte*)message.ToPointer());
                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                    throw arg;  
                }
                plantName = value;
            }
        }

        /// <summary>
        /// Generate Hash Code
        /// </summary>
        /// <returns>The generated Hash Code.</returns>
        public override int GetHashCode()
        { //noBracketCheck
            // A null field counts as 0, so a default struct hashes to 0.
            int plant;
            if(plantName == null){
                plant = 0;
            }
            else{
                plant = plantName.GetHashCode();

            }
            int tag;
            if(tagName == null){
                tag = 0;
            }
            else{
                tag = tagName.GetHashCode();
            }
            // XOR ignores order, so tag "A" with plant "B" hashes the same as tag "B" with plant
            // "A", and identical tag and plant names give 0. Equals still tells such values apart,
            // because it compares each field with its counterpart.
            return tag ^ plant;
        }
                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtTagPlant arg1, OdtTagPlant arg2 ){
            // The struct does not override Equals, so this uses ValueType.Equals, which compares
            // tagName and plantName field by field with string equality. Two default structs are
            // therefore equal.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overloaded Unequal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are unequal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=( OdtTagPlant arg1, OdtTagPlant arg2 ){
            return !arg1.Equals(arg2);          
        }
    }       
}
