/*
 * Event data that carries a flag, a starting point and an optional property page, for a handler
 * that reacts to a move of a data link's last position. The flag and point are fixed at
 * construction; the page can be given at construction or assigned later.
 */
using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    public class AdvanceDataLinkLastMoveEventArgs : EventArgs
    {
        private bool isSettingLastPosition;
        private Point initialLastPosition;
        private AdvanceDataLinkPropPage currentPage;

        /// <summary>
        /// The page is not set here, so CurrentPage returns null until someone assigns it.
        /// </summary>
        public AdvanceDataLinkLastMoveEventArgs(bool isSettingLastPosition, Point initialLastPosition)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkLastMoveEventArgs::Constructor - Entry");
            this.isSettingLastPosition = isSettingLastPosition;
            this.initialLastPosition = initialLastPosition;
            Logger.WriteDebugBuildOnly("AdvanceDataLinkLastMoveEventArgs::Constructor - Exit");
        }

        /// <summary>
        /// Records the page as well, so handlers can reach it without a later assignment.
        /// </summary>
        public AdvanceDataLinkLastMoveEventArgs(bool isSettingLastPosition, Point initialLastPosition, AdvanceDataLinkPropPage page)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkLastMoveEventArgs::Constructor - Entry");
            this.isSettingLastPosition = isSettingLastPosition;
            this.initialLastPosition = initialLastPosition;
            currentPage = page;
            Logger.WriteDebugBuildOnly("AdvanceDataLinkLastMoveEventArgs::Constructor - Exit");
        }

        /// <summary>
        /// Read-only, fixed by whichever constructor built the object.
        /// </summary>
        public bool IsSettingLastPosition
        {
            get
            {
                return this.isSettingLastPosition;
            }
        }

        public Point InitialLastPosition 
        {
            get
            {
                return this.initialLastPosition;
            }
        }

        /// <summary>
        /// The only member that can change after construction; handlers should expect null when the
        /// two-argument constructor was used.
        /// </summary>
        public AdvanceDataLinkPropPage CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                currentPage = value;
            }
        }
    }
}
