/*
 * Keeps one process-wide set of static state for data-link property pages: the root panel, the
 * list of data-link components, the selected data-link and graphic components, the three page
 * instances, and two flags. Every member is static, so every caller reads and writes the same
 * values. Setters only store the value, except AdvancePropPage, which first captures the previous
 * page and then calls FirePropertyPageChanged so subscribers to PropertyPageChanged learn of the
 * swap. No call order is enforced, and getters return null until something assigns a value.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using System;
    using System.Collections;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

    /// <summary>
    /// PropertyPageManager class.
    /// </summary>
    public class PropertyPageManager 
    {
        #region Data Members

        /// <summary>
        /// Field for rootContainer
        /// </summary>
        private static System.Windows.Controls.Panel rootContainer;

        /// <summary>
        /// Field for DataLinkComponents list
        /// </summary>
        private static ArrayList dataLinkComponentList;

        /// <summary>
        /// Field for SelectedDataLinkComponent
        /// </summary>
        private static DataLinkComponent selectedDataLinkComponent;

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it or ties it to
        /// SelectedDataLinkComponent.
        /// </summary>
        private static System.Windows.FrameworkElement selectedGraphicComponent;

        private static SimpleDataLinkPropPage simplePropPage;

        private static AdvanceDataLinkPropPage advancePropPage;

        private static ConditionalModifyPropPage conditionPropPage;

        private static bool isDefaultProperties;

        /// <summary>
        /// A plain flag with no logic attached; setting it opens or closes nothing here.
        /// </summary>
        private static bool isPropertyDialogOpen;

        #endregion

        #region Properties

        /// <summary>
        /// gets or sets the rootContainer
        /// </summary>
        public static System.Windows.Controls.Panel RootContainer
        {
            get
            {
                return rootContainer;
            }

            set
            {
                rootContainer = value;
            }
        }

        /// <summary>
        /// Gets or sets the data link component list.
        /// </summary>
        /// <value>The data link component list.</value>
        public static ArrayList DataLinkComponentList
        {
            get
            {
                return dataLinkComponentList;
            }

            set
            {
                dataLinkComponentList = value;
            }
        }

        /// <summary>
        /// gets or sets the SelectedDataLinkComponent
        /// </summary>
        public static DataLinkComponent SelectedDataLinkComponent
        {
            get
            {
                return selectedDataLinkComponent;
            }

            set
            {
                selectedDataLinkComponent = value;
            }
        }

        public static System.Windows.FrameworkElement SelectedGraphicComponent
        {
            get { return selectedGraphicComponent; }
            set { selectedGraphicComponent = value; }
        }

        /// <summary>
        /// Unlike AdvancePropPage, assigning this page (or ConditionPropPage) stores the value
        /// without raising PropertyPageChanged.
        /// </summary>
        public static SimpleDataLinkPropPage SimplePropPage
        {
            get { return simplePropPage; }
            set { simplePropPage = value; }
        }

        public static AdvanceDataLinkPropPage AdvancePropPage
        {
            get { return advancePropPage; }
            set 
            { 
                // The previous page must be read before the field is overwritten, otherwise the
                // event could not report what was replaced.
                System.Windows.Controls.Page oldValue = advancePropPage; 
                advancePropPage = value;

                // The field already holds the new value here, so the event's sender is the new
                // page itself, or null when the page is cleared.
                FirePropertyPageChanged(advancePropPage, oldValue, value);
            }
        }

        public static ConditionalModifyPropPage ConditionPropPage
        {
            get { return conditionPropPage; }
            set { conditionPropPage = value; }
        }

        /// <summary>
        /// true if it is default properties.
        /// for IsDefaultProperties 
        /// </summary>
        public static bool IsDefaultProperties
        {
            get { return isDefaultProperties; }
            set { isDefaultProperties = value; }
        }

        public static bool IsPropertyDialogOpen
        {
            get { return isPropertyDialogOpen; }
            set { isPropertyDialogOpen = value; }
        }

        /// <summary>
        /// Occurs when the advance property page changes.
        /// </summary>
        public static event EventHandler<PropertyPageChangedEventArgs> PropertyPageChanged;

        #endregion

        /// <summary>
        /// Invokes AdvancePropPage PropertyChanged Event Handler.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="oldValue">Old.</param>
        /// <param name="newValue">New.</param>
        private static void FirePropertyPageChanged(object source, System.Windows.Controls.Page oldValue, System.Windows.Controls.Page newValue)
        {
            Logger.Instance.Debug("PropertyPageManager::FirePropertyPageChanged - Entry");

            // With no subscribers nothing is raised, but both log lines still run.
            if(PropertyPageChanged != null)
            { 
                // Page does not overload the operator, so this compares references: assigning the
                // same instance again, or null over null, raises no event.
                if (oldValue != newValue)
                {
                    // The reported type comes from the old page when there is one, else from the
                    // new page. For example, replacing page A with page B reports A's type, and
                    // replacing null with B reports B's type; both null cannot reach this point.
                    Type type = null;
                    if (oldValue != null)
                    {
                        type = oldValue.GetType();
                    }
                    else if(newValue != null)
                    {
                        type = newValue.GetType();
                    }

                    PropertyPageChanged(source, new PropertyPageChangedEventArgs(type, oldValue, newValue));
                }
            }

            Logger.Instance.Debug("PropertyPageManager::FirePropertyPageChanged - Exit");
        }
    }
}
