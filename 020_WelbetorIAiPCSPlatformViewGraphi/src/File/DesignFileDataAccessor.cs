/*
 * Builds the datalink file data at design time from a set of UI elements. First every datalink
 * component among the elements gets an empty entry in the shared collection. Then each modifier
 * that should be persisted in designer mode is looked up by name. A match stores that component's
 * data in the dataLinkFileData field, and the following add call writes into it under the
 * element's component ID.
 */
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    public class DesignFileDataAccessor : DataLinkFileDataAccessor
    {
        private DataLinkFileData dataLinkFileData;

        public DesignFileDataAccessor(object data)
            : base(data)
        {
        }

        /// <summary>
        /// The component pass must run first: without those entries no modifier name would find a
        /// supporting component, and each one would only be logged.
        /// </summary>
        public void PopulateFileData(ICollection<UIElement> elements)
        {
            FindAllDataLinkComponents(elements);

            foreach (UIElement element in elements)
            {
                if (DataLinkComponent.ShouldSerializeDataLinkModifiers(element, PersistencyMode.Designer))
                {
                    DataLinkModifiers modifiers = DataLinkComponent.GetDataLinkModifiers(element);
                    foreach (DataLinkModifier modifier in modifiers)
                    {
                        // Besides testing, this call reassigns dataLinkFileData, and
                        // PopulateIndividualModifierData relies on that value. Reordering these
                        // two calls would store the modifier under the wrong component.
                        if (AllDataLinkFileData.HasSupportingDataLinkComponent(modifier.Name, out dataLinkFileData))
                        {
                            uint id = CommonProperties.GetComponentID(element);
                            PopulateIndividualModifierData(id, modifier);
                        }
                        else
                        {
                            Logger.Instance.Warn(string.Format("Found DataLinkModifier without a supporting datalink component: {0}", modifier.Name));
                        }
                    }
                }
            }
        }

        private void FindAllDataLinkComponents(ICollection<UIElement> elements)
        {
            foreach (UIElement element in elements)
            {
                DataLinkComponent datalinkComponent = element as DataLinkComponent;
                if (datalinkComponent != null)
                {
                    // Capacity is the total element count, an upper bound on how many IDs one
                    // component could receive.
                    this.AllDataLinkFileData.Add(datalinkComponent.Name, new DataLinkFileData(elements.Count));
                }
            }
        }

        private void PopulateIndividualModifierData(uint id, DataLinkModifier modifier)
        {
            AddDataLinkModifier(id, modifier);
        }

        private void AddDataLinkModifier(uint id, DataLinkModifier modifier)
        {
            DataLinkModifier normalized = NormalizeModifier(modifier);
            dataLinkFileData.AddDataLinkModifier(id, normalized);
        }

        /// <summary>
        /// A group modifier is moved into Modifier on a clone, so the element's own modifier is
        /// left as it was. Modifiers without one are returned unchanged.
        /// </summary>
        private static DataLinkModifier NormalizeModifier(DataLinkModifier modifier)
        {
            if (modifier.GroupModifier != null)
            {
                DataLinkModifier normalized = modifier.Clone() as DataLinkModifier;
                normalized.Modifier = normalized.GroupModifier;
                normalized.GroupModifier = null;
                return normalized;
            }
            return modifier;
        }
    }
}
