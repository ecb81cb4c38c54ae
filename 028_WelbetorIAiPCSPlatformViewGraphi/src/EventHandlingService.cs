using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder
{
    /// <summary>
    /// What a double click on the surface does: open the property sheet of what was clicked, or,
    /// with StartEditingPoint, put a component that declares an [EditPoint] strategy into its
    /// edit-point mode (others still get their property sheet).
    /// </summary>
    public class EventHandlingService : IEventHandlingService
    {
        private IDesignerSurface designer;

        public IDesignerSurface Designer
        {
            get { return designer; }
            set { designer = value; }
        }

        public Type ServiceType
        {
            get { return typeof(IEventHandlingService); }
        }

        public DoubleClickBehavior DoubleClickBehavior { get; set; }

        public void OnDoubleClick(object sender, MouseButtonEventArgsWrapper args)
        {
            UIElement component = args.Source;
            if (!DesignerHelper.IsRoot(component))
            {
                component = DesignerHelper.GetBaseGroup(component);
            }

            EditPointAttribute editPoint = Attribute.GetCustomAttribute(
                DesignerHelper.GetControlType(component), typeof(EditPointAttribute)) as EditPointAttribute;
            if (DoubleClickBehavior == DoubleClickBehavior.StartEditingPoint && editPoint != null)
            {
                // The edit-point strategies work on the one selected component.
                designer.ServiceManager.LookUpService<ISelectionService>().SetSelectedComponent(component, SelectionModes.SELECT);
                designer.EventHandler = (MouseEventStrategy)Activator.CreateInstance(editPoint.Strategy);
                return;
            }

            designer.ServiceManager.LookUpService<IPropertyDialogService>().OpenPropertyDialog(component);
        }
    }
}
