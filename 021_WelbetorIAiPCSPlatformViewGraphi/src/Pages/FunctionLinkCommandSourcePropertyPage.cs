using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// Base of the function link property pages: a component editor page bound to the components
    /// being edited (Component is the first) and to the function link control of their graphic
    /// (functionLinkControl). A page shows the function link of its component (UpdateUI) and
    /// stores what the user set on a command source (SaveCommandInformation), except while the
    /// designer undoes or redoes (undoredoExecuting).
    /// </summary>
    public class FunctionLinkCommandSourcePropertyPage : Page, IWpfComponentEditorPage
    {
        protected FunctionLinkControl functionLinkControl;

        protected bool undoredoExecuting;

        private IList<object> components;

        private object component;

        public IList<object> Components
        {
            get
            {
                return this.components;
            }

            set
            {
                this.components = value;
                this.Component = (value != null && value.Count > 0) ? value[0] : null;
            }
        }

        /// <summary>
        /// The component the page edits. A host page hands its selection over by setting it, also
        /// once the page is loaded; the page then hears of it through OnComponentChanged.
        /// </summary>
        public object Component
        {
            get
            {
                return this.component;
            }

            set
            {
                object oldComponent = this.component;
                this.component = value;
                this.OnComponentChanged(oldComponent);
            }
        }

        public virtual string CategoryName
        {
            get { return string.Empty; }
        }

        public void SetUndoRedoExecuting(bool executing)
        {
            this.undoredoExecuting = executing;
        }

        public virtual void SaveCommandInformation(ICommandSource source)
        {
        }

        protected virtual void UpdateUI()
        {
        }

        protected virtual void OnComponentChanged(object oldComponent)
        {
        }
    }
}
