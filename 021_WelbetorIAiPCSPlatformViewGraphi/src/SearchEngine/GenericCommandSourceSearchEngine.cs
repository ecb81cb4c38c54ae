/*
 * Finds one command source on a component by reading the property named in the component's
 * CommandSourcePathAttribute. The property value is added to the result only if it is an
 * ICommandSource, a Panel, an ICollection, or itself carries a CommandSourcePathAttribute. Panels
 * and collections are added as single items and not expanded.
 */
using System;
using System.Collections;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using FunctionLinkData = Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.SearchEngine
{
    /// <summary>
    /// CommandSourceSearchEngineで汎用的な検索
    /// </summary>
    class GenericCommandSourceSearchEngine : ICommandSourceSearchEngine
    {
        public GenericCommandSourceSearchEngine(){}

        public ICollection GetCommandSources(Object component)
        {   
            // 再帰的に探すのではない

            ArrayList arrylistItemCollection = new ArrayList ();

            // Without this attribute the component names no command source property, and an empty
            // list is returned.
            CommandSourcePathAttribute attributeOfCommandSourcePathInfo = FunctionLinkData.FunctionLinkHelper.GetCommandSourcePathAttribute (component);
            if (attributeOfCommandSourcePathInfo != null)
            {
                PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(component);
                // The lookup passes false for ignoreCase, so the path must match the property name
                // exactly, including case; a nested path that names no single property finds
                // nothing.
                PropertyDescriptor pd = pdc.Find(attributeOfCommandSourcePathInfo.CommandSourcePropertyPath, false);

                if (pd != null)
                {
                    // The value is read from this component instance through the descriptor, so
                    // the result reflects the property's current value at call time.
                    Object commandSourceObj = pd.GetValue (component);

                    // nullはチェックしない
                    if (commandSourceObj != null)
                    {
                        // 検出したコマンドソースの種類別にAdd
                        if (commandSourceObj is ICommandSource)
                        {
                            arrylistItemCollection.Add (commandSourceObj);
                        }
                        else if (commandSourceObj is Panel)
                        {
                            arrylistItemCollection.Add(commandSourceObj);
                        }
                        else if (commandSourceObj is ICollection)
                        {
                            arrylistItemCollection.Add(commandSourceObj);
                        }
                        else
                        {
                            //コマンドソースパスが設定されている場合,検索エンジンを探してリストに追加する
                            Attribute commandSourcePathInfo = FunctionLinkData.FunctionLinkHelper.GetCommandSourcePathAttribute(commandSourceObj);
                            if (commandSourcePathInfo != null)
                            {
                                arrylistItemCollection.Add(commandSourceObj);
                            }
                        }                            
                    }
                }
            }

            // The list is empty when the attribute, the property or its value is missing, or when
            // the value matches none of the accepted kinds.
            return arrylistItemCollection;            
        }
    }
}
