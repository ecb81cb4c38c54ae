using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LimitInstanceConfiguration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// Caps how many components of a kind one surface holds. The limits come from the
    /// LimitInstancesSettings section, keyed by a fragment of the assembly-qualified type name; the
    /// tracker counts the components on the surface per key, and an addition past a limit is
    /// refused.
    /// </summary>
    public class LimitInstanceService : ILimitInstanceService
    {
        private IDesignerSurface designer;

        private readonly Dictionary<string, int> limits = new Dictionary<string, int>();

        private readonly Dictionary<string, int> tracker = new Dictionary<string, int>();

        /// <summary>
        /// Each limited type fragment starts with a count of zero, and a fragment listed twice
        /// makes Dictionary.Add throw. With no list there are no limits and nothing is counted.
        /// </summary>
        public LimitInstanceService()
        {
            LimitInstancesList list = LimitInstancesManager.GetLimitInstancesList();
            if (list == null)
            {
                return;
            }
            foreach (LimitInstance item in list)
            {
                limits.Add(item.PartialType, (int)item.Limit);
                tracker.Add(item.PartialType, 0);
            }
        }

        public IDesignerSurface Designer
        {
            get { return designer; }
            // Unhooks the previous surface before hooking the new one, so only one surface updates
            // the counts.
            set
            {
                if (designer != null)
                {
                    designer.ComponentAddingEx -= Designer_ComponentAddingEx;
                    designer.ComponentAddedEx -= Designer_ComponentAddedEx;
                    designer.ComponentRemovedEx -= Designer_ComponentRemovedEx;
                }
                designer = value;
                if (designer != null)
                {
                    designer.ComponentAddingEx += Designer_ComponentAddingEx;
                    designer.ComponentAddedEx += Designer_ComponentAddedEx;
                    designer.ComponentRemovedEx += Designer_ComponentRemovedEx;
                }
            }
        }

        public Type ServiceType
        {
            get { return typeof(ILimitInstanceService); }
        }

        public IDictionary<string, int> ComponentLimitTracker
        {
            get { return tracker; }
        }

        public IDictionary<string, int> ComponentsLimit
        {
            get { return limits; }
        }

        private void Designer_ComponentAddingEx(object sender, ComponentEventArgsEx args)
        {
            // The whole batch is checked at once: with a limit of 3 and 2 on the surface, adding 2
            // more gives 4 > 3, and the exception aborts the addition.
            Dictionary<string, int> adding = Count(args.Components);
            foreach (KeyValuePair<string, int> item in adding)
            {
                if (tracker[item.Key] + item.Value > limits[item.Key])
                {
                    throw new AbortedProcedureException(
                        Resource.Common.ExceptionMessage_ComponentHasReachedLimitFormat(item.Key, limits[item.Key]));
                }
            }
        }

        private void Designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
        {
            // Counts change only once the addition has happened, so a refused batch leaves them as
            // they were.
            foreach (KeyValuePair<string, int> item in Count(args.Components))
            {
                tracker[item.Key] += item.Value;
            }
        }

        private void Designer_ComponentRemovedEx(object sender, ComponentEventArgsEx args)
        {
            foreach (KeyValuePair<string, int> item in Count(args.Components))
            {
                tracker[item.Key] -= item.Value;
            }
        }

        private Dictionary<string, int> Count(IList<UIElement> components)
        {
            Dictionary<string, int> count = new Dictionary<string, int>();
            foreach (UIElement component in components)
            {
                // A type counts under every key contained in its assembly-qualified name, compared
                // ordinally and with case; types matching no key are not counted.
                string typeName = DesignerHelper.GetControlType(component).AssemblyQualifiedName;
                foreach (string key in limits.Keys)
                {
                    if (typeName.Contains(key))
                    {
                        int n;
                        count.TryGetValue(key, out n);
                        count[key] = n + 1;
                    }
                }
            }
            return count;
        }
    }
}
