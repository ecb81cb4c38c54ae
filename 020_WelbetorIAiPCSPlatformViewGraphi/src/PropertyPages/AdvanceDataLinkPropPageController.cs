using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// Drives the advance data link property page: fills its graphic and data link lists, picks
    /// default selections, and writes the edited links back to the element inside one designer
    /// transaction.
    /// </summary>
    public class AdvanceDataLinkPropPageController
    {
        #region Private Fields

        private AdvanceDataLinkPropPage page;
        private Panel container;

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiated a new instance of AdvanceDataLinkController class.
        /// Constructor to initialize the Advance Data Link Controller.
        /// </summary>
        /// <param name="page">Attribute of type <see cref="AdvanceDataLinkPropPage"/> specifies
        /// the Advance DataLink Property Page.</param>
        public AdvanceDataLinkPropPageController(AdvanceDataLinkPropPage page)
        {
            this.page = page;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ADL Page object.
        /// </summary>
        public AdvanceDataLinkPropPage Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        /// <summary>
        /// Gets the component container.
        /// </summary>
        public Panel ComponentContainer
        {
            get
            {
                return container;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method populates a list of <see cref="DataLinkComponent"/> and retrieves the selected
        /// <see cref="DataLinkComponent"/> when a graphic component is clicked.
        /// </summary>
        /// <param name="graphicComponent">Graphic component, i.e., the graphic component clicked.</param>
        public void MaintainGraphicComponent(FrameworkElement graphicComponent)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainGraphicComponent - Entry");

            //check for existence of a designer.
            if (!DesignerManager.Instance.HasDesigner(graphicComponent))
            {
                Logger.Instance.Error("AdvanceDataLinkPropPageController::MaintainGraphicComponent - No designer exists for component");
                return;
            }

            IDesignerSurface container = DesignerManager.Instance.GetDesigner(graphicComponent);
            if (container != null)
            {
                // When the designer is missing, container keeps whatever panel an earlier call
                // left there, so the list below is filled from that panel.
                this.container = container.RootCanvas;
            }

            // The list must be filled before SetDefaultDataLink runs, because the default is
            // looked up by name in this list.
            PropertyPageCommon.PopulateDataLinkComponentList(
                this.container,
                page.DataLinkComponentList);

            SetDefaultDataLink(graphicComponent);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainGraphicComponent - Exit");
        }

        /// <summary>
        /// Selects the data link named by the element's first modifier. With no modifiers, or no
        /// match in the list, the selection is cleared to null.
        /// </summary>
        private void SetDefaultDataLink(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetDefaultDataLink - Entry");

            DataLinkComponent defaultComponent = null;
            DataLinkModifiers dataLinks = element.GetValue(
                DataLinkComponent.DataLinkModifiers) as DataLinkModifiers;

            if (dataLinks != null && dataLinks.Count > 0)
            {
                string defaultComponentName = dataLinks[0].Name;
                defaultComponent = PropertyPageCommon.GetDataLink(
                    defaultComponentName,
                    page.DataLinkComponentList);
            }

            page.SelectedDataLinkComponent = defaultComponent;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetDefaultDataLink - Exit");
        }

        /// <summary>
        /// This method populates a list of graphic components and retrieves the selected
        /// graphic component when a datalink component is clicked.
        /// </summary>
        /// <param name="dataLinkComponent">Selected datalink component.</param>
        public void MaintainDataLinkComponent(DataLinkComponent dataLinkComponent)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainDataLinkComponent - Entry");

            // Replaces the container set by MaintainGraphicComponent, so ComponentContainer
            // follows whichever method ran last.
            container = dataLinkComponent.GetControlContainer();

            // This must run before SetDefaultGraphicComponent, which looks up and indexes into
            // this list.
            PropertyPageCommon.PopulateGraphicComponentList(
                container,
                page.GraphicComponentList,
                dataLinkComponent,
                true);

            SetDefaultGraphicComponent();

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainDataLinkComponent - Exit");
        }

        /// <summary>
        /// This method populates a list of datalink components and retrieves the selected
        /// datalink component when a graphic element is clicked.
        /// </summary>
        /// <param name="graphicPage">Graphic page, i.e., the parent container.</param>
        public void MaintainGraphicPage(Panel graphicPage)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainGraphicPage - Entry");

            DataLinkComponent defaultComponent = null;

            PropertyPageCommon.PopulateDataLinkComponentList(
                graphicPage,
                page.DataLinkComponentList);

            // A selection already held by the property page manager wins over the first list
            // entry, so the choice survives when the page is rebuilt.
            if (PropertyPageManager.SelectedDataLinkComponent != null)
            {
                defaultComponent = PropertyPageManager.SelectedDataLinkComponent;
            }

            else if(page.DataLinkComponentList.Count > 0)
            {
                defaultComponent = page.DataLinkComponentList[0];
            }

            if (defaultComponent != null)
            {
                // The graphic list is filled for this component before it becomes the selection,
                // so the page never shows a selected link with a stale graphic list.
                MaintainDataLinkComponent(defaultComponent);

                //set the default datalink component.
                page.SelectedDataLinkComponent = defaultComponent;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::MaintainGraphicPage - Exit");
        }

        /// <summary>
        /// Sets the advance data link for the specified <see cref="FrameworkElement"/>
        /// using the specified <see cref="DataLinkComponent"/>.
        /// </summary>
        /// <param name="component"><see cref="DataLinkComponent"/> specifying the
        /// datalink component.</param>
        /// <param name="element"><see cref="FrameworkElement"/> specifying the
        /// target element that is to be advance data linked.</param>
        /// <param name="displayData"> DataLink display data.</param>
        /// <returns>
        /// <value>True if success</value>
        /// <value>False if failure</value>
        /// </returns>
        public bool SetData(
            DataLinkComponent component,
            FrameworkElement element,
            ObservableCollection<DataLinkDisplayData> displayData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetData - Entry");

            // modifier may be null here; the links are then not written and false is returned.
            DataLinkModifier modifier = component.GetData(element);
            DataLinkList existingDataLinks = new DataLinkList();

            if (modifier != null)
            {
                foreach (DataModel.DataLink dataLink in modifier.DataLinks)
                {
                    // Simple links and groups are kept as they are; every other link type, advance
                    // links included, is dropped and rebuilt from displayData, so a cleared row
                    // removes its link.
                    if (dataLink is SimpleDataLink || dataLink is DataLinkGroup)
                    {
                        existingDataLinks.Add(dataLink);
                    }
                }
            }

            foreach (DataLinkDisplayData data in displayData)
            {
                // A row counts as set only when its value's string form is not empty. Rows with an
                // empty value fall through to the per-axis data below.
                if (data.Value != null && data.Value.ToString() != string.Empty)
                {
                    AdvanceDataLink dataLink = new AdvanceDataLink();
                    dataLink.PropertyName = data.PropertyName;
                    dataLink.Value = data.Value;
                    dataLink.LowLimit = data.LowLimit;
                    dataLink.HighLimit = data.HighLimit;
                    dataLink.TransformFrom = data.TransformFrom;
                    dataLink.TransformTo = data.TransformTo;
                    dataLink.OffSet = data.OffSet;

                    if (data.ConverterAttrib != null && data.ConverterAttrib.Converter != null)
                    {
                        dataLink.Converter = data.ConverterAttrib.Converter.AssemblyQualifiedName;
                    }

                    existingDataLinks.Add(dataLink);
                }

                else if (data.DefaultADLAttrib != null)
                {
                    AdvanceDataLink dataLink = null;

                    if (data.XAxisData.Value != null && data.XAxisData.Value.ToString() != string.Empty)
                    {
                        dataLink = new AdvanceDataLink();
                        dataLink.PropertyName = data.XAxisData.PropertyName;
                        dataLink.Value = data.XAxisData.Value;
                        dataLink.LowLimit = data.XAxisData.LowLimit;
                        dataLink.HighLimit = data.XAxisData.HighLimit;
                        dataLink.TransformFrom = data.XAxisData.TransformFrom;
                        dataLink.TransformTo = data.XAxisData.TransformTo;
                        dataLink.OffSet = data.XAxisData.OffSet;

                        existingDataLinks.Add(dataLink);
                    }

                    if (data.YAxisData.Value != null && data.YAxisData.Value.ToString() != string.Empty)
                    {
                        dataLink = new AdvanceDataLink();
                        dataLink.PropertyName = data.YAxisData.PropertyName;
                        dataLink.Value = data.YAxisData.Value;
                        dataLink.LowLimit = data.YAxisData.LowLimit;
                        dataLink.HighLimit = data.YAxisData.HighLimit;
                        dataLink.TransformFrom = data.YAxisData.TransformFrom;
                        dataLink.TransformTo = data.YAxisData.TransformTo;
                        dataLink.OffSet = data.YAxisData.OffSet;

                        existingDataLinks.Add(dataLink);
                    }
                }
            }

            if (modifier == null)
            {
                Logger.Instance.Error("AdvanceDataLinkPropPageController::SetData - No data link modifier exists for element");
                return false;
            }

            // The links are replaced on the modifier before the designer check, so a false return
            // still leaves the modifier changed.
            modifier.DataLinks = existingDataLinks;

            //check for existence of a designer.
            if (!DesignerManager.Instance.HasDesigner(element))
            {
                Logger.Instance.Error("AdvanceDataLinkPropPageController::SetData - No designer exists for component");
                return false;
            }

            bool status = false;
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(element);
            ITransaction transaction = designer.TransactionManager.CreateTransaction("Set Advance Data Link");
            {
                // The flag stays raised for the whole write so the page can ignore change events
                // caused by its own edit; finally always clears it.
                page.IsInTransaction = true;

                try
                {
                    status = component.SetData(element, modifier);

                    // Names are registered inside the transaction so that a cancel also covers
                    // them.
                    PropertyPageCommon.RegisterGenericNames(element);

                    transaction.Commit();
                }
                catch (Exception)
                {
                    status = false;

                    transaction.Cancel();
                    // The transaction is cancelled first and the exception is then rethrown to the
                    // caller, so the false status is never returned.
                    throw;
                }
                finally
                {
                    transaction = null;
                    page.IsInTransaction = false;
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetData - Exit");

            return status;
        }

        /// <summary>
        /// Sets the default graphic component for the advance data linking.
        /// </summary>
        private void SetDefaultGraphicComponent()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetDefaultGraphicComponent - Entry");

            if (null != PropertyPageManager.SelectedGraphicComponent)
            {
                page.SelectedGraphicComponent = PropertyPageCommon.GetComponentListContainer(
                    PropertyPageManager.SelectedGraphicComponent,
                    page.GraphicComponentList);
            }

            // If the manager's selection is missing from the list, or there is none, the first
            // entry is chosen; an empty list leaves the selection null.
            if ((null == page.SelectedGraphicComponent) &&
                (page.GraphicComponentList.Count > 0))
            {
                page.SelectedGraphicComponentIndex = 0;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetDefaultGraphicComponent - Exit");
        }

        /// <summary>
        /// Method to set the offset of the trasform to value.
        /// </summary>
        /// <param name="data">holds the transform to value and"s offset has to be 
        /// calculated for this value.</param>
        public void SetOffSet(DataLinkDisplayData data, FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetOffSet - Entry");

            try
            {
                double actualWidth = element.ActualWidth;
                double actualHeight = element.ActualHeight;

                // A zero size, as before layout, falls back to the minimum constants so the
                // division below cannot give infinity or NaN.
                if (actualWidth == 0)
                {
                    actualWidth = DataLinkConstants.ADL_MINWIDTH;
                }

                if (actualHeight == 0)
                {
                    actualHeight = DataLinkConstants.ADL_MINHEIGHT;
                }

                //Sets the offset for Height and Width position.
                //Offset will be an effective difference with the height and width.
                if (data.PropDesc.Name == "Canvas.Left")
                {
                    data.OffSet = (Convert.ToDouble(data.TransformTo)
                        - Canvas.GetLeft(element)) / actualWidth;
                }
                else if (data.PropDesc.Name == "Canvas.Top")
                {
                    data.OffSet = (Convert.ToDouble(data.TransformTo) -
                        Canvas.GetTop(element)) / actualHeight;
                }

                //Sets the offset for X axis and Y axis position.
                else if (data.DefaultADLAttrib != null)
                {
                    // Point properties are split into axes by the property name's suffix; X is
                    // scaled by width and Y by height.
                    Point pt = (Point)data.PropDesc.GetValue(element);

                    if (data.PropertyName.EndsWith(DataLinkConstants.ADL_XAXIS))
                    {
                        data.OffSet = ((Convert.ToDouble(data.TransformTo) - pt.X) / actualWidth);
                    }

                    else if (data.PropertyName.EndsWith(DataLinkConstants.ADL_YAXIS))
                    {
                        data.OffSet = ((Convert.ToDouble(data.TransformTo) - pt.Y) / actualHeight);
                    }
                }
            }
            catch (FormatException)
            {
                data.OffSet = 0d;

                // SetOffSet will be called by Advance Datalink because of value changes at the UI.
                // Sometimes, user may enters wrong format of input in textbox, it'll cause this method to throw exception
                // User shouldn't encounter any problem of software freak out with widow closing.
                // Just set the value of OffSet = 0, and do nothing.
                // No need to pop up error message. Otherwise it'll cause PMT to capture exception with restart the application.
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPageController::SetOffSet - Exit");
        }

        /// <summary>
        /// Validates the advance data link.
        /// </summary>
        /// <param name="component">Instance of <see cref="DataLinkComponent"/> specifying the component.</param>
        /// <param name="data">Instance of <see cref="DataLinkDisplayData"/> specifying the values.</param>
        /// <returns><value>True</value> if the validation is successful, <value>False</value> otherwise.</returns>
        public bool ValidateDataLink(DataLinkComponent component, DataLinkDisplayData data)
        {
            // The log text names the simple data link controller even though this is the advance
            // one.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ValidateDataLink - Entry");

            bool status = false;

            AdvanceDataLink dataLink = CreateAdvanceDataLink(data);

            if (dataLink != null)
            {
                status = component.ValidateDataLink(dataLink);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPageController::ValidateDataLink - Exit");

            return status;
        }

        /// <summary>
        /// Returns null for an empty value, and ValidateDataLink then reports false without asking
        /// the component.
        /// </summary>
        private AdvanceDataLink CreateAdvanceDataLink(DataLinkDisplayData data)
        {
            AdvanceDataLink dataLink = null;

            if (data.Value != null && data.Value.ToString() != String.Empty)
            {
                dataLink = new AdvanceDataLink();
                dataLink.PropertyName = data.PropertyName;
                dataLink.TransformFrom = data.TransformFrom;
                dataLink.TransformTo = data.TransformTo;
                dataLink.OffSet = data.OffSet;
                dataLink.Value = data.Value;
                dataLink.LowLimit = data.LowLimit;
                dataLink.HighLimit = data.HighLimit;

                if (data.ConverterAttrib != null && data.ConverterAttrib.Converter != null)
                {
                    dataLink.Converter = data.ConverterAttrib.Converter.AssemblyQualifiedName;
                }
            }

            return dataLink;
        }

        #endregion
    }
}
