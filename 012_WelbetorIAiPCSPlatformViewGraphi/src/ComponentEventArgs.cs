using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Event args Component editor.
    /// </summary>
    public class ComponentEditorEventArgs : EventArgs
    {
        /// <summary>
        /// The list is stored as given, not copied, so changes the caller makes later show through
        /// Components.
        /// </summary>
        private IList<object> components;
        private IWpfComponentEditor editor;

        /// <summary>
        /// Initializes a new instance of the ComponentEditorEventArgs class.
        /// </summary>
        /// <param name="components">Components to react the editor.</param>
        /// <param name="editor">Component editor.</param>
        public ComponentEditorEventArgs(IList<object> components, IWpfComponentEditor editor)
        {
            this.components = components;
            this.editor = editor;
        }

        /// <summary>
        /// Designer components.
        /// </summary>
        public IList<object> Components
        {
            get { return this.components; }
        }

        /// <summary>
        /// Component editor.
        /// </summary>
        public IWpfComponentEditor ComponentEditor
        {
            get { return this.editor; }
        }
    }

    /// <summary>
    /// Component event args.
    /// </summary>
    public class ComponentEventArgs : EventArgs
    {
        private IDesignerSurface designer;
        private UIElement component;
        private bool isNewlyCreated;

        /// <summary>
        /// Initializes a new instance of the ComponentEventArgs class.
        /// </summary>
        /// <param name="designer">Designer Surface.</param>
        /// <param name="component">UIElement of component.</param>
        public ComponentEventArgs(IDesignerSurface designer, UIElement component)
            : this(designer, component, false)
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes a new instance of the ComponentEventArgs class.
        /// </summary>
        /// <param name="designer">Designer Surface.</param>
        /// <param name="component">UIElement of component.</param>
        /// <param name="isNewlyCreated">Whether the component is newly created.</param>
        public ComponentEventArgs(IDesignerSurface designer, UIElement component, bool isNewlyCreated)
        {
            this.designer = designer;
            this.component = component;
            this.isNewlyCreated = isNewlyCreated;
        }

        /// <summary>
        /// Designer Surface.
        /// </summary>

        public IDesignerSurface Designer
        {
            get { return this.designer; }
        }

        /// <summary>
        /// UIElement of the component.
        /// </summary>
        public UIElement Component
        {
            get { return this.component; }
        }

        /// <summary>
        /// Indicates whether component is newly created.
        /// </summary>
        public bool IsNewlyCreated
        {
            get { return this.isNewlyCreated; }
        }
    }
}
