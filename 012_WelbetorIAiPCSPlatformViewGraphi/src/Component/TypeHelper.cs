/*
 * Resolves a type from a "TypeName, AssemblyName" string. It tries Type.GetType first. If that
 * finds nothing, it loads the assembly as a .dll from the AxImportUtil destination folder, and
 * throws FileNotFoundException when that file is absent.
 */
using System;
using System.Reflection;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public class TypeHelper
    {
        private static readonly string axHostPath = AxImportUtil.DestinationFolder + "\\";

        public static Type GetType(string strType)
        {
            Type type = null;

            type = Type.GetType(strType);

            if (null == type)
            {
                // The string is split at its first comma. For "Ns.Ctl, AxLib" the type part is
                // "Ns.Ctl", and the rest names the assembly, whose Name gives the file AxLib.dll.
                string assemblyString = strType.Substring(strType.IndexOf(",") + 1);
                string typeString = strType.Substring(0, strType.IndexOf(","));

                AssemblyName assemblyToLoad = new AssemblyName(assemblyString);
                assemblyToLoad.CodeBase = axHostPath + assemblyToLoad.Name + ".dll";
                // Check for file existence 
                if (!File.Exists(assemblyToLoad.CodeBase.ToString()))
                {
                    throw new FileNotFoundException("The assembly file '" +
                        assemblyToLoad.CodeBase.ToString() + "' could not be found.");
                }
                Assembly assembly = Assembly.Load(assemblyToLoad);

                type = assembly.GetType(typeString);
            }

            return type;
        }
    }
}
