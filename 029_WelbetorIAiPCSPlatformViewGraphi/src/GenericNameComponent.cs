using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The non-visual component that holds the generic names of a graphic (GenericName). The
    /// components of the graphic register the names their expressions use; names are resolved
    /// through the binding set in use. Renaming a name (RenameGN) tells each component that uses
    /// it; names a component stops using are removed from the bindings unless a listener of
    /// GenericNameRemoving still uses them. Switching the binding set (SelectBindingSet) tells the
    /// run time (GNBindingsChanged).
    /// </summary>
    public class GenericNameComponent : UIElement, INonVisualComponent, IGenericName, IGenericNameUtility
    {
        private readonly Dictionary<object, ICollection<string>> registeredNames = new Dictionary<object, ICollection<string>>();

        public GenericNameComponent()
        {
            this.GenericName = new GenericName();
        }

        public event GNNameChangedEventHandler GNNameChanged;

        public event GenericNameRemovingEventHandler GenericNameRemoving;

        public event GNBindingsChangedEventHandler GNBindingsChanged;

        public string Name { get; set; }

        public GenericName GenericName { get; set; }

        public void RegisterGN(object component, ICollection<string> genericNames)
        {
            this.RegisterGN(this, component, genericNames);
        }

        /// <summary>
        /// Registers the names a component uses in place of those it used before. Names it no
        /// longer uses are offered for removal (GenericNameRemoving); those left are removed from
        /// the bindings when no other component uses them.
        /// </summary>
        public void RegisterGN(object requester, object component, ICollection<string> genericNames)
        {
            ICollection<string> previous;
            this.registeredNames.TryGetValue(component, out previous);
            this.registeredNames[component] = new List<string>(genericNames ?? new string[0]);

            List<string> unused = new List<string>();
            if (previous != null)
            {
                foreach (string name in previous)
                {
                    if (!this.Contains(this.registeredNames[component], name) && !this.IsUsed(name))
                    {
                        unused.Add(name);
                    }
                }
            }

            if (unused.Count == 0)
            {
                return;
            }

            GenericNameRemovingEventHandler handler = this.GenericNameRemoving;
            if (handler != null)
            {
                handler(this, new GenericNameRemovingEventArgs(requester, component, unused, this.GenericName.IsCaseSensitive));
            }

            foreach (BindingSet set in this.GenericName.BindingSets)
            {
                set.Bindings.RemoveAll(binding => this.Contains(unused, binding.Name));
            }
        }

        /// <summary>
        /// Renames a generic name in the bindings and tells each component that uses it.
        /// </summary>
        public void RenameGN(string oldGenericName, string newGenericName)
        {
            foreach (BindingSet set in this.GenericName.BindingSets)
            {
                foreach (GNBinding binding in set.Bindings)
                {
                    if (this.Equal(binding.Name, oldGenericName))
                    {
                        binding.Name = newGenericName;
                    }
                }
            }

            GNNameChangedEventHandler handler = this.GNNameChanged;
            foreach (KeyValuePair<object, ICollection<string>> pair in new List<KeyValuePair<object, ICollection<string>>>(this.registeredNames))
            {
                if (this.Contains(pair.Value, oldGenericName))
                {
                    List<string> names = new List<string>(pair.Value);
                    names[names.FindIndex(name => this.Equal(name, oldGenericName))] = newGenericName;
                    this.registeredNames[pair.Key] = names;
                    if (handler != null)
                    {
                        handler(this, new GenericNameChangedEventArgs(pair.Key, oldGenericName, newGenericName, this.GenericName.IsCaseSensitive));
                    }
                }
            }
        }

        /// <summary>
        /// Switches to another binding set and gives the run time its bindings.
        /// </summary>
        public void SelectBindingSet(string bindingSet)
        {
            this.GenericName.CurrentBindingSet = bindingSet;
            GNBindingsChangedEventHandler handler = this.GNBindingsChanged;
            if (handler == null)
            {
                return;
            }

            Dictionary<string, string> bindings = new Dictionary<string, string>();
            BindingSet set = this.GenericName.GetCurrentBindingSet();
            if (set != null)
            {
                foreach (GNBinding binding in set.Bindings)
                {
                    bindings[binding.Name] = binding.Value;
                }
            }

            handler(this, new GenericNameBindingsEventArgs(true, bindings, this.GenericName.IsCaseSensitive));
        }

        /// <summary>
        /// Resolves names to their bound values; an unbound name resolves to an empty value.
        /// </summary>
        public Dictionary<string, string> ResolveGN(object component, ICollection<string> genericNames)
        {
            Dictionary<string, string> resolved = new Dictionary<string, string>();
            foreach (string name in genericNames)
            {
                GNBinding binding = this.FindBinding(name);
                resolved[name] = binding == null ? string.Empty : binding.Value;
            }

            return resolved;
        }

        public ICollection<string> ParseGN(ICollection<string> expressions)
        {
            return GNParser.ParseGN(expressions, true);
        }

        public bool CanResolveDataInBindings()
        {
            return false;
        }

        Dictionary<string, GenericNameBindingInfo> IGenericNameUtility.ResolveGN(object element, ICollection<string> genericNames)
        {
            Dictionary<string, GenericNameBindingInfo> resolved = new Dictionary<string, GenericNameBindingInfo>();
            foreach (string name in genericNames)
            {
                GNBinding binding = this.FindBinding(name);
                string value = binding == null ? string.Empty : binding.Value;
                resolved[name] = new GenericNameBindingInfo(value, value, binding != null && binding.IsConstant, binding != null && binding.TreatAsText, false, false);
            }

            return resolved;
        }

        private GNBinding FindBinding(string name)
        {
            BindingSet set = this.GenericName.GetCurrentBindingSet();
            return set == null ? null : set.Bindings.Find(binding => this.Equal(binding.Name, name));
        }

        private bool IsUsed(string name)
        {
            foreach (ICollection<string> names in this.registeredNames.Values)
            {
                if (this.Contains(names, name))
                {
                    return true;
                }
            }

            return false;
        }

        private bool Contains(ICollection<string> names, string name)
        {
            foreach (string each in names)
            {
                if (this.Equal(each, name))
                {
                    return true;
                }
            }

            return false;
        }

        private bool Equal(string left, string right)
        {
            return string.Equals(left, right, this.GenericName.IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }
    }
}
