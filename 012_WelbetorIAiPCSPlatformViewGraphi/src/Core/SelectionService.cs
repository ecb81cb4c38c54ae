/*
 * Keeps the designer's list of selected UI elements and applies select, add, remove and toggle
 * requests to it, narrowed to one element in single mode. Designer must be set before any request,
 * because setting it creates the adorner manager and supplies the command invoker and transaction
 * manager that SetSelectedComponent reads. A non-empty request raises SelectionChanging at most
 * once per notification cycle and updates the list. It then raises SelectionChanged at once, or
 * defers it until an undo or redo finishes or a transaction closes. Visual or group, non-visual
 * and root elements are never mixed, because focusing an element of another kind first clears the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    internal class SelectionService : ISelectionService, IDesignerExtensionService, IDesignerSerializeInformer, IDisposable
    {
        #region Membres
        /// <summary>
        /// Kind of the elements now in the selection, checked by UpdateCurrentSelectionType to keep
        /// different kinds apart.
        /// </summary>
        private enum CurrentSelectionType
        {
            Visual,
            NonVisual,
            Canvas,
        }

        private SelectionAdornerManager adornerManager;
        private IDesignerSurface designer;

        private ICommadInvoker cmdInvoker;
        private ITransactionManager transactionMgr;

        /// <summary>
        /// Set when a change happens during an undo or an open transaction; OnTransactionFinished
        /// clears it and raises the deferred SelectionChanged.
        /// </summary>
        private bool isNecessaryToNotify;

        private IList<UIElement> listSelectedComponents = new List<UIElement>();
        private SelectionServiceModes mode = SelectionServiceModes.MULTIPLE;

        /// <summary>
        /// Starts as Canvas, so the first visual or non-visual element switches the kind and clears
        /// the still empty list.
        /// </summary>
        private CurrentSelectionType selectionType = CurrentSelectionType.Canvas;
        #endregion Membres

        #region ISelectionService #region
        public SelectionService()
        {
            backupList = new List<UIElement>();
        }

        private List<UIElement> backupList;

        /// <summary>
        /// Saves the current selection in backupList and removes all of it through the normal
        /// request path, so both events fire; EndGettingXamlString must follow to restore it.
        /// </summary>
        public void BegineGettingXamlString()
        {
            backupList.Clear();
            // GetSelectedComponent returns a copy, so the REMOVE request below walks backupList
            // while removing from listSelectedComponents.
            backupList.InsertRange(0, this.GetSelectedComponent());
            SetSelectedComponent(backupList, SelectionModes.REMOVE);
        }

        public void EndGettingXamlString()
        {
            // After the earlier REMOVE none of the saved elements is selected, so TOGGLE selects
            // each of them again.
            SetSelectedComponent(backupList, SelectionModes.TOGGLE);
        }

        public IDesignerSurface Designer
        {
            get { return this.designer; }
            set
            {
                this.designer = value;
                this.OnDesignerAdded(designer);
            }
        }

        /// <summary>
        /// Both designer services are dereferenced here, so a designer without a command invoker or
        /// transaction manager makes the setter throw.
        /// </summary>
        private void OnDesignerAdded(IDesignerSurface designer)
        {
            this.adornerManager = new SelectionAdornerManager(designer, this);
            this.cmdInvoker = designer.CommandInvoker;
            this.cmdInvoker.UndoRedoFinished += new UndoRedoEventHandler(CommandInvoker_UndoRedoFinished);
            this.transactionMgr = designer.TransactionManager;
            this.transactionMgr.TransactionClosed += new TransactionCloseEventHandler(TransactionManager_TransactionClosed);
        }

        /// <summary>
        /// Transaction close and undo/redo completion both go through OnTransactionFinished.
        /// </summary>
        private void TransactionManager_TransactionClosed(object sender, TransactionCloseEventArgs args)
        {
            this.OnTransactionFinished();

        }
        private void CommandInvoker_UndoRedoFinished(object sender, EventArgs args)
        {
            this.OnTransactionFinished();
        }

        public Type ServiceType
        {
            get { return typeof(ISelectionService); }
        }

        public event SelectionChangeEventHandler SelectionChanging;

        public event SelectionChangeEventHandler SelectionChanged;

        public SelectionServiceModes Mode
        {
            get { return this.mode; }
            // The stored value may differ from the one requested, because OnModeChanged can force
            // SINGLE.
            set
            {
                this.OnModeChanged(value);
            }
        }
        #endregion ISelectionService #endregion

        #region Selection #region

        public Type SelectionAdorner
        {
            get { return this.adornerManager.SelectionAdorner; }
            set { this.adornerManager.SelectionAdorner = value; }
        }

        public bool IsSelected(UIElement component)
        {
            bool isSelected = this.listSelectedComponents.Contains(component);
            return isSelected;
        }

        /// <summary>
        /// True when the next request should raise SelectionChanging. It is cleared after raising
        /// and set again only once SelectionChanged fires, so several requests inside one
        /// transaction raise SelectionChanging once.
        /// </summary>
        private bool isFiredSelectionChanging = true;

        /// <summary>
        /// Returns a new list, so callers can keep or iterate it while the selection changes.
        /// </summary>
        public IList<UIElement> GetSelectedComponent()
        {
            IList<UIElement> selection = new List<UIElement>(this.listSelectedComponents);
            return selection;
        }

        public void SetSelectedComponent(UIElement component,
            SelectionModes mode)
        {
            // A null element is ignored and raises no events.
            if (component == null)
            {
                return;
            }

            IList<UIElement> list = new List<UIElement>();
            list.Add(component);
            this.SetSelectedComponent(list, mode);
        }

        public void SetSelectedComponent(IList<UIElement> list,
            SelectionModes mode)
        {
            // An empty list changes nothing and raises no events.
            if (list.Count == 0)
            {
                return;
            }

            if (this.isFiredSelectionChanging)
            {
                this.NotifySelectionChanging();
            }

            IList<UIElement> selection = this.FilterSelectedComponent(list);
            this.ExecuteRequest(selection, mode);

            // While undo is running or a transaction is open, SelectionChanged waits for
            // OnTransactionFinished, and SelectionChanging stays suppressed for further requests.
            if (this.cmdInvoker.UndoInProgress || this.transactionMgr.InTransaction)
            {
                this.isNecessaryToNotify = true;
                return;
            }

            this.NotifySelectionChanged();
        }

        #endregion Selection #endregion

        #region Mode#region
        /// <summary>
        /// Example: asking for MULTIPLE while the designer's EventHandler is not a
        /// DefaultMouseEventStrategy stores SINGLE instead.
        /// </summary>
        private void OnModeChanged(SelectionServiceModes mode)
        {
            if (this.mode == mode)
            {
                return;
            }

            this.mode = mode;
            if (!(this.designer.EventHandler is DefaultMouseEventStrategy))
            {
                this.mode = SelectionServiceModes.SINGLE;
            }

            // Entering SINGLE narrows an existing selection to its first element by re-selecting
            // it, which raises the change events.
            if (this.mode == SelectionServiceModes.SINGLE)
            {
                if (this.listSelectedComponents.Count > 0)
                {
                    this.SetSelectedComponent(this.listSelectedComponents[0], SelectionModes.SELECT);
                }
            }
        }

        private IList<UIElement> FilterSelectedComponent(IList<UIElement> list)
        {
            IList<UIElement> result = null;
            switch (this.mode)
            {
                // Only the first requested element is kept; list[0] exists because
                // SetSelectedComponent returns early on an empty list.
                case SelectionServiceModes.SINGLE:
                    IList<UIElement> selection = new List<UIElement>();
                    selection.Add(list[0]);
                    result = selection;
                    break;
                case SelectionServiceModes.MULTIPLE:
                    result = list;
                    break;
                default:
                    throw new InvalidOperationException("Unknown SelectionServiceMode : " + this.mode);
            }

            return result;
        }
        #endregion Mode#endregion

        #region Execution request #region
        private void ExecuteRequest(IList<UIElement> list, SelectionModes mode)
        {
            switch (mode)
            {
                case SelectionModes.SELECT:
                    this.ExecuteReuqest_Select(list, mode);
                    break;
                case SelectionModes.ADD:
                    this.ExecuteReuqest_Add(list, mode);
                    break;
                case SelectionModes.REMOVE:
                    this.ExecuteReuqest_Remove(list, mode);
                    break;
                case SelectionModes.TOGGLE:
                    this.ExecuteReuqest_Toggle(list, mode);
                    break;
                default:
                    throw new InvalidOperationException("Unknown SelectionMode. : " + mode);
            }
        }

        private void ExecuteReuqest_Select(IList<UIElement> list,
            SelectionModes mode)
        {
            // If the request has as many elements as the selection and each one is already
            // selected, nothing changes; for example selection {A, B} and request {B, A} returns
            // here. SelectionChanged is still raised afterwards by SetSelectedComponent.
            if (list.Count == this.listSelectedComponents.Count)
            {
                bool allSelected = true;
                foreach (UIElement component in list)
                {
                    if (!this.listSelectedComponents.Contains(component))
                    {
                        allSelected = false;
                        break;
                    }
                }

                if (allSelected)
                {
                    return;
                }
            }

            // Otherwise clear and add; because ADD skips present elements, an element listed twice
            // in the request is added once.
            this.listSelectedComponents.Clear();
            this.ExecuteReuqest_Add(list, mode);
        }

        private void ExecuteReuqest_Add(IList<UIElement> list,
            SelectionModes mode)
        {
            foreach (UIElement component in list)
            {
                if (this.listSelectedComponents.Contains(component))
                {
                    continue;
                }

                // FocusComponent may clear the list first, on a change of element kind or in
                // SINGLE mode.
                this.FocusComponent(component);
            }
        }

        private void ExecuteReuqest_Remove(IList<UIElement> list,
            SelectionModes mode)
        {
            foreach (UIElement component in list)
            {
                if (!this.listSelectedComponents.Contains(component))
                {
                    continue;
                }

                this.UnFocusComponent(component);
            }
        }

        private void ExecuteReuqest_Toggle(IList<UIElement> list,
            SelectionModes mode)
        {
            foreach (UIElement component in list)
            {
                // Membership is checked element by element, so an element listed twice is toggled
                // twice and ends unchanged.
                if (!this.listSelectedComponents.Contains(component))
                {
                    this.FocusComponent(component);
                }
                else
                {
                    this.UnFocusComponent(component);
                }
            }
        }

        /// <summary>
        /// The kind check runs before the add, so a kind change clears the list and the new element
        /// becomes the only one.
        /// </summary>
        private void FocusComponent(UIElement component)
        {
            this.UpdateCurrentSelectionType(component);

            // In SINGLE mode each focus replaces the list, so the last focused element remains.
            if (this.mode == SelectionServiceModes.SINGLE)
            {
                this.listSelectedComponents.Clear();
            }

            this.listSelectedComponents.Add(component);
        }

        /// <summary>
        /// Visual or group is tested first, then non-visual, then root. Any other element throws
        /// InvalidOperationException, which stops the request part way, after SelectionChanging has
        /// already been raised.
        /// </summary>
        private void UpdateCurrentSelectionType(UIElement component)
        {
            if (DesignerHelper.IsVisual(component) ||
                DesignerHelper.IsGroup(component))
            {
                // Example: two non-visual elements are selected and a visual one is added; the
                // list is cleared and holds only the visual element.
                if (this.selectionType != CurrentSelectionType.Visual)
                {
                    this.listSelectedComponents.Clear();
                    this.selectionType = CurrentSelectionType.Visual;
                }
            }
            else if (DesignerHelper.IsNonVisual(component))
            {
                if (this.selectionType != CurrentSelectionType.NonVisual)
                {
                    this.listSelectedComponents.Clear();
                    this.selectionType = CurrentSelectionType.NonVisual;
                }
            }
            else if (DesignerHelper.IsRoot(component))
            {
                if (this.selectionType != CurrentSelectionType.Canvas)
                {
                    this.listSelectedComponents.Clear();
                    this.selectionType = CurrentSelectionType.Canvas;
                }
            }
            else
            {
                throw new InvalidOperationException(
                    "This Component is un-acceptable in SelectionService. : " +
                    component.GetType().ToString());
            }
        }

        private void UnFocusComponent(UIElement component)
        {
            // Removing an element that is not in the list leaves it unchanged.
            this.listSelectedComponents.Remove(component);
        }
        #endregion Execution request #endregion

        #region IDesignerExtensionService
        /// <summary>
        /// When no change was deferred, the adorners are only refreshed for the finished
        /// transaction or undo/redo.
        /// </summary>
        private void OnTransactionFinished()
        {
            if (this.isNecessaryToNotify)
            {
                this.isNecessaryToNotify = false;
                NotifySelectionChanged();
            }
            else
            {
                this.adornerManager.Refresh();
            }
        }
        #endregion IDesignerExtensionService

        #region Notify SelectionChanged #region
        private void NotifySelectionChanging()
        {
            if (null != this.SelectionChanging)
            {
                this.SelectionChanging(
                    this, new DesignerEventArgs(this.designer));
            }
            this.isFiredSelectionChanging = false;
        }

        private void NotifySelectionChanged()
        {
            // Adorners are invalidated before listeners run, so handlers see the new selection
            // state.
            this.adornerManager.Invalide();

            if (null != this.SelectionChanged)
            {
                this.SelectionChanged(
                    this, new DesignerEventArgs(this.designer));
            }
            // Re-arms SelectionChanging for the next request.
            this.isFiredSelectionChanging = true;
        }

        #endregion Notify SelectionChanged #endregion

        #region IDisposable#region
        /// <summary>
        /// Assumes Designer was set, because the unsubscribing dereferences the command invoker and
        /// transaction manager. After this call, any selection request throws because those
        /// references are null.
        /// </summary>
        public void Dispose()
        {
            this.cmdInvoker.UndoRedoFinished -= new UndoRedoEventHandler(CommandInvoker_UndoRedoFinished);
            this.transactionMgr.TransactionClosed -= new TransactionCloseEventHandler(TransactionManager_TransactionClosed);
            this.cmdInvoker = null;
            this.transactionMgr = null;
            this.designer = null;
            this.adornerManager = null;
        }
        #endregion
    }
}
