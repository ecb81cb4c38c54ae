using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Antlr.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{

    /// <summary>
    /// This class is a helper to provide common function used by Properties Page
    /// </summary>
	public class PropertyPageCommon
	{
        #region Property Page Difinition
        #region Type Definition

        /// <summary>
        /// This class use to store collection item information
        /// </summary>
        public struct CollectionItemInformation
        {
            /// <summary>
            /// The collection holding the entry, the entry itself and its runtime type; these are
            /// plain public fields of a value type, so each copy of the struct carries its own
            /// three references and assigning one copy does not change another.
            /// </summary>
            public object Collection;
            public object Item;
            public Type ItemType;
        }

        #endregion
        #endregion

        #region Fields
        /// <summary>
        /// Placeholder that ReplaceGN writes in place of every generic name found in a value, so
        /// the expression parser always sees the same dotted identifier instead of arbitrary names;
        /// ReplaceGN also collapses two copies joined by a dot back into one.
        /// </summary>
        private static readonly string sampleDataItem = "A.A";
        #endregion

        #region Methods

        /// <summary>
        /// Get DataLink data for each component or element
        /// </summary>
        /// <param name="page">Page to populate the list</param>
        /// <param name="components">Item list object</param>
        public static void PopulateDataLinkComponentList(Panel page, ObservableCollection<DataLinkComponent> components)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateDataLinkComponentList - Entry");

            // The caller's collection is cleared and refilled in place rather than replaced, so
            // views bound to that same instance stay attached and see the new contents.
            components.Clear();

            // Only direct children of the panel are examined, so DataLink components nested inside
            // other containers are not collected; the graphic list below walks deeper through the
            // component iterator instead.
            foreach (UIElement child in page.Children)
            {
                if (child is DataLinkComponent)
                {
                    components.Add(child as DataLinkComponent);
                }
            }

            // The default view is shared by every binding to this collection, so the Name sort set
            // here is what bound list controls show, while the collection itself keeps insertion
            // order.
            ICollectionView componentView = CollectionViewSource.GetDefaultView(components);

            if (componentView != null)
            {
                SortDescription sort = new SortDescription("Name", ListSortDirection.Ascending);

                // Clearing before adding keeps repeated calls from stacking duplicate sort
                // descriptions on the shared view.
                componentView.SortDescriptions.Clear();
                componentView.SortDescriptions.Add(sort);
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateDataLinkComponentList - Exit");
        }

        /// <summary>
        /// Populates available Graphic component in list
        /// </summary>
        /// <param name="page">Page to add component into DataLink List</param>
        /// <param name="components">Component List</param>
        /// <param name="dataLinkComponent">Current DataLink Component</param>
        public static void PopulateGraphicComponentList(Panel page, ObservableCollection<UIElement> components,
                                                        DataLinkComponent dataLinkComponent, bool isAdvanceDataLink)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateGraphicComponentList - Entry");

            components.Clear();

            // Walks every element the iterator yields for the page through AllChildren, not just
            // direct children, and decides for each one whether it belongs in the list.
            foreach (UIElement child in ComponentIteratorFactory.CreateIterator<IComponentIterator>(page).AllChildren)
            {
                // add works as an exclusion flag: when it ends up true the element is left out of
                // the list.
                bool add = false;
                string name = "";
                // type starts as the element's own type and is replaced by a hosted WinForms
                // control's type below, so the suppression attribute is read from the hosted
                // control's class whenever a control is present.
                Type type = child.GetType();
                PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(child);
                // desc stays null when the element exposes no property named by
                // COMPONENT_NAME_PROPERTY; such an element never gets a name and is therefore
                // never added.
                PropertyDescriptor desc = coll.Find(DataLinkConstants.COMPONENT_NAME_PROPERTY, false);
                SupressDataLinkPropertyPage suppressed = SupressDataLinkPropertyPage.None;

                if (child is WindowsFormsHostEx)
                {
                    WindowsFormsHostEx host = child as WindowsFormsHostEx;

                    if (host.Control != null)
                    {
                        type = host.Control.GetType();
                    }
                }

                // Only attributes declared directly on the type are read, because inherit is
                // false, and the first SuppressDataLinkPropertyPageAttribute found decides the
                // suppressed flags.
                foreach (Attribute a in type.GetCustomAttributes(false))
                {
                    if (a is SuppressDataLinkPropertyPageAttribute)
                    {
                        suppressed = (a as SuppressDataLinkPropertyPageAttribute).SuppressedPage;
                        break;
                    }
                }

                // Groups are always excluded; otherwise an element is excluded when its suppressed
                // flags contain the tab being filled, CommandTab for the advanced page and
                // GeneralTab for the general one. For example, flags of GeneralTab alone exclude
                // the element from the general list but keep it on the advanced one.
                if (DesignerHelper.IsGroup(child))
                {
                    add = true;
                }
                else if ((isAdvanceDataLink) && ((suppressed & SupressDataLinkPropertyPage.CommandTab)
                         == SupressDataLinkPropertyPage.CommandTab))
                {
                    add = true;
                }
                else if ((!isAdvanceDataLink) && ((suppressed & SupressDataLinkPropertyPage.GeneralTab)
                         == SupressDataLinkPropertyPage.GeneralTab))
                {
                    add = true;
                }

                if (!add)
                {
                    if (desc != null)
                    {
                        // A null name value leaves name empty, which keeps the element out of the
                        // list; otherwise the value's ToString becomes the display name.
                        if (desc.GetValue(child) != null)
                        {
                            name = desc.GetValue(child).ToString();
                        }
                    }

                    // An element is listed only when it is a FrameworkElement, has a non-empty
                    // name and dataLinkComponent already holds data for it, so dataLinkComponent
                    // must be non-null whenever a named element reaches this test.
                    if ((child is FrameworkElement) && (!string.IsNullOrEmpty(name))
                        && dataLinkComponent.GetData(child as FrameworkElement) != null)
                    {
                        // Each entry wraps the element together with its name, which is the Name
                        // the view below sorts on.
                        components.Add(new ComponentListContainer(child as FrameworkElement, name));
                    }
                }
            }

            // Same ascending Name sort as the DataLink list, applied here to the
            // ComponentListContainer wrappers just added.
            ICollectionView componentView = CollectionViewSource.GetDefaultView(components);

            if (componentView != null)
            {
                SortDescription sort = new SortDescription("Name", ListSortDirection.Ascending);

                componentView.SortDescriptions.Clear();
                componentView.SortDescriptions.Add(sort);
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateGraphicComponentList - Exit");
        }

        /// <summary>
        /// Gets the DataLink component with the given name from the list
        /// </summary>
        /// <param name="name">Name of the DataLink component</param>
        /// <param name="componentList">DataLink component list</param>
        /// <returns>The matching DataLink component, or null if not found</returns>
        public static DataLinkComponent GetDataLink(string name, ObservableCollection<DataLinkComponent> componentList)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLink - Entry");
            // Linear search using exact, case-sensitive string equality; the first match wins when
            // names repeat, and null is returned when nothing matches or the list is empty.
            DataLinkComponent retVal = null;

            foreach (DataLinkComponent component in componentList)
            {
                if (component.Name == name)
                {
                    retVal = component;
                    break;
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLink - Exit");
            return retVal;
        }

        /// <summary>
        /// Populates Data link value from list
        /// </summary>
        /// <param name="dataLinks">DataLink list</param>
        /// <param name="data">List for display</param>
        /// <param name="isAdvanceDataLink">Indicate is a advanced data link</param>
        public static void GetDataLinkValue(List<DataModel.DataLink> dataLinks, DataLinkDisplayData data
                                            , bool isAdvanceDataLink)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLinkValue - Entry");
            try
            {
                // A row carrying a DefaultAdvanceDataLinkAttribute stands for a point property
                // split into X and Y rows; such a row is never matched by its own PropertyName,
                // and only its XAxisData and YAxisData receive values.
                bool useAdvanceDataLink = false;

                if (data.DefaultADLAttrib != null)
                {
                    useAdvanceDataLink = true;
                }

                // Every stored link is scanned with no early exit, so when several links share the
                // row's name the one processed last decides the values shown.
                foreach (DataModel.DataLink currentDataLink in dataLinks)
                {
                    // For x and y axis property
                    if ((!useAdvanceDataLink) && (currentDataLink.PropertyName == data.PropertyName))
                    {

                        // On the advanced page only AdvanceDataLink entries fill the row, copying
                        // value, limits, offset and transform range; a SimpleDataLink or group
                        // with the same name is ignored there and leaves the row empty.
                        if (isAdvanceDataLink)
                        {
                            AdvanceDataLink currentAdvanceDataLink = currentDataLink as AdvanceDataLink;

                            if (currentAdvanceDataLink != null)
                            {
                                data.Value = currentDataLink.Value;
                                data.HighLimit = currentAdvanceDataLink.HighLimit;
                                data.LowLimit = currentAdvanceDataLink.LowLimit;
                                data.OffSet = currentAdvanceDataLink.OffSet;
                                data.TransformFrom = currentAdvanceDataLink.TransformFrom;
                                data.TransformTo = currentAdvanceDataLink.TransformTo;
                                data.OldValue = currentDataLink.Value;
                            }
                        }
                        else if (currentDataLink is SimpleDataLink)
                        {
                            // On the general page a simple link fills only Value and OldValue;
                            // limits and transforms stay null.
                            data.Value = currentDataLink.Value;
                            data.OldValue = currentDataLink.Value;
                        }

                        else if (currentDataLink is DataLinkGroup)
                        {
                            // A group link fills the row's own value first and then pushes its
                            // child links into the row's nested items through
                            // GetCollectionDataLink.
                            data.Value = currentDataLink.Value;
                            data.OldValue = currentDataLink.Value;
                            GetCollectionDataLink(data, currentDataLink as DataLinkGroup);
                        }

                        continue;
                    }

                    // For x and y direction of Advanced DataLink
                    // Need to set corresponding x and y axis value
                    if (useAdvanceDataLink && isAdvanceDataLink)
                    {
                        AdvanceDataLink currentAdvanceDataLink = currentDataLink as AdvanceDataLink;

                        if (currentAdvanceDataLink != null)
                        {
                            if (currentAdvanceDataLink.PropertyName == data.XAxisData.PropertyName)
                            {
                                data.XAxisData.Value = currentAdvanceDataLink.Value;
                                data.XAxisData.HighLimit = currentAdvanceDataLink.HighLimit;
                                data.XAxisData.LowLimit = currentAdvanceDataLink.LowLimit;
                                data.XAxisData.OffSet = currentAdvanceDataLink.OffSet;
                                data.XAxisData.TransformFrom = currentAdvanceDataLink.TransformFrom;
                                data.XAxisData.TransformTo = currentAdvanceDataLink.TransformTo;
                                data.XAxisData.OldValue = currentDataLink.Value;
                            }
                            else if (currentAdvanceDataLink.PropertyName == data.YAxisData.PropertyName)
                            {
                                data.YAxisData.Value = currentAdvanceDataLink.Value;
                                data.YAxisData.HighLimit = currentAdvanceDataLink.HighLimit;
                                data.YAxisData.LowLimit = currentAdvanceDataLink.LowLimit;
                                data.YAxisData.OffSet = currentAdvanceDataLink.OffSet;
                                data.YAxisData.TransformFrom = currentAdvanceDataLink.TransformFrom;
                                data.YAxisData.TransformTo = currentAdvanceDataLink.TransformTo;
                                data.YAxisData.OldValue = currentDataLink.Value;
                            }
                        }
                    }
                }
            }
            catch(NullReferenceException e)
            {
                // A NullReferenceException, for instance from a null dataLinks list, is logged at
                // info level and swallowed, so rows filled before the failure keep their values
                // and the caller gets no error.
                Logger.Instance.Info("PropertyPageCommon::GetDataLinkValue - " + e.Message, e);
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLinkValue - Exit");
        }

        /// <summary>
        /// Populates Collection Data Link value from list to UI
        /// </summary>
        /// <param name="data">DataLink Display Data which is to be populated to UI</param>
        /// <param name="dataLink">DataLinkGroup</param>
        private static void GetCollectionDataLink(DataLinkDisplayData data,  DataLinkGroup dataLink)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetCollectionDataLink - Entry");
            // Value is set in GetDataLinkValue for DataLinkGroup itself
            CollectionItemDisplayData collectionDisplayData = null;

            // First pass over nested items: every item whose PropertyName equals a child link's
            // name takes that link's value, and a child that is itself a group recurses with the
            // item as the new row.
            if (data.CollectionDisplayData != null)
            {
                // traversing all DataLinkDisplayData in the list
                foreach (CollectionItemDisplayData subProperty in data.CollectionDisplayData)
                {
                    // Every item is compared with every child link, so the work grows as items
                    // times links, and duplicate child names end with the last one's value.
                    foreach (DataModel.DataLink currentSubDataLink in dataLink.DataLinks)
                    {
                        if (subProperty.PropertyName == currentSubDataLink.PropertyName)
                        {
                            subProperty.Value = currentSubDataLink.Value;
                            subProperty.OldValue = currentSubDataLink.Value;

                            // to get the values within the sub collection
                            if (currentSubDataLink is Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkGroup)
                            {
                                GetCollectionDataLink(subProperty, currentSubDataLink as Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkGroup);
                            }
                        }
                    }
                }
            }

            // Second pass applies only when the row is itself a collection item: its leaf
            // BindingData rows are matched by bare descriptor name, not by a composite path,
            // against this group's child links.
            collectionDisplayData = data as CollectionItemDisplayData;

            if( collectionDisplayData != null)
            {
                if (collectionDisplayData.BindingData != null)
                {
                    foreach (DataLinkDisplayData subProperty in collectionDisplayData.BindingData)
                    {
                       foreach (DataModel.DataLink currentSubDataLink in dataLink.DataLinks)
                       {
                            if (subProperty.PropDesc.Name == currentSubDataLink.PropertyName)
                            {
                                subProperty.Value = currentSubDataLink.Value;
                                subProperty.OldValue = currentSubDataLink.Value;
                            }
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetCollectionDataLink - Exit");
        }

        /// <summary>
        /// Get property value and populate to UI
        /// </summary>
        /// <param name="component">Current Data Link Component</param>
        /// <param name="element">Graphic Element</param>
        /// <returns>DataLink object</returns>
        public static ObservableCollection<DataLinkDisplayData> GetDisplayData(
                                        DataLinkComponent component, FrameworkElement element, bool isAdvanceDataLink)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDisplayData - Entry");
            ObservableCollection<DataLinkDisplayData> displayData = null;

            try
            {

                // A null component throws NullReferenceException on this call, which the catch
                // below turns into a null result.
                DataLinkModifier data = component.GetData(element);


                // With no stored data for the element the method returns null rather than an empty
                // list, so callers must handle null.
                if (data != null)
                {
                    // The count is recorded before any values are copied because
                    // GetDataLinkValueCollection may remove stale entries from data.DataLinks; a
                    // different count afterwards is the signal that something was pruned.
                    int dataLinkCount = data.DataLinks.Count;

                    // Rows come from the element's properties first and are filled afterwards, so
                    // a row with no matching stored link keeps null values.
                    displayData = GetProperties(element, isAdvanceDataLink);
                    // Gathers, across all collection rows, every nested leaf row keyed by its full
                    // path, so stored links can be matched in a single pass below.
                    Dictionary<string, DataLinkDisplayData> dataLinkCollectionTable = new Dictionary<string, DataLinkDisplayData>();

                    foreach (DataLinkDisplayData item in displayData)
                    {
                        if (!item.IsCollection)
                        {
                            GetDataLinkValue(data.DataLinks, item, isAdvanceDataLink);
                        }

                        else
                        {
                            // Paths must be unique across all collection rows, because the table
                            // is filled with Dictionary.Add, which throws ArgumentException on a
                            // repeated key, and that exception is not the kind caught below.
                            PopulateDataLinkCollectionTable(item, dataLinkCollectionTable);
                        }
                    }

                    // Called once after every collection row is registered, not per row, because
                    // it also deletes stored collection links that are absent from the complete
                    // table.
                    GetDataLinkValueCollection(data.DataLinks, dataLinkCollectionTable);

                    // removes datalinks that is not part of component anymore
                    // example: Removal of OffScaleProperty in this page

                    if (!isAdvanceDataLink && data.DataLinks.Count != dataLinkCount)
                    {
                        // this setdata will persist the removed datalink in designer
                        component.SetData(element, data);    
                    }
                }
            }

            catch (NullReferenceException ex)
            {
                // A null reference anywhere in building or filling is logged and swallowed; the
                // result is then whatever GetProperties returned, possibly partly filled, or null
                // if the failure came before it.
                Logger.Instance.Info("PropertyPageCommon::GetDisplayData - " + ex.Message, ex);
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDisplayData - Exit");
            return displayData;
        }

        /// <summary>
        /// Gets the Sub Element's DataLink value
        /// </summary>
        /// <param name="dataLinkList">The DataLink Collection</param>
        /// <param name="dataLinkCollectionTable">The Sub Element collection</param>
        private static void GetDataLinkValueCollection(DataLinkList dataLinkList, Dictionary<string, DataLinkDisplayData> dataLinkCollectionTable)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLinkValueCollection - Entry");
            

            // i follows each link's position in dataLinkList and is advanced for every link,
            // including non-simple ones, so the recorded indexes are the positions RemoveAt
            // expects.
            int i = 0;
            List<int> collectionItemIndexes = new List<int>();

            foreach (DataModel.DataLink currentDataLink in dataLinkList)
            {
                // Only SimpleDataLink entries are considered; a name counts as a collection path
                // when it contains the separator and both brackets anywhere, with no check on
                // their order.
                if (currentDataLink is SimpleDataLink)
                {
                    string propertyName = currentDataLink.PropertyName;

                    int propSeparatorIndex = propertyName.IndexOf(DataLinkConstants.PropertySeparator);
                    int frontBracketAt = propertyName.IndexOf(DataLinkConstants.PropertyCollectionFrontBracket);
                    int endBracketAt = propertyName.IndexOf(DataLinkConstants.PropertyCollectionEndBracket);

                    if (propSeparatorIndex >= 0 && frontBracketAt >= 0 && endBracketAt >= 0)
                    {
                        // Lookup is an exact, case-sensitive match against the paths built by
                        // PopulateDataLinkCollectionTable; a path with no row is recorded for
                        // removal.
                        if (dataLinkCollectionTable.ContainsKey(propertyName))
                        {
                            dataLinkCollectionTable[currentDataLink.PropertyName].Value = currentDataLink.Value;
                            dataLinkCollectionTable[currentDataLink.PropertyName].OldValue = currentDataLink.Value;
                        }
                        
                        else
                        {
                            // unused collection items are added to the list for deletion
                            collectionItemIndexes.Add(i);                            
                        }
                    }
                }

                i++;
            }

            // Example: stale links at positions 1 and 4 in a list of six are removed as 4 and then
            // 1; removing 1 first would shift the link at 4 down to 3 and delete the wrong entry.
            if (collectionItemIndexes.Count > 0)
            {
                // sort before reverse loop is important
                collectionItemIndexes.Sort();

                // loops from last index down to zero to do removal so that we do not need to update indexes
                for (int j = collectionItemIndexes.Count - 1; j >= 0; j--)
                {
                    dataLinkList.RemoveAt(collectionItemIndexes[j]);       
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLinkValueCollection - Exit");
        }

        /// <summary>
        /// Populates a Hash table using PropertyName as key
        /// </summary>
        /// <param name="data">A DataLinkDisplayData</param>
        /// <param name="dataLinkCollectionTable">Hash Table</param>
        private static void PopulateDataLinkCollectionTable(DataLinkDisplayData data, Dictionary<string, DataLinkDisplayData> dataLinkCollectionTable)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateDataLinkCollectionHashTable - Entry");

            // Nested items are visited first, recursively, so the table covers leaf rows at every
            // depth of the tree GetProperties built.
            if (data.CollectionDisplayData != null)
            {
                foreach (CollectionItemDisplayData child in data.CollectionDisplayData)
                {
                    PopulateDataLinkCollectionTable(child, dataLinkCollectionTable);
                }
            }

            // A row contributes its own leaves only when it is a collection item; a top-level
            // DataLinkDisplayData adds nothing directly.
            CollectionItemDisplayData collectionDisplayData = data as CollectionItemDisplayData;

            if (collectionDisplayData != null)
            {                
                if (collectionDisplayData.BindingData != null)
                {
                    foreach (DataLinkDisplayData subProperty in collectionDisplayData.BindingData)
                    {                               
                        // The key joins the item's path, the separator and the bare property name,
                        // the same form EnumProperties uses when it extends a path, so stored link
                        // names built that way match here.
                        string finalName = collectionDisplayData.PropertyName + DataLinkConstants.PropertySeparator + subProperty.PropDesc.Name;
                        dataLinkCollectionTable.Add(finalName, subProperty);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::PopulateDataLinkCollectionHashTable - Exit");
        }

        /// <summary>
        /// Gets properties which annotated with DataLink attribute
        /// </summary>
        /// <param name="element">Component to get attribute from</param>
        /// <returns>List of Properties</returns>
        public static ObservableCollection<DataLinkDisplayData> GetProperties(FrameworkElement element, bool isAdvanceDataLink)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetProperties - Entry");
            ObservableCollection<DataLinkDisplayData> result = new ObservableCollection<DataLinkDisplayData>();

            bool isWinform = false;

            // instance is the object whose properties become rows: the element itself, or for a
            // WinForms host the hosted control.
            object instance = element;

            if (element is WindowsFormsHostEx)
            {
                instance = (element as WindowsFormsHostEx).Control;
                isWinform = true;
            }

            // On the advanced page a WinForms host first gets position rows for Canvas.Left and
            // Canvas.Top, looked up by descriptor name on the host element rather than on the
            // hosted control.
            if (isAdvanceDataLink)
            {
                // Created a advance X and Y data link by default
                if (isWinform)
                {
                    PropertyDescriptorCollection mainCollection = TypeDescriptor.GetProperties(element);
                    PropertyDescriptor prop = mainCollection.Find("Canvas.Left", false);

                    if (prop != null)
                    {
                        // Insert a DataLinkDisplayData to Collection
                        AddToDisplayData(result, prop);
                    }

                    prop = mainCollection.Find("Canvas.Top", false);

                    if (prop != null)
                    {
                        AddToDisplayData(result, prop);
                    }
                }
            }

            // Every descriptor of instance is examined; a property becomes a row if any one of the
            // attribute or type conditions below holds.
            PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(instance);

            foreach (PropertyDescriptor desc in coll)
            {
                BindingTargetAttribute attrib = null;
                BindingValueConverterAttribute valueConverterAttrib = null;
                BindingCollectionTargetAttribute bindingCollectionTargetAttrib = null;
                DefaultAdvanceDataLinkAttribute defaultADLAttrib = null;
                bool dataType = false;
                bool colorBrush = false;

                // Which attributes count depends on the page: the general page reads BindingTarget
                // and, for non-WinForms elements, BindingCollectionTarget; the advanced page reads
                // BindingValueConverter and DefaultAdvanceDataLink, the latter only on Point
                // properties.
                foreach (Attribute a in desc.Attributes)
                {
                    if ((!isAdvanceDataLink) && (a is BindingTargetAttribute))
                    {
                        attrib = a as BindingTargetAttribute;
                        // Stores the descriptor's display name on the attribute object found here,
                        // so later readers of BindingTargetAttrib see that name.
                        attrib.DisplayName = desc.DisplayName;
                    }

                    if ((!isAdvanceDataLink) && (a is BindingCollectionTargetAttribute) && (!isWinform))
                    {
                        bindingCollectionTargetAttrib = a as BindingCollectionTargetAttribute;
                    }

                    if ((isAdvanceDataLink) && (a is BindingValueConverterAttribute))
                    {
                        valueConverterAttrib = a as BindingValueConverterAttribute;
                    }

                    if ((isAdvanceDataLink) && (a is DefaultAdvanceDataLinkAttribute)
                        && ((desc.PropertyType) == typeof(global::System.Windows.Point)))
                    {
                        defaultADLAttrib = a as DefaultAdvanceDataLinkAttribute;
                    }
                }

                // Writable numeric properties qualify on both pages and writable strings only on
                // the general page; writable Color or Brush properties qualify on either, and
                // read-only properties qualify only through an attribute.
                if (!desc.IsReadOnly)
                {
                    if (isAdvanceDataLink)
                    {
                        if (desc.PropertyType == typeof(double) || desc.PropertyType == typeof(int) ||
                              desc.PropertyType == typeof(long))
                        {
                            dataType = true;
                        }
                    }

                    else
                    {
                        if (desc.PropertyType == typeof(double) || desc.PropertyType == typeof(int) ||
                              desc.PropertyType == typeof(long) || desc.PropertyType == typeof(string))
                        {
                            dataType = true;
                        }
                    }

                    // Exact type comparison, so a property declared as a Brush subclass such as
                    // SolidColorBrush does not count here.
                    if (desc.PropertyType == typeof(Color) || desc.PropertyType == typeof(Brush))
                    {
                        colorBrush = true;
                    }
                }

                if (dataType || attrib!= null || colorBrush || valueConverterAttrib!= null 
                    || bindingCollectionTargetAttrib != null || defaultADLAttrib != null)
                {
                    // Example: on the general page a writable double Width with no attributes
                    // yields a row with only PropDesc and PropertyName set, null values and
                    // IsCollection false.
                    DataLinkDisplayData dataLinkDisplayData = new DataLinkDisplayData()
                    {
                        BindingTargetAttrib = attrib,
                        ConverterAttrib = valueConverterAttrib,
                        BindingCollectionTargetAttrib = bindingCollectionTargetAttrib,
                        DefaultADLAttrib = defaultADLAttrib
                    };

                    // A DefaultAdvanceDataLink point property gets two child rows named after the
                    // property plus the X and Y axis suffixes; GetDataLinkValue fills those rather
                    // than the parent row.
                    if (defaultADLAttrib != null)
                    {
                        dataLinkDisplayData.XAxisData = new DataLinkDisplayData()
                        {
                            PropDesc = desc,
                            HighLimit = null,
                            LowLimit = null,
                            OffSet = null,
                            TransformFrom = null,
                            TransformTo = null,
                            Value = null,
                            IsCollection = false,
                            OldValue = null,
                            PropertyName = desc.Name + DataLinkConstants.ADL_XAXIS,
                            DefaultADLAttrib = defaultADLAttrib
                        };

                        dataLinkDisplayData.YAxisData = new DataLinkDisplayData()
                        {
                            PropDesc = desc,
                            HighLimit = null,
                            LowLimit = null,
                            OffSet = null,
                            TransformFrom = null,
                            TransformTo = null,
                            Value = null,
                            IsCollection = false,
                            OldValue = null,
                            PropertyName = desc.Name + DataLinkConstants.ADL_YAXIS,
                            DefaultADLAttrib = defaultADLAttrib
                        };

                    }

                    dataLinkDisplayData.PropDesc = desc;
                    dataLinkDisplayData.HighLimit = null;
                    dataLinkDisplayData.LowLimit = null;
                    dataLinkDisplayData.OffSet = null;
                    dataLinkDisplayData.TransformFrom = null;
                    dataLinkDisplayData.TransformTo = null;
                    dataLinkDisplayData.Value = null;
                    // A row is a collection exactly when BindingCollectionTarget was found, which
                    // happens only on the general page for non-WinForms elements.
                    dataLinkDisplayData.IsCollection = (bindingCollectionTargetAttrib != null) ? true : false;
                    dataLinkDisplayData.OldValue = null;

                    // Rows of a hosted control carry the WinForms prefix, so a stored link must
                    // use the prefixed name to match; the Canvas rows added earlier keep their
                    // bare names.
                    if (isWinform)
                    {
                        dataLinkDisplayData.PropertyName = DataLinkConstants.WinformPropertyPrefix + desc.Name;
                    }

                    else
                    {
                        dataLinkDisplayData.PropertyName = desc.Name;
                    }

                    if (dataLinkDisplayData.IsCollection)
                    {
                        // Builds the item tree for the collection value, using the attribute's
                        // unique-ID property and deletable content type; the result is null when
                        // the collection is empty.
                        dataLinkDisplayData.CollectionDisplayData = GetBindingTargetCollectionData(
                                                                    desc, instance,
                                                                    desc.Name,
                                                                    bindingCollectionTargetAttrib.UID,
                                                                    bindingCollectionTargetAttrib.ContentType);
                    }

                    result.Add(dataLinkDisplayData);
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetProperties - Exit");

            return result;
        }

        /// <summary>
        /// Adds property to collection
        /// </summary>
        /// <param name="displayData">Collection to add to the property</param>
        /// <param name="descriptor">Property Descriptor to add</param>
        private static void AddToDisplayData(ObservableCollection<DataLinkDisplayData> displayData,
                                                     PropertyDescriptor descriptor)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::AddToDisplayData - Entry");
            // The row has no attributes and no DefaultADLAttrib, so GetDataLinkValue fills it by
            // matching its bare descriptor name.
            DataLinkDisplayData item = new DataLinkDisplayData()
            {
                BindingTargetAttrib = null,
                ConverterAttrib = null,
                BindingCollectionTargetAttrib = null,
                PropDesc = descriptor,
                HighLimit = null,
                LowLimit = null,
                OffSet = null,
                TransformFrom = null,
                TransformTo = null,
                Value = null,
                IsCollection = false,
                OldValue = null,
                PropertyName = descriptor.Name
            };

            displayData.Add(item);
            Logger.WriteDebugBuildOnly("PropertyPageCommon::AddToDisplayData - Exit");
        }


        /// <summary>
        /// Changes the datalink component for current modifier to new datalink component
        /// </summary>
        /// <param name="from">Component currently using</param>
        /// <param name="to">Component to change to</param>
        /// <param name="element">Graphic element to refer to</param>
        public static void ChangeDataLinkComponent(DataLinkComponent from,
                        DataLinkComponent to, FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::ChangeDataLinkComponent - Entry");
            // Without a target component or an element nothing changes; from may be null.
            if (to == null || element == null)
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::ChangeDataLinkComponent - to or element is null");
                return;
            }

            DataLinkModifier data = null;

            // When moving, the modifier is read from the old component before RemoveData, then
            // renamed to the target's name so it matches its new owner.
            if (from != null)
            {
                data = from.GetData(element);

                from.RemoveData(element);

                data.Name = to.Name;
            }
            else
            {
                // With no source the target's own data for the element is simply stored on it
                // again.
                data = to.GetData(element);
            }

            to.SetData(element, data);

            // Elements implementing IRequireDataLinkAPI also get a direct reference to the new
            // component so they follow the change.
            if (element is IRequireDataLinkAPI)
            {
                (element as IRequireDataLinkAPI).DataLinkComponent =
                    to;
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::ChangeDataLinkComponent - Exit");
        }

        /// <summary>
        /// Gets the CollectionData and store into ObservableCollection
        /// </summary>
        /// <param name="descriptor">The property descriptor</param>
        /// <param name="item">Item Value</param>
        /// <param name="propertyName">Property Name to store the Collection to</param>
        /// <returns>The Collection Data.</returns>
        private static ObservableCollection<CollectionItemDisplayData> GetBindingTargetCollectionData(PropertyDescriptor descriptor,
                                                                object item, string propertyName, string uniqueID, Type deletableContentType)
        {

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetBindingTargetCollectionData - Entry");
            ObservableCollection<CollectionItemDisplayData> result = null;
            // The property value must be a non-null ICollection, since the enumerator is requested
            // without a check.
            ICollection collection = descriptor.GetValue(item) as ICollection;
            IEnumerator enumerator = collection.GetEnumerator();

            object tmpItem = null;
            int index = 0;

            while (enumerator.MoveNext())
            {
                CollectionItemDisplayData subDisplayData = new CollectionItemDisplayData();

                // result is created on the first item, so an empty collection returns null rather
                // than an empty list.
                if (result == null)
                {
                    result = new ObservableCollection<CollectionItemDisplayData>();
                }

                tmpItem = enumerator.Current;
                string indexID = null;

                // When a unique-ID property is named, every item must expose a property of that
                // name; its value replaces the position in the item's path, and items whose ID is
                // null or empty fall back to the index.
                if (!string.IsNullOrEmpty(uniqueID))
                {
                    PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(tmpItem);
                    PropertyDescriptor descriptorID = coll[uniqueID];
                    object valueUniqueID = descriptorID.GetValue(tmpItem);


                    if (valueUniqueID != null)
                    {
                        indexID = valueUniqueID.ToString();
                    }
                }

                subDisplayData.ItemType = tmpItem.GetType();
                subDisplayData.ItemName = tmpItem.GetType().Name;

                if (string.IsNullOrEmpty(indexID))
                {
                    // Example: for property Items at index 2 the path is Items followed by
                    // PropertyNameFormat filled with 2; with unique ID Id and value 7 the
                    // placeholder gets Id, the assignment operator and 7 instead.
                    subDisplayData.PropertyName = string.Format(propertyName + DataLinkConstants.PropertyNameFormat, index);
                }

                else
                {
                    string id = uniqueID + DataLinkConstants.PropertyNameAssignmentOperator + indexID;
                    subDisplayData.PropertyName = string.Format(propertyName + DataLinkConstants.PropertyNameFormat, id);
                }

                // Exact type match only, so subclasses of deletableContentType are not marked
                // deletable.
                if (tmpItem.GetType() == deletableContentType)
                {
                    subDisplayData.IsDeletable = true;
                }

                // Added to the Collection List
                result.Add(subDisplayData);
                // The item is already in the result when EnumProperties fills its children, and
                // index counts every item so index-based paths follow enumeration order even when
                // other items used IDs.
                EnumProperties(tmpItem, ref subDisplayData);
                index++;
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetBindingTargetCollectionData - Exit");
            return result;
        }

        /// <summary>
        /// Enumurates Properties that has Binding support
        /// </summary>
        /// <param name="item">The item whose properties are enumerated</param>
        /// <param name="subDisplayData">A CollectionItemDisplayData with no Property Values</param>
        /// <returns>A boolean value indicating if Collection Member has DataLink.</returns>
        internal static bool EnumProperties(object item, ref CollectionItemDisplayData subDisplayData)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::EnumProperties - Entry");
            bool result = false;

            // A null item returns false, which makes the caller treat the property as a leaf
            // binding row instead of a nested item.
            if (item == null)
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::EnumProperties - item is null");
                return false;
            }
            PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(item);

            foreach (PropertyDescriptor descriptor in coll)
            {

                // Each attribute is tested for both kinds, so one descriptor carrying both
                // attributes is handled by both branches.
                foreach (Attribute propertyAttribute in descriptor.Attributes)
                {

                    BindingTargetAttribute attrib = propertyAttribute as BindingTargetAttribute;
                    BindingCollectionTargetAttribute contentTypeAttribute = propertyAttribute as BindingCollectionTargetAttribute;

                    // For a BindingTarget property, its current value is probed recursively: if
                    // the value has bindable members it becomes a nested item, otherwise the
                    // property becomes a leaf binding row.
                    if (attrib != null)
                    {
                        result = true;
                        attrib.DisplayName = descriptor.DisplayName;
                        // IsCollection is reset here and only set true by a
                        // BindingCollectionTarget, so the last matching attribute processed
                        // decides it.
                        subDisplayData.IsCollection = false;

                        object value = descriptor.GetValue(item);
                        CollectionItemDisplayData subCollectionDisplayData = new CollectionItemDisplayData();
                        subCollectionDisplayData.ItemType = item.GetType();
                        subCollectionDisplayData.ItemName = descriptor.Name;
                        // The nested path extends the parent's path with the separator and the
                        // property name, the form PopulateDataLinkCollectionTable and
                        // GetCollectionDataLink rely on.
                        subCollectionDisplayData.PropertyName = subDisplayData.PropertyName + DataLinkConstants.PropertySeparator + descriptor.Name;

                        // Example: a string value has no properties carrying binding attributes,
                        // so this returns false and the property becomes a leaf row.
                        if (EnumProperties(value, ref subCollectionDisplayData))
                        {
                            if (subDisplayData.CollectionDisplayData == null)
                            {
                                subDisplayData.CollectionDisplayData = new ObservableCollection<CollectionItemDisplayData>();
                            }

                            subDisplayData.CollectionDisplayData.Add(subCollectionDisplayData);

                        }
                        else
                        {
                            // Subcollection with no DataLink
                            DataLinkDisplayData subDataLinkDisplayData = new DataLinkDisplayData();

                            if (subDisplayData.BindingData == null)
                            {
                                subDisplayData.BindingData = new ObservableCollection<DataLinkDisplayData>();
                            }

                            subDataLinkDisplayData.BindingTargetAttrib = attrib;
                            subDataLinkDisplayData.PropDesc = descriptor;
                            subDataLinkDisplayData.ConverterAttrib = null;
                            subDataLinkDisplayData.HighLimit = null;
                            subDataLinkDisplayData.LowLimit = null;
                            subDataLinkDisplayData.OffSet = null;
                            subDataLinkDisplayData.TransformFrom = null;
                            subDataLinkDisplayData.TransformTo = null;
                            subDataLinkDisplayData.Value = null;
                            subDataLinkDisplayData.OldValue = null;
                            subDisplayData.BindingData.Add(subDataLinkDisplayData);
                        }
                    }

                    // A collection-target property turns this item into a container: its content
                    // type, descriptor and child items are recorded, and child paths extend this
                    // item's path with the property name.
                    if (contentTypeAttribute != null)
                    {
                        result = true;
                        subDisplayData.BindingCollectionTargetAttrib = contentTypeAttribute;
                        subDisplayData.ContentType = contentTypeAttribute.ContentType;
                        subDisplayData.ContentContainerDescriptor = descriptor;
                        subDisplayData.IsCollection = true;

                        string propertyName = subDisplayData.PropertyName + DataLinkConstants.PropertySeparator + descriptor.Name;
                        subDisplayData.CollectionDisplayData = GetBindingTargetCollectionData(descriptor, item, propertyName, contentTypeAttribute.UID, contentTypeAttribute.ContentType);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::EnumProperties - Exit");
            return result;
        }

        /// <summary>
        /// Checks if the Property value is a collection
        /// </summary>
        /// <param name="descriptor">the PropertyDescriptor</param>
        /// <param name="item">the ItemObject</param>
        /// <returns>A bool value indicating a collection or not.</returns>
        public static bool IsCollection(PropertyDescriptor descriptor, object item)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::IsCollection - Entry");
            // Null descriptor or item gives false instead of throwing; otherwise the result is
            // true exactly when the current value implements ICollection, so a null value gives
            // false.
            if (descriptor == null || item == null)
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::IsCollection - return false");
                return false;
            }

            object value = descriptor.GetValue(item);

            if (value is ICollection)
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::IsCollection - return true");
                return true;
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::IsCollection - return false - Exit");
            return false;
        }

        public static void RegisterGenericNames(object element)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::RegisterGenericNames - Entry");
            // The manager's shared component list is iterated only in the element and root
            // branches below.
            ArrayList dataLinkComponentList = PropertyPageManager.DataLinkComponentList;

            // Checked in order: a DataLink component registers its own names, a non-root framework
            // element is registered with every known component, and a root registers each
            // component that has a generic name; anything else does nothing.
            if (element is DataLinkComponent)
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::RegisterGenericNames - element is Data Link Component");
                (element as DataLinkComponent).RegisterGenericNames();
            }

            else if ((element is FrameworkElement) && !DesignerHelper.IsRoot(element))
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::RegisterGenericNames - element is FrameworkElement");
                // The typed foreach casts each ArrayList entry, so an entry that is not a
                // DataLinkComponent throws InvalidCastException.
                foreach (DataLinkComponent component in dataLinkComponentList)
                {
                    component.RegisterGenericNames(element as FrameworkElement);
                }
            }
            else if (DesignerHelper.IsRoot(element))
            {
                Logger.WriteDebugBuildOnly("PropertyPageCommon::RegisterGenericNames - element is Panel");
                foreach (DataLinkComponent component in dataLinkComponentList)
                {
                    // it could be a root element without TAG
                    if (component.GetGenericName() != null)
                    {
                        component.RegisterGenericNames();
                    }
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::RegisterGenericNames - Exit");
        }

        public static ComponentListContainer GetComponentListContainer(FrameworkElement element, ObservableCollection<UIElement> componentList)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLink - Entry");
            // Matches by reference equality of the wrapped element; entries that are not
            // ComponentListContainer are skipped, and null is returned when none match.
            ComponentListContainer retVal = null;

            foreach (UIElement uiElement in componentList)
            {
                ComponentListContainer listContainer = uiElement as ComponentListContainer;

                if (listContainer != null && listContainer.Element == element)
                {
                    retVal = listContainer;
                    break;
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::GetDataLink - Exit");
            return retVal;
        }

        /// <summary>
        /// Checks whether the DataLinkValue is an Expression
        /// In Condition Parser spec, an expression is anything that is not a single value,
        /// hence checking should plae based on this. There will be no changes to the signature.
        /// 
        /// A value is considered an Expression only if the parser returns a Non Literal Expression with a GN
        /// and the bool value returned from the API is to be set to true. Along with the GN, if a PropertyName
        /// or a Constant which is a part of the grammer is defined, then the PropertyName or Constant is ignored
        /// and hence there is a need to identify GNs to avoid false improper values.
        /// </summary>
        /// <param name="component"> Current DataLink component</param>
        /// <param name="value"> Value of the Data Link Component as String</param>
        /// <returns> true if the Value is an expression </returns>
        public static bool IsValueAnExpression(DataLinkComponent component, string value)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon::IsDataLinkValueAnExpression - Entry");
            bool retVal = false;

            // sample generic name used just like that of Advanced DataLink.
            string replacedGN = null;

            IGenericName gn = null;
            ICollection<string> generalGNList = null;
            List<string> valueList = null;
            // Generic names are extracted only when the component has a generic name; otherwise
            // generalGNList stays null and the value is parsed unchanged.
            if (component != null)
            {
                gn = component.GetGenericName();

                if (gn != null)
                {
                    valueList = new List<string>();
                    valueList.Add(value);
                    generalGNList = GNParser.ParseGN(valueList, true);
                }
            }

            valueList = new List<string>();
            valueList.Add(value);

            // Each found generic name is swapped for the sample identifier before parsing, so the
            // parse result depends on the expression's shape, not on which names it uses.
            replacedGN = ReplaceGN(value, generalGNList);

            // Lexer, token stream and parser run over the substituted text; the generated grammar
            // classes define which root node types count as literals.
            DataLinkExpressionLexer lexer = new DataLinkExpressionLexer(new ANTLRStringStream(replacedGN));
            CommonTokenStream tokens = new CommonTokenStream(lexer);
            DataLinkExpressionParser parser = new DataLinkExpressionParser(tokens);

            // If a RecognitionException escapes the parse, retVal stays false, so text the grammar
            // rejects is treated as not an expression.
            try
            {
                //The Parser checks for the grammer and not for the GN.
                //Only a non literal value that includes a GN must be true.
                Antlr.Runtime.Tree.CommonTree node = parser.expression().Tree;
                // The root node's type decides: a single tag or alarm-attribute node is a literal
                // and gives false, and any other root type gives true.
                int type = node.Type;

                //Literal Value Return.
                if (type == DataLinkExpressionParser.IPCSDLCTAG || type == DataLinkExpressionParser.ALMATTRIBUTE)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }

            catch (Antlr.Runtime.RecognitionException)
            {
                // to avoid compilation warnings
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon::IsDataLinkValueAnExpression - Exit");

            return retVal;
        }

        private static string ReplaceGN(string expression, ICollection<string> parsedGN)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon:ReplaceGN - Entry");
            // Added so that HMI has to display DataLink as Expression as opposed to literal value.
            StringBuilder resultStr = new StringBuilder(expression);
            List<string> neededNodes = new List<string>();

            // With a null or empty name list the expression is returned unchanged.
            if (parsedGN != null && parsedGN.Count > 0)
            {
                // Example: with names X.Y and X.Y.Z in X.Y.Z + 1, the longer X.Y.Z is replaced
                // first, so the text becomes A.A + 1 rather than A.A.Z + 1.
                string replacedValueString = sampleDataItem;

                neededNodes.AddRange(parsedGN);

                // Sorting so that the proper GN is always replaced,e.g: A.AA must be replaced preceding A.A
                //The actual GN must be preceding its subset for a correct replacement.
                neededNodes.Sort();
                neededNodes.Reverse();

                // The presence test uses the original expression, not the partly replaced builder,
                // and Replace swaps every occurrence of the name in the builder at once.
                foreach (string gNValue in neededNodes)
                {
                    //The GN must be present for a replace to occur
                    //Otherwise we end up with strings as A.A.PropertyName for single valued results.
                    if (expression.Contains(gNValue))
                        resultStr = resultStr.Replace(gNValue, replacedValueString);
                }

                // The Replace may return something like
                // A.AA.A.AA which if replaced will result A.A.A which is made sure not to occur.
                // that is why the modified value is again checked to see substrings A.A.A removed.
                resultStr = resultStr.Replace(replacedValueString + "." + replacedValueString, replacedValueString);
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon:ReplaceGN - Exit");
            return resultStr.ToString();

        }

        /// <summary>
        /// Get default Property appliable for color change for HMI
        /// </summary>
        /// <param name="component">current component</param>
        /// <returns>Default Color Change Prperty</returns>
        public static string GetDefaultColorChangeProperty(FrameworkElement component)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetDefaultColorChangeProperty - Entry");
            string result = string.Empty;
            // Shapes are decided by their geometry; other elements take the first Brush property
            // found among Fill, Stroke and Background, in that order, or an empty string when none
            // exists, so component must be non-null.
            Shape shape = component as Shape;

            if (shape != null)
            {
                result = GetShapeDefaultColorChangeAndBlinkingProperty(shape);
            }
            else
            {
                Type type = component.GetType();

                // GetProperty with a return type matches only properties declared exactly as
                // Brush; for example Control.Background qualifies, but a property typed
                // SolidColorBrush would not.
                PropertyInfo getProperty = type.GetProperty(DataLinkConstants.FillProperty, typeof(Brush));

                if (getProperty == null)
                {
                    getProperty = type.GetProperty(DataLinkConstants.StrokeProperty, typeof(Brush));
                }

                if (getProperty == null)
                {
                    getProperty = type.GetProperty(DataLinkConstants.BackgroundProperty, typeof(Brush));
                }

                if (getProperty != null)
                {
                    result = getProperty.Name;
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetDefaultColorChangeProperty - Exit");
            return result;
        }

        /// <summary>
        /// Get default Property appliable for blinking for HMI
        /// </summary>
        /// <param name="component">current component</param>
        /// <returns>Default Blinking Prperty</returns>
        public static string GetDefaultBlinkingProperty(FrameworkElement component)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetDefaultBlinkingProperty - Entry");
            string result = string.Empty;
            // Shapes get the same Fill or Stroke choice as color change; every other element
            // blinks through the visibility property constant.
            Shape shape = component as Shape;

            if (shape != null)
            {
                result = GetShapeDefaultColorChangeAndBlinkingProperty(shape);
            }
            else
            {
                result = DataLinkConstants.VISIBILITY_PROPERTY;
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetDefaultBlinkingProperty - Exit");
            return result;
        }

        /// <summary>
        /// Gets default Property appliable for color change and blinking for shapes used
        /// </summary>
        /// <param name="shape">Shape component</param>
        /// <returns>Default property for shape data link</returns>
        private static string GetShapeDefaultColorChangeAndBlinkingProperty(Shape shape)
        {
            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetShapeDefaultColorChangeAndBlinkingProperty - Entry");
            // Fill is the default; it switches to Stroke when the rendered geometry is a
            // PathGeometry with at least one figure whose IsClosed is false, and the flag named
            // closed is true exactly when such a figure was found.
            string result = DataLinkConstants.FillProperty;

            if (shape.RenderedGeometry is PathGeometry)
            {
                bool closed = false;
                PathGeometry geometry = shape.RenderedGeometry as PathGeometry;

                foreach (PathFigure figure in geometry.Figures)
                {
                    if (!figure.IsClosed)
                    {
                        closed = true;
                        break;
                    }
                }

                if (closed)
                {
                    result = DataLinkConstants.StrokeProperty;
                }
            }

            Logger.WriteDebugBuildOnly("PropertyPageCommon:GetShapeDefaultColorChangeAndBlinkingProperty - Exit");
            return result;
        }
        /// <summary>
        /// Checks the given string value presents a valid double.
        /// </summary>
        /// <param name="value">Returns Valid if the value is a valid double otherwise returns the error code</param>
        /// <returns>NumericErrorCode</returns>
		public static NumericErrorCode IsValidDouble(string value)
		{
			Logger.WriteDebugBuildOnly("PropertyPageCommon:IsValidDouble - Entry");
			NumericErrorCode result = NumericErrorCode.Valid;
			try
			{
				Convert.ToDouble(value);
			}
			catch (System.OverflowException)
			{
				result = NumericErrorCode.Overflow;
			}
			catch (System.FormatException)
			{
				result = NumericErrorCode.Format;
			}

			Logger.WriteDebugBuildOnly("PropertyPageCommon:IsValidDouble - Exit");
			return result;
		}

        /// <summary>
        /// Removes quotes that present at the start and end of the input string
        /// If the input string value is " xyz "abc ", updated result will be xyz "abc
        /// </summary>
        /// <param name="item">Input string value</param>
        public static void RemoveStartEndQuotes(ref string item)
		{
			Logger.WriteDebugBuildOnly("PropertyPageCommon:RemoveStartEndQuotes - Entry");
			// item must be non-null; outer whitespace is trimmed before the quote test, so a value
			// padded with spaces outside its quotes still qualifies.
			item = item.Trim();

            // TrimStart and TrimEnd strip every leading and trailing quote, not just one: two
            // leading quotes, ab and one trailing quote become ab, and a lone quote passes both
            // tests and becomes empty.
            if (item.StartsWith("\"") && item.EndsWith("\""))
            {
                item = item.TrimStart(new char[] { '"' });
                item = item.TrimEnd(new char[] { '"' });
                // Trims again so spaces that were inside the quotes are removed as well.
                item = item.Trim();
            }

			Logger.WriteDebugBuildOnly("PropertyPageCommon:RemoveStartEndQuotes - Exit");
		}

        #endregion

	}
}
