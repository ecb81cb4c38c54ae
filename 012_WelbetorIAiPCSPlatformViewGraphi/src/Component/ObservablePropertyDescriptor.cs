using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Util;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Observable Property Descriptor.
    /// </summary>
    public sealed class ObservablePropertyDescriptor : PropertyDescriptor, IVisibleComponent
    {
        /// <summary>
        /// Unbrowsable property hashtable.
        /// </summary>
        private static Hashtable unbrowsable = new Hashtable();

        /// <summary>
        /// Visibility is tracked separately from the WPF value. The actual table holds the value
        /// the user chose. The current table holds the on/off state. The element is shown only when
        /// both allow it.
        /// </summary>
        private static readonly string VISIBILITY = "Visibility";
                
        /// <summary>
        /// Weak HashTable mapped UIElement and actual visibility.
        /// </summary>
        private static WeakHashTable tableActualVisibility = new WeakHashTable();

        /// <summary>
        /// Weak HashTable mapped UIElement and current visibility.
        /// </summary>
        private static WeakHashTable tableCurrnetVisibility = new WeakHashTable();

        static ObservablePropertyDescriptor()
        {
            // These properties are always hidden from the property grid, whatever the base
            // descriptor says.
            unbrowsable.Add("Name", null);
            unbrowsable.Add("Panel.ZIndex", null);
        }
        	
        private PropertyDescriptor descriptor;
        private bool isBrowsable;

        /// <summary>
        /// Initializes a new instance of the ObservablePropertyDescriptor class.
        /// </summary>
        /// <param name="baseDescriptor">Base Property Descriptor.</param>
        public ObservablePropertyDescriptor(PropertyDescriptor baseDescriptor)
            : base(baseDescriptor)
        {
            this.descriptor = baseDescriptor;
            if (unbrowsable.ContainsKey(baseDescriptor.Name))
            {
                this.isBrowsable = false;
            }
            else
            {
                this.isBrowsable = this.descriptor.IsBrowsable;
            }
        }

        /// <summary>
        /// Sets the visibility of specified object.
        /// </summary>
        /// <param name="component">component to set.</param>
        /// <param name="isVisible">bool type whether to visible component.</param>
        public void SetVisibility(UIElement component, bool isVisible)
        {
            if (this.descriptor.Name != VISIBILITY)
            {
                throw new InvalidOperationException("This Descriptor is not Visiblity."); 
            }

            QuickSetVisibility(component, isVisible);
        }

        /// <summary>
        /// Gets the visibility of specified object.
        /// </summary>
        /// <param name="component">component to get.</param>
        /// <returns>visibility (get from tableCurrnetVisibility).</returns>
        public bool GetVisibility(UIElement component)
        {
            // This throws if the component was never passed to QuickSetVisibility.
            // QuickGetVisibility falls back to IsVisible instead.
            return (bool)tableCurrnetVisibility[component];
        } 
   
        /// <summary>
        /// Quickly sets the visibility of specified object.
        /// </summary>
        /// <param name="component">component to set.</param>
        /// <param name="isVisible">bool type whether to visible component.</param>
        public static void QuickSetVisibility(UIElement component, bool isVisible)
        {
            if (!DesignerHelper.IsVisual(component) && !DesignerHelper.IsGroup(component))
            {
                // Components that are neither visual nor a group are ignored, and no state is
                // recorded for them.
                return;
            }

            if (!tableActualVisibility.ContainsKey(component))
            {
                // The Visibility the element has on its first call is kept as its actual value.
                // Later calls never overwrite it.
                tableActualVisibility.Add(component, component.Visibility);
            }

            if (!tableCurrnetVisibility.ContainsKey(component)) 
            {
                tableCurrnetVisibility.Add(component, isVisible);
            }
            else
            {
                tableCurrnetVisibility[component] = isVisible;
            }


            // The element is shown only when it is switched on and its actual value is Visible.
            // Hidden and Collapsed actual values both end up collapsed.
            if (isVisible && (Visibility)tableActualVisibility[component] == Visibility.Visible)
            {

                component.Visibility = Visibility.Visible;
            }
            else
            {
                component.Visibility = Visibility.Collapsed;
            }
        }
                
        /// <summary>
        /// Quickly gets the visibility of specified object.
        /// </summary>
        /// <param name="component">component to get.</param>
        /// <returns>visibility.</returns>
        public static bool QuickGetVisibility(UIElement component)
        {
            if (tableCurrnetVisibility.Contains(component))
            {
                return (bool)tableCurrnetVisibility[component];
            }
            return component.IsVisible;
        }

        /// <summary>
        /// Fills the attribute information.
        /// </summary>
        /// <param name="attributeList">Attribute information list.</param>
        protected override void FillAttributes(IList attributeList)
        {
            base.FillAttributes(attributeList);
            if (!this.isBrowsable)
            {
                attributeList.Add(new BrowsableAttribute(false));
            }
        }

        /// <summary>
        /// Type of component.
        /// </summary>
        public override Type ComponentType
        {
            get { return this.descriptor.ComponentType; }
        }

        /// <summary>
        /// Whether the property will be displayed on the grid in the property browser window.
        /// </summary>
        public override bool IsBrowsable
        {
            get { return this.isBrowsable; }
        }
        
        /// <summary>
        /// Whether the properties read only. 
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.descriptor.IsReadOnly; }
        }

        /// <summary>
        /// Descriptor converter.
        /// </summary>
        public override TypeConverter Converter
        {            
            get { return this.descriptor.Converter; }
        }

        /// <summary>
        /// Property type of the descriptor.
        /// </summary>
        public override Type PropertyType
        {
            get { return this.descriptor.PropertyType; }

        }

        /// <summary>
        /// Determines wheter the value should be reset.
        /// </summary>
        /// <param name="component">The component to determine whether toreset the value.</param>
        /// <returns>True if target component is can reset the value. Otherwise false.</returns>
        public override bool CanResetValue(object component)
        {
            return this.descriptor.CanResetValue(component);
        }

        /// <summary>
        /// Gets the value of specified componene .
        /// </summary>
        /// <param name="component">The component to get its value.</param>
        /// <returns>Value of specified component.</returns>
        public override object GetValue(object component)
        {
            if (this.descriptor.Name == VISIBILITY && tableActualVisibility.ContainsKey(component))
            {
                // For tracked components the grid shows the actual value, not the collapsed state
                // that was forced on the element.
                return tableActualVisibility[component];
            }
            return this.descriptor.GetValue(component);
        }

        /// <summary>
        /// Resets the value.
        /// </summary>
        /// <param name="component">The component to reset.</param>
        public override void ResetValue(object component)
        {
            this.descriptor.ResetValue(component);
        }

        /// <summary>
        /// Set value of specified component.
        /// </summary>
        /// <param name="component">UI Component to set.</param>
        /// <param name="value">Value to set.</param>
        public override void SetValue(object component, object value)
        {
            if (this.descriptor.IsReadOnly)
            {
                return;
            }

            // Bitmap values are always rejected, before any limit check or transaction.
            if (value is Bitmap)
            {
                throw new ArgumentException(Resource.Common.ObservablePropertyDescriptor_CanNotTreatBitmap, Resource.Common.ObservablePropertyDescriptor_Object);
            }
            
            if (DesignerHelper.IsRoot(component))
            {
                if (this.descriptor.Name == "Width")
                {
                    // Only the root canvas is checked against the size limits. The cast assumes a
                    // double value for Width and Height.
                    if ((double)value > Settings.Default.CanvasMaxWidth)
                    {
                        throw new ArgumentException(Resource.Common.CanvasWidth_Exceeds_Limit, this.descriptor.Name);
                    }
                }
                else if (this.descriptor.Name == "Height")
                {
                    if ((double)value > Settings.Default.CanvasMaxHeight)
                    {
                        throw new ArgumentException(Resource.Common.CanvasHeight_Exceeds_Limit, this.descriptor.Name);
                    }
                }
            }

            IDesignerSurface designer = GetDesigner(component);

            // A transaction is created only at the outermost level, outside undo. Otherwise this
            // is null, and the outer transaction owns the commit.
            ITransaction transaction = CreateTransaction(designer);

            try
            {
                UpdateValue(designer, transaction, component, value);
            }
            catch(Exception ex)
            {
                Logger.Instance.Warn("Exception is caught in ObservablePropertyDescriptor.", ex);
                // On failure the open transaction is cancelled, and the exception is then rethrown
                // to the caller.
                if (transaction != null && designer.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// Determines whether the component should serialize value.
        /// </summary>
        /// <param name="component">The component to determine whether to serialize.</param>
        /// <returns>True if the component is assignable from System.Windows.Forms.Control.
        /// Otherwise only determines whether the property descriptor is read only.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            if (component is Control)
            {
                // Windows Forms controls serialize every writable property, not only those the
                // base descriptor reports as changed.
                return !this.descriptor.IsReadOnly;
            }
            return this.descriptor.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Get designer to update.
        /// </summary>
        /// <param name="component">component to update.</param>
        /// <returns>Designer of the component.</returns>
        private IDesignerSurface GetDesigner(object component)
        {
            UIElement uiElement = null;
            Control control = component as Control;
            if (control != null)
            {
                // A Windows Forms control is mapped to its WPF host through its site. The site
                // must be an ICustomSite.
                uiElement = ((ICustomSite)control.Site).Host;
                uiElement.InvalidateVisual();
            }
            else
            {
                uiElement = (UIElement)component;
            }
            return DesignerManager.Instance.GetDesigner(uiElement);
        }

        /// <summary>
        /// Create transaction.
        /// </summary>
        /// <param name="designer">Designer.</param>
        /// <returns>Create a transaction.</returns>
        private ITransaction CreateTransaction(IDesignerSurface designer)
        {
            ITransaction transaction = null;
            // No new transaction is opened while undo is running, so undoing an edit is not
            // recorded as a new change.
            if (!designer.TransactionManager.InTransaction && !designer.CommandInvoker.UndoInProgress)
            {
                transaction = designer.TransactionManager.CreateTransaction("created by " + 
                    "ObservablePropertyDescriptor : " + this.Name);
            }
            return transaction;
        }

        /// <summary>
        /// Update value.
        /// </summary>
        /// <param name="designer">Designer.</param>
        /// <param name="transaction">transaction.</param>
        /// <param name="component">component to update.</param>
        /// <param name="value">Value to update.</param>
        private void UpdateValue(IDesignerSurface designer, ITransaction transaction, object component, object value)
        {
            // The old value is read before the change, so the command and the changed event carry
            // both values.
            object oldValue = GetValue(component);
            designer.OnComponentChanging(component, this);
            
          
            if (this.descriptor.Name == VISIBILITY && tableCurrnetVisibility.ContainsKey(component))
            {
                Visibility visibility = (Visibility)value;
                if ((bool)tableCurrnetVisibility[component])
                {                    
                    this.descriptor.SetValue(component, visibility);
                }
                else
                {
                    // While a component is switched off, it is given Hidden instead of the new
                    // value. The new value still goes into the actual table, so it can be restored
                    // when the component is switched on.
                    this.descriptor.SetValue(component, Visibility.Hidden);
                }
                tableActualVisibility[component] = (Visibility)value;                
            }
            else
            {
                this.descriptor.SetValue(component, value);
            }
            
            ICommadInvoker invoker = designer.CommandInvoker;
            // During undo the command invoker is already replaying, so no new command is recorded.
            if (!invoker.UndoInProgress)
            {                
                ICommand command = new DependencyPropertyCommand(component, this.Name, oldValue, value);
                invoker.Invoke(command);
            }
            
            designer.OnComponentChanged(component, this, oldValue, value);

            // The commit comes last, so the command and the changed event both belong to this
            // transaction.
            if (transaction != null)
            {
                transaction.Commit();
            }
        }
    }
}
