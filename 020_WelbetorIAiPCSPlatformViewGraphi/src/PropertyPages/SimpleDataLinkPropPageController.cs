/*
 * Controller behind a property page that edits simple data links between graphic elements and data
 * link components. The Maintain methods fill the page's lists of data link components and graphic
 * components from a designer's root canvas, a panel or a component's container, then choose
 * default selections from PropertyPageManager or from the element's first modifier. SetData
 * rebuilds an element's link list by keeping its advanced links, adding simple links for plain
 * entries, and adding links taken from a table of main binding targets and their sub-items,
 * including nested collection items; it then writes the list inside a designer transaction while
 * page.IsInTransaction is set. AddNewCollectionData and RemoveCollectionData follow an indexed
 * property path into nested collections, change them, write the root collection back to the
 * element, and keep the display entries and stored link names in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{

    /// <summary>
    /// Data Link Property Page Controller class.
    /// </summary>
    public class SimpleDataLinkPropPageController
    {
        #region internal structure

        /// <summary>
        /// SimpleDataLinkValueInformation
        /// </summary>
        private struct SimpleDataLinkValueInformation
        {
            /// <summary>
            /// Value.
            /// </summary>
            public object value;

            /// <summary>
            /// Alternative Value.
            /// </summary>
            public object alternativeValue;
        }

        #endregion internal structure

        #region data members

        /// <summary>
        /// Data Controller property page.
        /// </summary>
        private SimpleDataLinkPropPage page;

        #endregion data members

        #region Get and Set

        /// <summary>
        /// Page Property.
        /// </summary>
        public SimpleDataLinkPropPage Page
        {
            get { return page; }
            set { this.page = value; }
        }

        #endregion Get and Set

        #region constructor

        /// <summary>
        /// Constructor that sets the controlling page.
        /// </summary>
        /// <param name="page">property page.</param>
        public SimpleDataLinkPropPageController(SimpleDataLinkPropPage page)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::Constructor - Entry");
            // The page is used by every Maintain and SetData call, so it must be set before any of
            // them runs; the Page property can swap it later.
            this.page = page;
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::Constructor - Exit");
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// Maintains a GraphicComponent.
        /// </summary>
        /// <param name="element">FrameworkElement.</param>
        public void MaintainGraphicComponent(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainGraphicComponent - Entry");

            // Without a designer the page lists are left as they were and no default data link is
            // chosen.
            if (!DesignerManager.Instance.HasDesigner(element))
            {
                Logger.Instance.Error("SimpleDataLinkPropPageController::MaintainGraphicComponent - No designer exists for component");
                return;
            }

            // The panel stays null when GetDesigner returns null, and that null is still handed to
            // PopulateDataLinkComponentList.
            Panel panel = null;
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(element);

            if (designer != null)
            {
                panel = designer.RootCanvas;
            }
            
            PropertyPageCommon.PopulateDataLinkComponentList(panel, page.DataLinkComponentList);
            // Runs after the list is filled because SetDefaultDataLink looks the element's data
            // link up by name in page.DataLinkComponentList.
            SetDefaultDataLink(element);
            
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainGraphicComponent - Exit");
        }

        /// <summary>
        /// Display the Properties for the DataLink component.
        /// </summary>
        /// <param name="component">DataLinkComponent.</param>
        public void MaintainDataLinkComponent(DataLinkComponent component)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainDataLinkComponent - Entry");

            // The graphic list comes from the component's own control container, not from a
            // designer surface.
            Panel panel = component.GetControlContainer();

            PropertyPageCommon.PopulateGraphicComponentList(panel, page.GraphicComponentList, component, false);
            // Called only after the list is filled, because the fallback selection picks index 0
            // of that list.
            SetDefaultGraphicComponent();

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainDataLinkComponent - Exit");
        }

        /// <summary>
        /// Display the Properties for the entire Graphic Page.
        /// </summary>
        /// <param name="panel">Panel.</param>
        public void MaintainGraphicPage(Panel panel)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainGraphicPage - Entry");

            DataLinkComponent dataLinkComponent = null;
            
            // The list is filled first so that the fallback to its first entry reflects the panel
            // passed in.
            PropertyPageCommon.PopulateDataLinkComponentList(panel, page.DataLinkComponentList);
            
            // The selection held in PropertyPageManager wins over the list's first entry, and it
            // is used even if it is not one of the entries just listed.
            if (PropertyPageManager.SelectedDataLinkComponent != null)
            {
                dataLinkComponent = PropertyPageManager.SelectedDataLinkComponent;
            }
            else
            {
                // With no global selection and an empty list, nothing is selected and the page
                // selection is left unchanged.
                if (page.DataLinkComponentList.Count > 0)
                {
                    dataLinkComponent = page.DataLinkComponentList[0];
                }
            }

            if (dataLinkComponent != null)
            {
                // The graphic component list for the chosen data link is filled before the page's
                // selected data link is changed.
                this.MaintainDataLinkComponent(dataLinkComponent);
                page.SelectedDataLinkComponent = dataLinkComponent;
            }
            
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::MaintainGraphicPage - Exit");
        }

        /// <summary>
        /// Sets the default Data Link properties.
        /// </summary>
        /// <param name="element">FrameworkElement.</param>
        private void SetDefaultDataLink(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetDefaultDataLink - Entry");

            DataLinkComponent component = null;
            // Only the first modifier in the attached DataLinkModifiers value is used; any further
            // modifiers are ignored.
            DataLinkModifiers modifiers = element.GetValue(DataLinkComponent.DataLinkModifiers) as DataLinkModifiers;

            if (modifiers != null && modifiers.Count > 0)
            {
                string dataLinkName = modifiers[0].Name;
                component = PropertyPageCommon.GetDataLink(dataLinkName, page.DataLinkComponentList);
            }

            // The selection is cleared to null when the element has no modifiers or an empty
            // modifier collection, otherwise it becomes whatever GetDataLink found for the first
            // modifier's name.
            page.SelectedDataLinkComponent = component;
            
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetDefaultDataLink - Exit");
        }

        /// <summary>
        /// Sets the default GraphicComponent parameters.
        /// </summary>
        private void SetDefaultGraphicComponent()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetDefaultGraphicComponent - Entry");
            
            // The globally selected graphic component is mapped to its matching entry in the
            // page's list.
            if (PropertyPageManager.SelectedGraphicComponent != null)
            {
                page.SelectedGraphicComponent = PropertyPageCommon.GetComponentListContainer(PropertyPageManager.SelectedGraphicComponent, page.GraphicComponentList);
            }

            // When no global selection resolves, the page keeps its earlier selection; only if
            // that is null too does it fall back to index 0, and an empty list leaves it null.
            if (page.SelectedGraphicComponent == null && page.GraphicComponentList.Count > 0)
            {
                page.SelectedGraphicComponentIndex = 0;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetDefaultGraphicComponent - Exit");
        }

        /// <summary>
        /// Makes a Transactional call into the Data Link Component that is 
        /// currently selected in the Property Page.
        /// </summary>
        /// <param name="component">DataLinkComponent.</param>
        /// <param name="element">FrameworkElement.</param>
        /// <param name="displayData">DataLinkDisplayData.</param>
        /// <returns>Status of the call to SetData.</returns>
        public bool SetData(DataLinkComponent component, FrameworkElement element, ObservableCollection<DataLinkDisplayData> displayData)
        {
            // The result is the status from the component's own SetData, or false when the element
            // has no modifier or no designer.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetData - Entry");

            // The current modifier is read first so that its advanced links can be carried over
            // into the rebuilt list.
            DataLinkModifier modifier = component.GetData(element);
            DataLinkList dataLinks = new DataLinkList();
            Dictionary<string, SimpleDataLinkValueInformation> mainTargetTable = new Dictionary<string, SimpleDataLinkValueInformation>();

            if (modifier != null)
            {
                // Only AdvanceDataLink entries are kept; every other existing link is dropped and
                // rebuilt from the display data below.
                foreach (DataModel.DataLink link in modifier.DataLinks)
                {
                    // Restore the advanced links.
                    if (link is AdvanceDataLink)
                    {
                        // Advanced links come first in the new list, followed by plain simple
                        // links and then the links built from main targets and sub-items.
                        dataLinks.Add(link);
                    }
                }
            }

            // Create the mainTargetTable
            PopulateMainTargetTable(displayData, mainTargetTable, string.Empty);

            // Create the simple data links.
            foreach (DataLinkDisplayData data in displayData)
            {
                // Entries with a binding target attribute are skipped here because they were
                // already placed in mainTargetTable, so each property yields at most one link.
                if (!data.IsCollection && data.BindingTargetAttrib == null)
                {
                    // Returns null for a null value or one whose text is empty, so blank fields
                    // produce no link.
                    SimpleDataLink simpleLink = this.CreateSimpleDataLink(data);

                    if (simpleLink != null)
                    {
                        dataLinks.Add(simpleLink);
                    }
                }
            }
           
            // create the SimpleDataLink based on the alternative value
            foreach (KeyValuePair<string, SimpleDataLinkValueInformation> pair in mainTargetTable)
            {
                // Links built from the table also carry the alternative value, which for a
                // sub-item is built from its main target's value.
                SimpleDataLink simpleLink = new SimpleDataLink();
                simpleLink.PropertyName = pair.Key;
                simpleLink.Value = pair.Value.value;
                simpleLink.AlternateValue = pair.Value.alternativeValue;

                // A link is kept when its value is a non-empty string or it has an alternative
                // value; for example an int value of 5 with no alternative value fails the string
                // test and is dropped.
                if (!string.IsNullOrEmpty(simpleLink.Value as string) || (simpleLink.AlternateValue != null))
                {
                    dataLinks.Add(simpleLink);
                }
            }

            // Without data of the component for the element, the links are not written and false
            // is returned.
            if (modifier == null)
            {
                Logger.Instance.Error("SimpleDataLinkPropPageController::SetData - No data link modifier exists for element");
                return false;
            }

            // The rebuilt list replaces the modifier's links before the designer is checked.
            modifier.DataLinks = dataLinks;

            // check if the designer exist
            if (!DesignerManager.Instance.HasDesigner(element))
            {
                Logger.Instance.Error("SimpleDataLinkPropPageController::SetData - No designer exists for component");
                return false;
            }

            // retrieve the designer
            bool status = false;
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(element);

            // start a transaction under the designer
            ITransaction transaction = designer.TransactionManager.CreateTransaction("Set Simple Data Link");
            // The flag stays set only while the component writes the data, and the finally block
            // clears it on both success and failure.
            page.IsInTransaction = true;

            try
            {
                // The transaction is committed even when the component reports false; only an
                // exception cancels it.
                status = component.SetData(element, modifier);
                // Generic names are registered after the data is written, inside the same
                // transaction.
                PropertyPageCommon.RegisterGenericNames(element);
                transaction.Commit();
            }
            catch (Exception)
            {
                // The transaction is cancelled and the exception is rethrown, so the caller gets
                // the exception rather than a false status.
                status = false;
                transaction.Cancel();
                throw;
            }

            finally
            {
                transaction = null;
                page.IsInTransaction = false;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::SetData - Exit");
            return status;
        }

        /// <summary>
        /// Recursively populates the mainTargetTable with the MainTargetName and its value
        /// </summary>
        /// <param name="displayData">data.</param>
        /// <param name="mainTargetTable">main target information.</param>
        /// <param name="prefix">prefix.</param>
        private void PopulateMainTargetTable(ObservableCollection<DataLinkDisplayData> displayData, Dictionary<string, SimpleDataLinkValueInformation> mainTargetTable, string prefix)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::PopulateMainTargetTable - Entry");

            // The map is local to each call, so every nesting level matches sub-items only against
            // main targets at that same level.
            Dictionary<string, object> alternativeValueTable = new Dictionary<string, object>();

            // non collection items
            foreach (DataLinkDisplayData data in displayData)
            {
                if (data.BindingTargetAttrib != null && string.IsNullOrEmpty(data.BindingTargetAttrib.SubItem))
                {
                    SimpleDataLinkValueInformation valueInformation = UpdateMainTargetTable(alternativeValueTable, data);
                    // At the top level the key is just the property name; inside a collection item
                    // it is the item's path, the separator and the property name.
                    string propertyName = string.IsNullOrEmpty(prefix) ? data.PropDesc.Name : prefix + DataLinkConstants.PropertySeparator + data.PropDesc.Name;
                    // Dictionary.Add throws ArgumentException if two entries produce the same key.
                    mainTargetTable.Add(propertyName, valueInformation);
                }
            }

            foreach (DataLinkDisplayData data in displayData)
            {
                // The second pass handles sub-items, whose alternative value depends on the main
                // target recorded in the first pass.
                if (data.BindingTargetAttrib != null && !string.IsNullOrEmpty(data.BindingTargetAttrib.SubItem))
                {
                    SimpleDataLinkValueInformation valueInformation = this.GetSubItemValueInformation(alternativeValueTable, data);
                    string propertyName = string.IsNullOrEmpty(prefix) ? data.PropDesc.Name : prefix + DataLinkConstants.PropertySeparator + data.PropDesc.Name;
                    mainTargetTable.Add(propertyName, valueInformation);
                }

                // Collections are entered only from the top-level call; nested collection items
                // are reached through PopulateCollectionMainTargetTable's own recursion.
                if (string.IsNullOrEmpty(prefix) && data.BindingCollectionTargetAttrib != null)
                {
                    PopulateCollectionMainTargetTable(data, mainTargetTable);
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::PopulateMainTargetTable - Exit");
        }

        /// <summary>
        /// Recursively populates the mainTargetTable to add collection items on the Data Link table.
        /// </summary>
        /// <param name="dataLinkData">data link information.</param>
        /// <param name="mainTargetTable">main target information.</param>
        private void PopulateCollectionMainTargetTable(DataLinkDisplayData dataLinkData, Dictionary<string, SimpleDataLinkValueInformation> mainTargetTable)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::PopulateCollectionMainTargetTable - Entry");

            CollectionItemDisplayData dataLink = null;

            // Child items are visited first, depth-first, so every level of nested collection
            // items is added.
            if (dataLinkData.CollectionDisplayData != null)
            {
                foreach (CollectionItemDisplayData data in dataLinkData.CollectionDisplayData)
                {
                    PopulateCollectionMainTargetTable(data, mainTargetTable);
                }
            }

            // Only a CollectionItemDisplayData that has BindingData adds entries, using its
            // PropertyName as the prefix.
            dataLink = dataLinkData as CollectionItemDisplayData;

            if (dataLink != null && dataLink.BindingData != null)
            {
                // With a non-empty PropertyName as prefix, the nested call does not branch into
                // collections again at its collection check.
                PopulateMainTargetTable(dataLink.BindingData, mainTargetTable, dataLink.PropertyName);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::PopulateCollectionMainTargetTable - Exit");
        }

        /// <summary>
        /// Creates a simple data link.
        /// </summary>
        /// <param name="data">DataLinkDisplayData.</param>
        /// <returns>SimpleDataLink object.</returns>
        private SimpleDataLink CreateSimpleDataLink(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::CreateSimpleDataLink - Entry");

            SimpleDataLink simpleLink = null;

            // Null, or a value whose ToString is empty, gives no link; the caller checks for null
            // and skips it.
            if (data.Value != null && data.Value.ToString() != string.Empty)
            {
                simpleLink = new SimpleDataLink();
                simpleLink.PropertyName = data.PropertyName;
                simpleLink.Value = data.Value;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::CreateSimpleDataLink - Exit");
            return simpleLink;
        }

        /// <summary>
        /// Gets the information of the value for the sub item.
        /// </summary>
        /// <param name="alternateValueTable">dictionary table to hold alternative value.</param>
        /// <param name="data">DataLinkData to be used.</param>
        /// <returns>Value as SimpleDataLinkValueInformation object.</returns>
        private SimpleDataLinkValueInformation GetSubItemValueInformation(Dictionary<string, object> alternateValueTable, DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetSubItemValueInformation - Entry");

            SimpleDataLinkValueInformation valueInformation;
            // A missing sub-item value becomes an empty string, so it fails the caller's non-empty
            // test unless an alternative value is found.
            valueInformation.value = data.Value;

            if (valueInformation.value == null)
            {
                valueInformation.value = string.Empty;
            }

            valueInformation.alternativeValue = null;

            // set the alternative value
            if (alternateValueTable.ContainsKey(data.BindingTargetAttrib.TargetName))
            {
                string value = alternateValueTable[data.BindingTargetAttrib.TargetName] as string;

                if (!string.IsNullOrEmpty(value))
                {
                    // For example, a main target value "X" that does not start with the function
                    // header and a SubItem "Y" give "X" followed by the separator and "Y".
                    string bindingItem = this.GetDataItemFromValue(value);
                    bindingItem = bindingItem + DataLinkConstants.PropertySeparator + data.BindingTargetAttrib.SubItem;
                    valueInformation.alternativeValue = bindingItem;
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetSubItemValueInformation - Exit");
            return valueInformation;
        }

        /// <summary>
        /// Gets the main binging target name from the value.
        /// </summary>
        /// <param name="targetName">target name to be used.</param>
        /// <returns>Binding Name.</returns>
        private string GetDataItemFromValue(string targetName)
        { 
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetDataItemFromValue - Entry");

            string target = targetName;

            // Values without the function header are returned unchanged.
            if (target.StartsWith(DataLinkConstants.DATA_FUNCTION_HEADER))
            {
                // Replace removes every occurrence of the header and of both parenthesis
                // constants, not just the outer ones; RemoveStartEndQuotes then trims quotes at
                // the ends through the ref argument.
                target = target.Replace(DataLinkConstants.DATA_FUNCTION_HEADER, string.Empty);
                target = target.Replace(DataLinkConstants.FUNCTION_OPEN_PAREN, string.Empty);
                target = target.Replace(DataLinkConstants.FUNCTION_CLOSE_PAREN, string.Empty);
                PropertyPageCommon.RemoveStartEndQuotes(ref target);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetDataItemFromValue - Exit");

            return target;
        }

        /// <summary>
        /// Updates the main target Table.
        /// </summary>
        /// <param name="alternateValueTable">dictionary table to hold alternative value.</param>
        /// <param name="data">DataLinkData to be used.</param>
        /// <returns>Value as SimpleDataLinkValueInformation object.</returns>
        private static SimpleDataLinkValueInformation UpdateMainTargetTable(Dictionary<string, object> alternateValueTable, DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::UpdateMainTargetTable - Entry");

            SimpleDataLinkValueInformation valueInformation;
            // Unlike sub-items, a main target keeps a null value as null, and its alternative
            // value is always null.
            valueInformation.value = data.Value;
            valueInformation.alternativeValue = null;
            // Records the value under TargetName for the sub-item pass; Add throws if two main
            // targets at the same level share a TargetName.
            alternateValueTable.Add(data.BindingTargetAttrib.TargetName, data.Value);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::UpdateMainTargetTable - Exit");
            return valueInformation;
        }
        
        /// <summary>
        /// Add Collection Item to the data link collection.
        /// </summary>
        /// <param name="collectionData">collection item data.</param>
        /// <param name="element">element object.</param>
        /// <returns>true if added.</returns>
        public bool AddNewCollectionData(CollectionItemDisplayData collectionData, FrameworkElement element)
        {
            // Returns true only when this call created the item's display list, that is for the
            // first item added; later successful adds also return false.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData - Entry");

            bool hasDataLinkCollectionItems = false;

            // The root collection is the element property named by the path's first token, up to
            // its front bracket.
            object rootCollection = GetRootCollection(collectionData.PropertyName, element);

            if (rootCollection == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData rootCollection is null - Exit");
                return false;
            }

            // Cloning lets changes go to a copy that is then set back on the element through its
            // property descriptor; a root that is not cloneable is changed in place.
            if (rootCollection is ICloneable)
            {
                // If the entire collection object is cloneable, then clone it instead of
                // performing a deep copy.  Try the same for elements in the collection.              
                rootCollection = ((ICloneable)rootCollection).Clone();
            }

            object lastCollection;
            // Only the item addressed by the last index in the path is used here; the collection
            // returned through the out parameter is not.
            object lastItem = GetLastItemAndCollection(collectionData.PropertyName, rootCollection, out lastCollection);

            if (lastItem == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData GetLastItemAndCollection Fail - Exit");
                return false;
            }

            PropertyDescriptorCollection lastItemproperties = TypeDescriptor.GetProperties(lastItem);
            // The list that grows is the container property of that item, which is not the
            // collection the item sits in.
            IList collection = collectionData.ContentContainerDescriptor.GetValue(lastItem) as IList;
            // ContentType is expected to have a public parameterless constructor, which creates
            // the new item.
            ConstructorInfo constructor = collectionData.ContentType.GetConstructor(new Type[0]);
            object newValue = constructor.Invoke(null);

            try
            {
                collection.Add(newValue);
            }
            catch (ArgumentOutOfRangeException exc)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData Collection Full - Exit");
                MessageBox.Show(exc.Message, Common.Properties.DataLink.DATALINK_VALIDATION);
                return false;
            }

            // Propagate property value on the parent of collection
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(element);
            PropertyDescriptor propertyDescriptor = null;
            Type rootType = rootCollection.GetType();

            // Find PropertyDescpoter whose has same PropertyType
            foreach (PropertyDescriptor property in properties)
            {
                // The first element property whose declared type is exactly the root collection's
                // runtime type receives the updated collection.
                if (property.PropertyType == rootType)
                {
                    propertyDescriptor = property;
                    break;
                }
            }
            try
            {
                propertyDescriptor.SetValue(element, rootCollection);
            }
            catch (NullReferenceException)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData Null Exception is caught during setting ");

            }

            CollectionItemDisplayData dataLink = new CollectionItemDisplayData();
            dataLink.ItemType = collectionData.ContentType;
            dataLink.ItemName = collectionData.ContentType.Name;

            // The collection will be grow up.
            string collecitonItemName = collectionData.PropertyName + DataLinkConstants.PropertySeparator
                + collectionData.ContentContainerDescriptor.Name;

            // Proprty name have to be set with collectionr index.
            dataLink.PropertyName = string.Format(collecitonItemName + DataLinkConstants.PropertyNameFormat, collection.IndexOf(newValue));

            // Items added here can be removed again through the page.
            dataLink.IsDeletable = true;

            // The display list is created lazily, and its creation sets the return value to true.
            if (collectionData.CollectionDisplayData == null)
            {
                collectionData.CollectionDisplayData = new ObservableCollection<CollectionItemDisplayData>();
                hasDataLinkCollectionItems = true;
            }

            collectionData.CollectionDisplayData.Add(dataLink);

            // Enum collection items's properties for create DataLinkDisplayData
            PropertyPageCommon.EnumProperties(newValue, ref dataLink);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::AddNewCollectionData Item Added - Exit");
            return hasDataLinkCollectionItems;
        }

        /// <summary>
        /// Remove Collection Item from the data link collection.
        /// </summary>
        /// <param name="collectionData">collection item data.</param>
        /// <param name="displayData">list of data link displayed in UI.</param>
        /// <param name="component">DataLinkComponent object to be used.</param>
        /// <param name="element">FrameworkElement object to be used.</param>
        /// <returns>True if removed.</returns>
        public bool RemoveCollectionData(CollectionItemDisplayData collectionData, ObservableCollection<DataLinkDisplayData> displayData, DataLinkComponent component, FrameworkElement element)
        {
            // Returns true only when every step finished and the transaction was committed; any
            // exception inside the try is swallowed, cancels the transaction and yields false.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData - Entry");

            // check if the designer exist
            if (!DesignerManager.Instance.HasDesigner(element))
            {
                Logger.Instance.Error("SimpleDataLinkPropPageController::RemoveCollection Data - No designer exists for component");
                return false;
            }

            bool status = false;

            // retrieve the designer
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(element);

            // start a transaction under the designer
            ITransaction transaction = designer.TransactionManager.CreateTransaction("Delete Data Definition");
            // The flag is set for the whole edit; the finally block clears it, including on the
            // early returns inside the try.
            page.IsInTransaction = true;

            try
            {
                object rootCollection = GetRootCollection(collectionData.PropertyName, element);

                if (rootCollection == null)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData rootCollection is null - Exit");
                    return false;
                }

                // As when adding, a cloneable root is edited as a copy and then set back on the
                // element.
                if (rootCollection is ICloneable)
                {
                    // If the entire collection object is cloneable, then clone it instead of
                    // performing a deep copy.  Try the same for elements in the collection.              
                    rootCollection = ((ICloneable)rootCollection).Clone();
                }

                object parentCollection;
                object lastItem = GetLastItemAndCollection(collectionData.PropertyName, rootCollection, out parentCollection);

                if (lastItem == null)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData GetLastItemAndCollection Fail - Exit");
                    return false;
                }

                // Removal works on the collection that holds the addressed item, while adding
                // grows a list inside the addressed item.
                IList collection = parentCollection as IList;

                try
                {
                    collection.Remove(lastItem);
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData Collection Minimum Size - Exit");
                    MessageBox.Show(exc.Message, Common.Properties.DataLink.DATALINK_VALIDATION);
                    status = false;
                    throw;
                }

                // Propagate property value on the parent of collection
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(element);
                PropertyDescriptor propertyDescriptor = null;
                Type rootType = rootCollection.GetType();

                // Find PropertyDescpoter whose has same PropertyType
                foreach (PropertyDescriptor property in properties)
                {
                    // The first element property whose declared type equals the root collection's
                    // runtime type receives the updated collection.
                    if (property.PropertyType == rootType)
                    {
                        propertyDescriptor = property;
                        break;
                    }
                }
                try
                {
                    propertyDescriptor.SetValue(element, rootCollection);
                }
                catch (NullReferenceException)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData Null Exception is caught during setting ");
                }

                // Remove binding reference
                foreach (DataLinkDisplayData data in displayData)
                {
                    if (data.CollectionDisplayData != null)
                    {
                        RemoveData(collectionData, data.CollectionDisplayData, data.BindingCollectionTargetAttrib, component, element);
                    }
                }

                // Names are registered after the links were shifted and the display entry removed,
                // and before the commit.
                component.RegisterGenericNames(element);
                status = true;
                transaction.Commit();
            }
            catch
            {
                transaction.Cancel();
            }
            finally
            {
                transaction = null;
                page.IsInTransaction = false;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveCollectionData Item Deleted - Exit");
            return status;
        }

        /// <summary>
        /// Remove Data Item from the data link collection.
        /// </summary>
        /// <param name="collectionData">collection item data.</param>
        /// <param name="collectionDisplayData">collection display data item object.</param>
        /// <param name="collectionTargetAttribute">collection target attribute object.</param>
        /// <param name="component">DataLinkComponent object to be used.</param>
        /// <param name="element">FrameworkElement object to be used.</param>
        public static void RemoveData(CollectionItemDisplayData collectionData, ObservableCollection<CollectionItemDisplayData> collectionDisplayData,
            BindingCollectionTargetAttribute collectionTargetAttribute, DataLinkComponent component, FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveData - Entry");

            // Searches depth-first and returns after removing the matching entry at the level
            // where it was found.
            for (int i = 0; i < collectionDisplayData.Count; ++i)
            {
                if (collectionDisplayData[i] == collectionData)
                {
                    // For a collection whose target attribute has a non-empty UID the entry is
                    // removed without renaming any stored link.
                    if (collectionTargetAttribute != null && !string.IsNullOrEmpty(collectionTargetAttribute.UID))
                    {
                        collectionDisplayData.RemoveAt(i);
                        return;
                    }

                    // Shift remaining PropertyName in the collection
                    ShiftRemainingCollectionData(collectionData, collectionDisplayData, component, element);

                    collectionDisplayData.RemoveAt(i);
                    return;
                }
                // Entries that do not match are searched through their own child lists.
                if (collectionDisplayData[i].CollectionDisplayData != null)
                {
                    RemoveData(collectionData, collectionDisplayData[i].CollectionDisplayData, collectionDisplayData[i].BindingCollectionTargetAttrib, component, element);
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::RemoveData - Exit");
        }

        /// <summary>
        /// Shifts colection data based after collection data is removed.
        /// </summary>
        /// <param name="collectionData">collection item data.</param>
        /// <param name="collectionDisplayData">collection item display data.</param>
        /// <param name="component">DataLinkComponent object to be used.</param>
        /// <param name="element">FrameworkElement object to be used.</param>
        private static void ShiftRemainingCollectionData(CollectionItemDisplayData collectionData, ObservableCollection<CollectionItemDisplayData> collectionDisplayData, DataLinkComponent component, FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ShiftRemainingCollectionData - Entry");

            // Position of the removed entry; every entry after it moves down by one.
            int currentIndex = collectionDisplayData.IndexOf(collectionData);
            // Each character of the separator splits the path; all tokens except the last are
            // joined back with the separator into the collection's owner path.
            string[] tokens = collectionData.PropertyName.Split(DataLinkConstants.PropertySeparator.ToCharArray());
            string modifierName = string.Empty;

            // The leading tokens are joined with the separator to rebuild the prefix of the
            // stored names.
            for (int i = 0; i < tokens.Length - 1; ++i)
            {
                if (i > 0)
                {
                    modifierName += DataLinkConstants.PropertySeparator;
                }

                modifierName += tokens[i];
            }

            // The collection name is the last token's text before its front bracket; for tokens
            // "P", "Q" and an indexed "Items" token, the owner path is "P", separator, "Q" and the
            // collection is "Items".
            string[] propCollectionToken = tokens[tokens.Length - 1].Split(DataLinkConstants.PropertyCollectionFrontBracket.ToCharArray());
            string collection = propCollectionToken[0];
            Dictionary<string, string> bindingMap = new Dictionary<string, string>();

            // Make list of oldName and newName pair
            for (int i = currentIndex + 1; i < collectionDisplayData.Count; ++i)
            {
                string oldName = string.Format(modifierName + DataLinkConstants.PropertySeparator + collection
                    + DataLinkConstants.PropertyNameFormat, i);
                string newName = string.Format(modifierName + DataLinkConstants.PropertySeparator + collection
                    + DataLinkConstants.PropertyNameFormat, i - 1);
                bindingMap.Add(oldName, newName);
            }

            // Find dataLinks which is refer removed item or shift item.
            string dataLinkName = modifierName + DataLinkConstants.PropertySeparator + collection;
            string targetName = collectionData.PropertyName;
            // The modifier's links are changed directly and then written back through the
            // component's SetData.
            DataLinkModifier modifier = component.GetData(element);

            for (int i = 0; i < modifier.DataLinks.Count; ++i)
            {
                if (modifier.DataLinks[i] is SimpleDataLink)
                {
                    SimpleDataLink dataLink = modifier.DataLinks[i] as SimpleDataLink;

                    if (dataLink.PropertyName.Contains(dataLinkName))
                    {
                        // A link whose name contains the removed item's name is deleted, and the
                        // index steps back so the following link is not skipped.
                        if (dataLink.PropertyName.Contains(targetName))
                        {
                            modifier.DataLinks.Remove(dataLink);
                            i--;
                        }
                        else
                        {
                            foreach (KeyValuePair<string, string> bindingItem in bindingMap)
                            {
                                // Other links in the collection are renamed by plain substring
                                // replacement of the old indexed name with the new one.
                                if (dataLink.PropertyName.Contains(bindingItem.Key))
                                {
                                    dataLink.PropertyName = dataLink.PropertyName.Replace(bindingItem.Key, bindingItem.Value);
                                }
                            }
                        }
                    }
                }
            }
            // The shifted names are written to the component before the caller removes the display
            // entry.
            component.SetData(element, modifier);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ShiftRemainingCollectionData - Exit");
        }

        /// <summary>
        /// Returns the parent collection object.
        /// </summary>
        /// <param name="propertyPath">Property Name.</param>
        /// <param name="element">FrameworkElement object.</param>
        /// <returns>Collection object.</returns>
        private object GetRootCollection(string propertyPath, FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetRootCollection - Entry");

            // An empty path or null element gives null, which the callers treat as failure.
            if (string.IsNullOrEmpty(propertyPath) || element == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetRootCollection Invalid Parameter - Exit");
                return null;
            }

            // Only the first token's text before its front bracket names the root property; deeper
            // tokens are handled by GetLastItemAndCollection.
            string[] tokens = propertyPath.Split(DataLinkConstants.PropertySeparator.ToCharArray());
            string[] propCollectionToken = tokens[0].Split(DataLinkConstants.PropertyCollectionFrontBracket.ToCharArray());
            string collection = propCollectionToken[0];

            PropertyDescriptorCollection collections = TypeDescriptor.GetProperties(element);
            // The name lookup returns null when the element has no property of that name.
            PropertyDescriptor rootCollection = collections[collection];

            if (rootCollection == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetRootCollection Null - Exit");
                return null;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetRootCollection - Exit");
            // Returns the property's current value on the element, not the descriptor.
            return rootCollection.GetValue(element);
        }

        /// <summary>
        /// Returns the lowest level collection object and out put the last item of the collection.
        /// </summary>
        /// <param name="propertyPath">Property Path.</param>
        /// <param name="rootCollection">Root Collection Object.</param>
        /// <param name="lastCollection">lastCollection.</param>
        /// <returns>Last Item Object.</returns>
        private object GetLastItemAndCollection(string propertyPath, object rootCollection, out object lastCollection)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetLastItemAndCollection - Entry");

            PropertyDescriptorCollection lastItemproperties = null;
            PropertyDescriptor propertyDescriptor = null;
            object lastItem = null;
            // The out value is cleared first so that every early return leaves it set.
            lastCollection = null;

            if (string.IsNullOrEmpty(propertyPath) || rootCollection == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetLastItemAndCollection Invalid Parameter - Exit");
                return lastItem;
            }

            string[] tokens = propertyPath.Split(DataLinkConstants.PropertySeparator.ToCharArray());

            // Prime the loop with the root collection.  This will allow us to handle the propertyPath fairly seamlessly.
            lastCollection = rootCollection;
            string[] propCollectionToken = tokens[0].Split(DataLinkConstants.PropertyCollectionFrontBracket.ToCharArray());

            // The first token must contain a front bracket; without one the path is rejected and
            // null is returned.
            if (propCollectionToken.Length < 2)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetLastItemAndCollection property format no 0 is incorrect - Exit");
                return lastItem;
            }

            string collection = propCollectionToken[0];
            // The index is the text between the front bracket and the end bracket.
            string[] numberToken = propCollectionToken[1].Split(DataLinkConstants.PropertyCollectionEndBracket.ToCharArray());
            int index = 0;

            try
            {
                index = Convert.ToInt32(numberToken[0]);
            }
            catch (FormatException exc)
            {
                Logger.Instance.Trace("SimpleDataLinkPropPageController::GetLastItemAndCollection index no 0 is not numeric - Exit", exc);
                return lastItem;
            }

            // The root is indexed as an IList, so it must implement IList.
            lastItem = (lastCollection as IList)[index];
            object collectionParentInstance = lastItem;

            // Each further token names a property on the previous item and gives an index into
            // that property's list; a two-token path returns the addressed item of the
            // second-level list inside the item picked from the root.
            for (int i = 1; i < tokens.Length; i++)
            {
                propCollectionToken = tokens[i].Split(DataLinkConstants.PropertyCollectionFrontBracket.ToCharArray());

                if (propCollectionToken.Length < 2)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetLastItemAndCollection property format no " + i.ToString() + " is incorrect - Exit");
                    lastCollection = null;
                    return null;
                }

                collection = propCollectionToken[0];
                lastItemproperties = TypeDescriptor.GetProperties(collectionParentInstance);
                propertyDescriptor = lastItemproperties[collection];
                // lastCollection ends as the list holding the returned item, which
                // RemoveCollectionData removes from.
                lastCollection = propertyDescriptor.GetValue(collectionParentInstance);
                numberToken = propCollectionToken[1].Split(DataLinkConstants.PropertyCollectionEndBracket.ToCharArray());

                try
                {
                    index = Convert.ToInt32(numberToken[0]);
                }
                catch (FormatException exc)
                {
                    Logger.Instance.Trace("SimpleDataLinkPropPageController::GetLastItemAndCollection index no " + i.ToString() + " is not numeric - Exit", exc);
                    lastCollection = null;
                    return null;
                }

                lastItem = (lastCollection as System.Collections.IList)[index];
                collectionParentInstance = lastItem;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::GetLastItemAndCollection - Exit");
            return lastItem;
        }

        /// <summary>
        /// Validates the data link returns true if successful.
        /// </summary>
        /// <param name="component">DataLinkComponent to be used.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="newValue">New Value of the Data Link.</param>
        /// <returns>bool.</returns>
        public bool ValidateDataLink(DataLinkComponent component, string propertyName, object newValue)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ValidateDataLink - Entry");

            bool isValid = false;
            // A null value or one whose text is empty builds no link, and the result is false
            // without asking the component.
            SimpleDataLink simpleLink = this.CreateSimpleDataLink(propertyName, newValue);

            if (simpleLink != null)
            {
                // The decision rests with the component; this method only wraps the value into a
                // link.
                isValid = component.ValidateDataLink(simpleLink);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ValidateDataLink - Exit");
            return isValid;
        }

        /// <summary>
        /// Creates a simple Data link from the property name and value.
        /// </summary>
        /// <param name="propertyName">DataLink Property Name.</param>
        /// <param name="value">DataLink Value.</param>
        /// <returns>Data Link.</returns>
        private SimpleDataLink CreateSimpleDataLink(string propertyName, Object value)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::CreateSimpleDataLink - Entry");

            SimpleDataLink simpleLink = null;

            // Same rule as the display-data overload: null or empty text gives no link.
            if (value != null && value.ToString() != string.Empty)
            {
                simpleLink = new SimpleDataLink();
                simpleLink.PropertyName = propertyName;
                simpleLink.Value = value;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::CreateSimpleDataLink - Exit");
            return simpleLink;
        }

        #endregion methods
    }
}
