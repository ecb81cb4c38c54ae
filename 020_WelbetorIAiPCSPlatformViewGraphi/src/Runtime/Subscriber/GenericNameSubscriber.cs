using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime.Subscriber
{
    /// <summary>
    /// GenericNameSubscriber class is the event subscriber for GenericName.
    /// Call GenericNameSubscriber.Start() to start listening the events published by GN. The events i.e
    /// .the generic name binding change event will be passed to the main data link and runtime
    /// will refresh the UI to reflect generic name changes.
    /// </summary>
    public class GenericNameSubscriber
    {
        #region Fields

        /// <summary>
        /// the GenericName object
        /// </summary>
        private IGenericName genericName;
        
        /// <summary>
        /// DataLinkRuntimeController instance
        /// </summary>
        private DataLinkRuntimeController controller;
        
        /// <summary>
        /// if stopped
        /// </summary>
        private volatile bool isStopped;

        /// <summary>
        /// Generic name changed handler
        /// </summary>
        public EventHandler GenericNameChanged;
        
        #endregion

        #region Constructor
       
        /// <summary>
        /// Creates a GenericNameSubscriber instance using the supplied data link controller
        /// </summary>
        /// <param name="dataLinkController">DataLinkController instance</param>
        public GenericNameSubscriber(DataLinkRuntimeController dataLinkController)
        {
            if (dataLinkController == null)
            {
                throw new ArgumentNullException("dataLinkController", Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink.DATA_LINK_CONTROLLER_NULL);
            }
            this.controller = dataLinkController;
            // The GenericName source is captured once here. Later changes on the controller are
            // not seen by this subscriber.
            this.genericName = dataLinkController.GenericName;
            this.isStopped = false;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Starts the GenericNameSubscriber to subscribe for generic name change events
        /// </summary>
        public bool Start()
        {
            // After Stop, Start does not subscribe again, because isStopped stays true and
            // genericName is null. Start still returns true. Each call made before Stop adds one
            // more handler, so the same event would be forwarded several times.
            if (!this.isStopped && this.genericName != null && this.controller != null)
            {
                this.genericName.GNBindingsChanged += new GNBindingsChangedEventHandler(this.OnGNBindingsChanged);
            }
            return true;
        }

        /// <summary>
        /// This runs on whatever thread raises GNBindingsChanged, and it hands the arguments to the
        /// controller unchanged.
        /// </summary>
        private void OnGNBindingsChanged(object sender, GenericNameBindingsEventArgs args)
        {
            Logger.WriteTrace("GenericNameSubscriber:OnGNBindingsChanged - Entry");
            // Events that arrive while Stop is running are dropped by this check.
            if (!this.isStopped && this.controller != null)
            {
                this.controller.OnGNBindingsChanged(args.IsSetChange, args.Bindings, args.IsCaseSensitive);
            }
            Logger.WriteTrace("GenericNameSubscriber:OnGNBindingsChanged - Exit");
        }

        /// <summary>
        /// stop subscribe
        /// </summary>
        public void Stop()
        {
            Logger.WriteTrace("GenericNameSubscriber:Stop - Entry");
            this.isStopped = true;

            if (this.genericName != null)
            {
                // A new delegate built from the same target and method compares equal, so this
                // removes the handler that Start added.
                this.genericName.GNBindingsChanged -= new GNBindingsChangedEventHandler(this.OnGNBindingsChanged);
                // Setting the field to null makes a second Stop call a no-op.
                this.genericName = null;
            }
            Logger.WriteTrace("GenericNameSubscriber:Stop - Exit");
        }
        #endregion
    }
}
