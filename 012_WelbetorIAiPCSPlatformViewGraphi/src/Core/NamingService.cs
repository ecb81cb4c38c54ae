using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Provide naming service in designer
    /// </summary>
    public class NamingService : INamingService
    {
        private IDesignerSurface designer;
        private readonly string English_Culture = "en-US";//set English for deZH or zhCN culture
        /// <summary>
        /// Counter per display name; it only grows, so numbers freed by deleted components are not
        /// reused.
        /// </summary>
        private IDictionary<string, ulong> tableName
                                         = new Dictionary<string, ulong>();

        /// <summary>
        /// Initializes a new instance of NamingService class.
        /// </summary>
        public NamingService()
        {
        }

        #region IDesignerExtensionService Members

        /// <summary>
        /// Get/Set Designer object
        /// </summary>
        public IDesignerSurface Designer
        {
            get
            {
                return designer;
            }
            // Can be set only once; a second assignment throws.
            set
            {
                OnDesignerAdded(value);
            }
        }

        /// <summary>
        /// Get type of Designer correspond to NamingService
        /// </summary>
        public Type ServiceType
        {
            get
            {
                return typeof(INamingService);
            }
        }

        #endregion

        private void OnDesignerAdded(IDesignerSurface value)
        {
            if (null != designer)
            {
                throw new InvalidOperationException("Designer already exists in NamingService.");
            }
            designer = value;
            designer.ComponentAddedEx += designer_ComponentAddedEx;
        }

        private void designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
        {
            IEnumerator<UIElement> enumerator = args.Components.GetEnumerator();
            while (enumerator.MoveNext())
            {
                OnComponentAdded(enumerator.Current);
            }
        }

        private void OnComponentAdded(UIElement component)
        {
            // Components that already carry a name, for example ones loaded from a file, keep it.
            if (ComponentProperties.GetName(component) == null)
            {
                ComponentProperties.SetName(component, CreateNewName(component));
            }
        }

        /// <summary>
        /// Generate unique Name
        /// </summary>
        /// <param name="component">UIElement which Name should be assigned</param>
        /// <returns>result string</returns>
        private string CreateNewName(Object component)
        {
            // The English display name is used so generated names do not depend on the UI culture.
            string name = ComponentInfoHelper.GetDisplayName(component, English_Culture);
            // The root keeps its plain display name without a counter.
            if (DesignerHelper.IsRoot(component))
            {
                return name;
            }
            if (!tableName.ContainsKey(name))
            {
                tableName.Add(name, 0);
            }
            // The first component of a kind gets suffix 0: "Button0", then "Button1" and so on; a
            // name a component of the designer already has is skipped.
            ulong num = tableName[name];
            string ret = name + num;
            while (IsNameUsed(ret))
            {
                ret = name + ++num;
            }
            ++num;
            tableName[name] = num;
            return ret;
        }

        /// <summary>
        /// Whether a component of the designer has the name as its component name, or a non-visual
        /// one as its own Name (a data link is known by its Name, which may differ from its
        /// component name).
        /// </summary>
        private bool IsNameUsed(string name)
        {
            IEnumerator<UIElement> components = designer.Components;
            while (components.MoveNext())
            {
                UIElement component = components.Current;
                PropertyDescriptor nameProperty = DesignerHelper.IsNonVisual(component) ? TypeDescriptor.GetProperties(component)["Name"] : null;
                if (name == ComponentProperties.GetName(component)
                    || (nameProperty != null && name.Equals(nameProperty.GetValue(component))))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
