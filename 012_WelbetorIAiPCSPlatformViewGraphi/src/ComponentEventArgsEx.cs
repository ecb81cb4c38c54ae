using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// In current IPCS designer, OLE component can be dragged in and dropped out into other panels.
    /// Hook handler of ComponentAdded and ComponentRemoved features of the designer is the only way to 
    /// get notification of such OLE movement. But after this change, only one component event is sent from 
    /// designer to inform multiple components in or out. So, DesignerFlyOutInfo and OLEFlyOutService becomes
    /// the only way to switch the hook handler from designer to focused OLE control.  The IDesignerSurfacer 
    /// carried in the sent event can give designer information that OLE service needs to do the action. 
    /// </summary>
    public class ComponentEventArgsEx : EventArgs
    {
        private IDesignerSurface designer;
        private IList<UIElement> components;
        private bool isNewlyCreated;

        public ComponentEventArgsEx(IDesignerSurface designer, IList<UIElement> components)
            : this(designer, components, false)
        {
        }

        public ComponentEventArgsEx(IDesignerSurface designer, IList<UIElement> components, bool isNewlyCreated)
        {
            this.designer = designer;
            // Copies the list so later changes to the caller's collection do not alter the event;
            // a null list throws here.
            this.components = new List<UIElement>(components);
            this.isNewlyCreated = isNewlyCreated;
        }

        public IDesignerSurface Designer
        {
            get
            {
                return this.designer;
            }
        }

        public IList<UIElement> Components
        {
            get
            {
                return this.components;
            }
        }

        public bool IsNewlyCreated
        {
            get
            {
                return this.isNewlyCreated;
            }
        }
    }
}
