namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    #region Using Directives
    using System.Collections;
    using System.Windows;
    using System.Windows.Threading;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
    using Dotnet.Commons.Logging.Impl;
    #endregion
    /// <summary>
    /// Holds information about engineering units and decimal update actions.
    /// </summary>
    public class EngineeringInfoAction
    {
        #region Attributes
      
        /// <summary>
        /// the engineeringInfo
        /// </summary>
        private Hashtable engineeringInfo;

        /// <summary>
        /// the element
        /// </summary>
        private FrameworkElement element;
        #endregion

        #region Public Method & Properties

        /// <summary>
        /// Gets or sets the engineering info.
        /// </summary>
        /// <value>The engineering info.</value>
        public Hashtable EngineeringInfo
        {
            // Returns the live Hashtable, not a copy, so changes made by a caller are seen by
            // every other holder of this action.
            get
            {
                return this.engineeringInfo;
            }
            set
            {
                this.engineeringInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the element.
        /// </summary>
        /// <value>The element.</value>
        public FrameworkElement Element
        {
            // Not tied to the Hashtable; nothing here keeps the two members consistent.
            get
            {
                return element;
            }
            set
            {
                this.element = value;
            }
        } 
        #endregion
    }
}
