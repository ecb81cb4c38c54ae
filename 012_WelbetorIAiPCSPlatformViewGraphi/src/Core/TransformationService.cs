using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Shapes;
using System.ComponentModel.Design.Serialization;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Class that implements APIs for transforming the components
    /// </summary>
    class TransformationService : ITransformationService, IDesignerExtensionService
    {
        #region Private Variables
        
        private IDesignerSurface designer;
        private ComponentChangedEventHandler componentChangedHandler;
        private bool soleTransaction;       

        #endregion Private Variables

        #region Construction

        /// <summary>
        /// Constructor initializes the event handler for component changes
        /// </summary>
        public TransformationService()
        {
            // The delegate is kept in a field so the same instance can be removed again in
            // TransactionManager_TransactionClosing.
            componentChangedHandler = new ComponentChangedEventHandler(designer_ComponentChanged);
        }

        #endregion Construction

        #region ITransformationService Implementation

        #region Properties

        /// <summary>
        /// The designer surface associated with this service
        /// </summary>
        public IDesignerSurface Designer
        {
            get
            {
                return designer;
            }

            set
            {
                // The surface can be set only once, because the handlers wired below would
                // otherwise stay on the old surface and be added a second time.
                if (designer != null)
                {
                    throw new System.InvalidOperationException("DesignerSurface object exists already.");
                }

                // Initialize the event handlers                
                designer = value;
                designer.ComponentAddingEx += new ComponentEventHandlerEx(designer_ComponentAddingEx);
                designer.TransactionManager.TransactionOpened += new TransactionOpenEventHandler(TransactionManager_TransactionOpened);
                designer.TransactionManager.TransactionClosing += new TransactionCloseEventHandler(TransactionManager_TransactionClosing);
            }
        }

        /// <summary>
        /// Get the type of ITransformationService as the service type
        /// </summary>
        public Type ServiceType
        {
            get
            {
                return typeof(ITransformationService);
            }
        }

        #endregion Properties

        #region Methods
        
        #region Common Calculations

        /// <summary>
        /// Calculates the mid-point of the bounding rectangle 
        /// </summary>
        /// <param name="boundingrect">bounding rectangle of the selection</param>
        /// <returns>mid-point of the bounding rect</returns>
        public Point CalculateMidPoint(Rect boundingrect)
        {
            Point midpoint = new Point();
            // This is half the size relative to the rect's own corner, not an absolute canvas
            // point; callers add bounds.X or bounds.Y themselves. Example: a rect at (100,50)
            // sized 40x20 gives (20,10).
            midpoint.X = boundingrect.Width / 2;
            midpoint.Y = boundingrect.Height / 2;
            
            return midpoint;
        } 

        /// <summary>
        /// Calculates the distance of the component to move (distance remains the same for flip and varies according to the angle for rotation)
        /// </summary>
        /// <param name="startpoint"></param>
        /// <param name="midpoint"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public double CalculateDistance(double startpoint, double midpoint, double location)
        {
            double distance = 0;
            // Example: bounds.X 100, midpoint.X 20 and component X 130 give 100 + (20 - 130) =
            // -10.
            distance = startpoint + (midpoint - location);            
            
            return distance;
        } 

        /// <summary>
        /// Calculates the difference between the original location of the component and mid point of the bounding rectangle
        /// </summary>
        /// <param name="startpoint"></param>
        /// <param name="midpoint"></param>
        /// <param name="component"></param>
        /// <returns></returns>
        public Point CalculateRotationDistance(Point startpoint, Point midpoint, UIElement component)
        {
            Point pos = new Point(0, 0);
            Point location = new Point();
            Size size = new Size();

            Rect rect = DesignerHelper.GetRect(component);
            
            size = rect.Size;
            location = rect.Location;

            // The component centre is measured against the selection centre, offset by the bounds
            // origin; the result is passed as the RotateAt centre in the component's own frame.
            pos.X = startpoint.X + (midpoint.X - (location.X + size.Width / 2));
            pos.Y = startpoint.Y + (midpoint.Y - (location.Y + size.Height / 2));

            return pos;
        } 

        /// <summary>
        /// Check if the component can be rotated, for group this returns false, for the individual component, Transform that support the rotation will return true
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <returns>true or false</returns>
        public bool CanRotate(UIElement component)
        {
            if (DesignerHelper.IsGroup(component))
            {
                // A group with no children reports true, since the loop never runs.
                bool status = true;

                Panel groupComp = (Panel)component;
                if (groupComp.Children.Count > 0)
                {
                    for (int i = 0; i < groupComp.Children.Count; i++)
                    {
                        // One child that cannot rotate makes the whole group non-rotatable.
                        status = CanRotate(groupComp.Children[i]);
                        if (!status)
                        {
                            break;
                        }
                    }
                }

                return status;
            }
            else
            {
                return TransformsHelper.SupportsRotation(component);
            }
        }

        /// <summary>
        /// Check if the component is a shape component (like Line, Ellipse or Rectangle), this is meant for Flip to check since Text components are also UIElements and we need to flip only shapes
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <returns></returns>
        public bool IsShape(UIElement component)
        {
            // As with CanRotate, an empty group counts as a shape.
            bool status = true;

            if (DesignerHelper.IsGroup(component))
            {
                Panel groupComp = (Panel)component;
                if (groupComp.Children.Count > 0)
                {
                    for (int i = 0; i < groupComp.Children.Count; i++)
                    {
                        status = IsShape(groupComp.Children[i]);
                        if (!status)
                        {
                            break;
                        }
                    }
                }
            }
            else if (component is Shape)
            {
                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Apply the new transform operation passed as group matrix, for the accumulated transforms 
        /// </summary>
        /// <param name="listComponents">List of selected UIElements</param>
        /// <param name="groupMatrix">Transform matrix, ie combined from the selection (for multiple selection)</param>
        public void ApplyTransform(List<UIElement> listComponents, Matrix groupMatrix)
        {
            // Check for identity, skip if it is
            if (!groupMatrix.IsIdentity)
            {
                // These are angles in degrees taken from the matrix. Both Acos and Asin return NaN
                // when the entry is outside [-1,1].
                double cos = Math.Acos(groupMatrix.M11) * (180 / Math.PI);
                double sin = Math.Asin(groupMatrix.M12) * (180 / Math.PI);

                // A determinant of exactly -1 marks a mirror, such as a flip with no scaling. The
                // exact floating comparisons here and below match only clean matrices.
                if (groupMatrix.Determinant == -1)
                {
                    // Flip Horizontal or Vertical
                    // Condition for horizontal flip is true
                    if (cos == 0 && groupMatrix.M22 == -1)
                    {
                        ApplyFlipRotate(listComponents, cos, 1, -1, true);
                    }
                    // This condition for vertical flip is true
                    else                    
                    {
                        ApplyFlipRotate(listComponents, sin, -1, 1, true);
                    }
                }
                else
                {
                    // normal rotate transform 
                    if (cos == 180)
                    {
                        // Only a cos angle of 180 can tell a half turn apart, since Asin gives 0
                        // both for no turn and for 180 degrees.
                        PrepareForRotation(listComponents, cos);
                    }
                    else
                    {
                        PrepareForRotation(listComponents, sin);
                    }
                }
            }
        }        

        /// <summary>
        /// Apply the transform setting on the UIElement, this may be called by Flip and Rotate based on the request and calcuations
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="currentPosition">Location where the UIRelement</param>
        /// <param name="newTransform">new transform or the calculated transform calculated</param>
        /// <param name="directSetting">true or false (for undo or redo operation this flag will be true)</param>
        private void ApplyNewTransform(UIElement component, Point currentPosition, Transform newTransform, bool directSetting)
        {
            // The origin is reset to (0,0) so the element renders only through the matrix. The
            // centre shift is instead given to CalculateTransformAdjustment as (0.5,0.5) and added
            // to the position.
            component.RenderTransformOrigin = new Point(0, 0);
            Point transformAdjustment = TransformsHelper.CalculateTransformAdjustment(DesignerHelper.GetSize(component), new Point(0.5, 0.5), component.RenderTransform, newTransform);

            // calculate the new location for the component
            double newX = currentPosition.X + transformAdjustment.X;
            double newY = currentPosition.Y + transformAdjustment.Y;

            // On the direct path the value is set with no descriptor, so no change notification is
            // raised. Otherwise PropertyDescriptor.SetValue is used so the designer records the
            // change for undo.
            if (directSetting)
            {
                Canvas.SetLeft(component, newX);
                Canvas.SetTop(component, newY);

                // Set RenderTransform
                component.RenderTransform = newTransform;
            }
            else
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(component);

                // The descriptor name "Canvas.Left" depends on a custom type descriptor; Find
                // returns null when there is none, and SetValue then throws.
                PropertyDescriptor descriptor = props.Find("Canvas.Left", true);
                descriptor.SetValue(component, newX);
                descriptor = props.Find("Canvas.Top", true);
                descriptor.SetValue(component, newY);

                // Set RenderTransform
                descriptor = props.Find("RenderTransform", true);
                descriptor.SetValue(component, newTransform);
            }
        }
        
        /// <summary>
        /// Set the new position for the component
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="position">new position for the component</param>
        /// <param name="directSetting">true or false (for undo or redo operation this flag will be true)</param>
        private void SetNewPosition(UIElement component, Point position, bool directSetting)
        {
            if (directSetting)
            {
                Canvas.SetLeft(component, position.X);
                Canvas.SetTop(component, position.Y);
            }
            else
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(component);

                PropertyDescriptor descriptor = props.Find("Canvas.Left", true);
                descriptor.SetValue(component, position.X);
                descriptor = props.Find("Canvas.Top", true);
                descriptor.SetValue(component, position.Y);
            }
        }

        #endregion Common Calculations

        #region Flip Calculations

        /// <summary>
        /// Prepare to flip the component
        /// </summary>
        /// <param name="allSelectedComponents">all selected UIElements</param>
        /// <param name="scalex">scale operation on the X-axis (-1 or 1)</param>
        /// <param name="scaley">scale operation on the Y-axis (-1 or 1)</param>
        public void PrepareForFlipping(List<UIElement> allSelectedComponents, double scalex, double scaley)
        {
            ITransaction transaction = null;
            // This is a field, not a local, so it is reset on every call to avoid a commit left
            // over from an earlier call.
            soleTransaction = false;
            
            if (allSelectedComponents.Count >= 1)
            {
                // get the list of selected elements
                List<UIElement> selection = allSelectedComponents;

                // Get the bounding rect for the selection
                Rect bounds = DesignerHelper.GetRect(selection.GetEnumerator());
                Point midpoint = CalculateMidPoint(bounds);                

                // As we are not doing a transaction, we have to do it manually.
                if (!designer.TransactionManager.InTransaction && !designer.CommandInvoker.UndoInProgress)
                {
                    transaction = designer.TransactionManager.CreateTransaction("Flip the selected shape components.");
                    soleTransaction = true;
                }

                try
                {
                    if (selection.Count >= 1)
                    {
                        foreach (UIElement comp in selection)
                        {
                            // Reposition the component new location for the component
                            double distx = CalculateDistance(bounds.X, midpoint.X, DesignerHelper.GetRect(comp).X);
                            double disty = CalculateDistance(bounds.Y, midpoint.Y, DesignerHelper.GetRect(comp).Y);
                            // Reposition runs before Flip, and both read the current
                            // RenderTransform; swapping them would compute the position from the
                            // already flipped matrix.
                            Point location = Reposition(comp, scalex, scaley, distx, disty);
                            
                            // Flip the component
                            if (IsShape(comp))
                            {
                                Flip(comp, location, scalex, scaley, false);
                            }
                            else
                            {
                                // Reposition non-shape components
                                SetNewPosition(comp, location, false);
                            }
                        }
                    }

                    if (soleTransaction)
                    {
                        transaction.Commit();
                    }
                }
                catch
                {
                    // Cancel runs only when this call created the transaction; a transaction owned
                    // by the caller is left for the caller to roll back.
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Prepare to flip the component
        /// </summary>
        /// <param name="component">individual UIElements</param>
        /// <param name="currentPosition">point specified for the component to be transformed</param>
        /// <param name="scalex">scale operation on the X-axis (-1 or 1)</param>
        /// <param name="scaley">scale operation on the Y-axis (-1 or 1)</param>
        /// <param name="temp"> if true, will create a new matrix based on the current RenderTransform maintaining other transform values </param>
        private void Flip(UIElement component, Point currentPosition, double scalex, double scaley, bool temp)
        {
            Matrix transformMatrix;
            // The cast assumes RenderTransform is a MatrixTransform; any other Transform type
            // throws InvalidCastException.
            MatrixTransform oldTransform = (MatrixTransform)component.RenderTransform;
            MatrixTransform newTransform;

            // Fill the new matrix transform
            transformMatrix = new Matrix(oldTransform.Matrix.M11, oldTransform.Matrix.M12, oldTransform.Matrix.M21, oldTransform.Matrix.M22, oldTransform.Matrix.OffsetX, oldTransform.Matrix.OffsetY);
            transformMatrix.Scale(scalex, scaley);
            newTransform = new MatrixTransform(transformMatrix);

            // Apply the New Transform
            ApplyNewTransform(component, currentPosition, newTransform, temp);
        }

        /// <summary>
        /// Calculate new position of the component based on the current position and scale values for the transformation
        /// </summary>
        /// <param name="component">individual UIElements</param>
        /// <param name="scalex">scale operation on the X-axis (-1 or 1)</param>
        /// <param name="scaley">scale operation on the Y-axis (-1 or 1)</param>
        /// <param name="centerx">flip point in the X-axis</param>
        /// <param name="centery">flip point in the Y-axis</param>
        /// <returns>new position defined as the point for the Flip operation</returns>
        private Point Reposition(UIElement component, double scalex, double scaley, double centerx, double centery)
        {
            Matrix transformMatrix;
            double posx = 0;
            double posy = 0;

            Rect bounds = DesignerHelper.GetRect(component);
            MatrixTransform oldTransform = (MatrixTransform)component.RenderTransform;
            transformMatrix = new Matrix(oldTransform.Matrix.M11, oldTransform.Matrix.M12, oldTransform.Matrix.M21, oldTransform.Matrix.M22, oldTransform.Matrix.OffsetX, oldTransform.Matrix.OffsetY);

            // ScaleAt around the per-component centre puts the mirror shift into OffsetX/Y, which
            // is then added to the current Left/Top.
            transformMatrix.ScaleAt(scalex, scaley, centerx, centery);

            // Exactly one of scalex or scaley is expected to be -1. When both are, the X branch
            // overrides the Y one; when neither is, the position collapses to the matrix offset
            // alone.
            if (scaley == -1)
            {
                posx = Canvas.GetLeft(component);
                posy = Canvas.GetTop(component) - bounds.Height;
            }

            if (scalex == -1)
            {
                posx = Canvas.GetLeft(component) - bounds.Width;
                posy = Canvas.GetTop(component);
            }

            return new Point(posx + transformMatrix.OffsetX, posy + transformMatrix.OffsetY);
        }

        #endregion Flip Calculations

        #region Rotate Calculations

        /// <summary>
        /// Prepare to rotate the components
        /// </summary>
        /// <param name="selectedComponents">all selected UIElements</param>
        /// <param name="angle">angle defined by the user meant for transformation</param>
        public void PrepareForRotation(List<UIElement> selectedComponents, double angle)
        {
            ITransaction transaction = null;
            soleTransaction = false;
            
            if (selectedComponents.Count >= 1)
            {
                // Get the bounding rect for the selection
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                Point midpoint = CalculateMidPoint(bounds);

                // As we are not doing a transaction, we have to do it manually.
                if (!designer.TransactionManager.InTransaction && !designer.CommandInvoker.UndoInProgress)
                {
                    transaction = designer.TransactionManager.CreateTransaction("Rotate the component.");
                    soleTransaction = true;
                }

                try
                {
                    foreach (UIElement comp in selectedComponents)
                    {
                        // Reposition the component if exception for the text components
                        Point distance = CalculateRotationDistance(bounds.Location, midpoint, comp);
                        Point newpos = GetRotatedPosition(comp, angle, distance.X, distance.Y);

                        // Rotate the shape component, other components will be repositioned accordingly.
                        if (CanRotate(comp))
                        {
                            Rotate(comp, newpos, angle, false);
                        }
                        else
                        {
                            SetNewPosition(comp, newpos, false);
                        }
                    }

                    if (soleTransaction)
                    {
                        transaction.Commit();
                    }
                }
                catch
                {
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Calculate new position of the component based on the current position and angle
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="currentPosition">point specified for the component to be transformed</param>
        /// <param name="angle">angle defined by the user meant for transformation</param>
        /// <param name="temp"> if true, will create a new matrix based on the current RenderTransform maintaining other transform values if any</param>
        private void Rotate(UIElement component, Point currentPosition, double angle, bool temp)
        {
            Matrix transformMatrix;
            MatrixTransform oldTransform = (MatrixTransform)component.RenderTransform;
            MatrixTransform newTransform;

            // Fill the new matrix transform
            transformMatrix = new Matrix(oldTransform.Matrix.M11, oldTransform.Matrix.M12, oldTransform.Matrix.M21, oldTransform.Matrix.M22, oldTransform.Matrix.OffsetX, oldTransform.Matrix.OffsetY);
            transformMatrix.Rotate(angle);
            newTransform = new MatrixTransform(transformMatrix);

            // Apply the New Transform
            ApplyNewTransform(component, currentPosition, newTransform, temp);
        }

        /// <summary>
        /// Calculate new position of the component based on the current position and angle
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="angle">angle defined by the user meant for transformation</param>
        /// <param name="centerx">rotate point in the X-axis</param>
        /// <param name="centery">rotate point in the Y-axis</param>
        /// <returns>position after calculation and matrix transform</returns>
        private Point GetRotatedPosition(UIElement component, double angle, double centerx, double centery)
        {
            Matrix transformMatrix;
            double posx = 0;
            double posy = 0;                        

            MatrixTransform oldTransform = (MatrixTransform)component.RenderTransform;
            transformMatrix = new Matrix(oldTransform.Matrix.M11, oldTransform.Matrix.M12, oldTransform.Matrix.M21, oldTransform.Matrix.M22, oldTransform.Matrix.OffsetX, oldTransform.Matrix.OffsetY);
            // RotateAt leaves the rotation-induced shift in OffsetX/Y, which is then added to the
            // current Canvas position to give the new location.
            transformMatrix.RotateAt(angle, centerx, centery);
            posx = Canvas.GetLeft(component);
            posy = Canvas.GetTop(component);            

            return new Point(posx + transformMatrix.OffsetX, posy + transformMatrix.OffsetY);            
        }

        #endregion Rotate Calculations

        #region Align Calculations

        /// <summary>
        /// To Align the Components (multiple selected)
        /// use AlignmentOptions option to determine the criteria
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        /// <param name="option">AlignmentOptions criteria for Alignment</param>
        public void AlignComponents(List<UIElement> selectedComponents, AlignmentOptions option)
        {
            switch (option)
            {
                case AlignmentOptions.AlignTop:
                    AlignTop(selectedComponents);
                    break;

                case AlignmentOptions.AlignMiddle:
                    AlignMiddle(selectedComponents);
                    break;

                case AlignmentOptions.AlignBottom:
                    AlignBottom(selectedComponents);
                    break;

                case AlignmentOptions.AlignLeft:
                    AlignLeft(selectedComponents);
                    break;

                case AlignmentOptions.AlignCenter:
                    AlignCenter(selectedComponents);
                    break;

                case AlignmentOptions.AlignRight:
                    AlignRight(selectedComponents);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// To align the components on top
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignTop(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;
            // Alignment always opens its own transaction without checking InTransaction, unlike
            // flip and rotate.
            transaction = designer.TransactionManager.CreateTransaction("Align the components on top");

            try
            {
                PropertyDescriptor descriptor;
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Top", true);

                    // The difference between Canvas.Top and the rendered rect top is kept, so a
                    // rotated element's visual edge lines up rather than its layout position.
                    descriptor.SetValue(component, bounds.Y + (Canvas.GetTop(component) - rect.Y));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// To align the components in the middle
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignMiddle(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;            
            PropertyDescriptor descriptor;
            Point midpoint = new Point(0, 0);
            Point location = new Point(0, 0);
            transaction = designer.TransactionManager.CreateTransaction("Align the components in the middle");

            try
            {                
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                midpoint = CalculateMidPoint(bounds);
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    // This is the top that centres this component on the selection's horizontal
                    // midline.
                    location.Y = (bounds.Y + midpoint.Y) - (rect.Height / 2);
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Top", true);

                    descriptor.SetValue(component, location.Y + (Canvas.GetTop(component) - rect.Y));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// To align the components on the bottom
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignBottom(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;
            Point midpoint = new Point(0, 0);
            PropertyDescriptor descriptor;
            Point location = new Point(0, 0);
            transaction = designer.TransactionManager.CreateTransaction("Align the components on the bottom");                  
            
            try
            {
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                midpoint = CalculateMidPoint(bounds);
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    location.Y = bounds.Y + bounds.Height;
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Top", true);

                    // This puts the component's rendered bottom edge at the selection's bottom.
                    descriptor.SetValue(component, (location.Y - rect.Height) + (Canvas.GetTop(component) - rect.Y));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// To align the components on the left
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignLeft(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;
            transaction = designer.TransactionManager.CreateTransaction("Align the components on the left");

            try
            {
                PropertyDescriptor descriptor;
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Left", true);

                    descriptor.SetValue(component, bounds.X + (Canvas.GetLeft(component) - rect.X));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// To align the components in the center
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignCenter(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;
            PropertyDescriptor descriptor;
            Point midpoint = new Point(0, 0);
            Point location = new Point(0, 0);
            transaction = designer.TransactionManager.CreateTransaction("Align the components in the center");

            try
            {                
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                midpoint = CalculateMidPoint(bounds);
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    location.X = (bounds.X + midpoint.X) - (rect.Width / 2);
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Left", true);

                    descriptor.SetValue(component, location.X + (Canvas.GetLeft(component) - rect.X));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// To align the components on the right
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void AlignRight(List<UIElement> selectedComponents)
        {
            ITransaction transaction = null;
            Point midpoint = new Point(0, 0);
            PropertyDescriptor descriptor;
            Point location = new Point(0, 0);
            transaction = designer.TransactionManager.CreateTransaction("Align the components on the right");                        

            try
            {
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                midpoint = CalculateMidPoint(bounds);
                foreach (UIElement component in selectedComponents)
                {
                    Rect rect = DesignerHelper.GetRect(component);
                    location.X = bounds.X + bounds.Width;
                    descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Left", true);

                    // This puts the component's rendered right edge at the selection's right edge.
                    descriptor.SetValue(component, (location.X - rect.Width) + (Canvas.GetLeft(component) - rect.X));
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        #endregion Align Calculations

        #region Distribute Calculations

        /// <summary>
        /// To Distribute the selected components
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        /// <param name="option">Distribution option - Horizontal or Vertical</param>
        public void DistributeComponents(List<UIElement> selectedComponents, DistributionOptions option)
        {
            switch (option)
            {
                case DistributionOptions.DistributeHorizontal:
                    DistributeHorizontal(selectedComponents);
                    break;

                case DistributionOptions.DistributeVertical:
                    DistributeVertical(selectedComponents);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Distribution of Selected components in Vertical
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void DistributeVertical(List<UIElement> selectedComponents)
        {
            LocationComparer comparer = new LocationComparer(SortingOrder.Asc, false);
            ITransaction transaction = null;
            PropertyDescriptor descriptor;

            double top = 0;
            double bottom = 0;
            double oldMid = 0;
            double mid = 0;
            double per = 0;
            double val = 0;
            double location = 0;

            // Sort the list via the LocationComparer
            selectedComponents.Sort(comparer);
            Rect topCompRect = DesignerHelper.GetRect(selectedComponents[0]);
            Rect bottomCompRect = DesignerHelper.GetRect(selectedComponents[selectedComponents.Count - 1]);

            // find where we can fit the component in between the first and the last components in the selection
            top = topCompRect.Y + topCompRect.Height / 2;
            bottom = bottomCompRect.Y + bottomCompRect.Height / 2;
            // With one selected component the divisor is zero and per becomes NaN or Infinity; an
            // empty list throws at the index above. With two components the loop body never runs.
            per = (bottom - top) / (selectedComponents.Count - 1);

            transaction = designer.TransactionManager.CreateTransaction("Distribute the components vertically");                

            try
            {
                // Store the value of the Midpoint of first component which will be subtracted by each second to subsequent components for the adjustment
                oldMid = top;

                // The first and last components are anchors and are never moved; only the inner
                // ones are spaced.
                for (int i = 1; i < selectedComponents.Count - 1; i++)
                {
                    Rect rect = DesignerHelper.GetRect(selectedComponents[i]);

                    mid = rect.Y + rect.Height / 2;
                    val = mid - oldMid;

                    // The exact equality test skips a component whose centre is already one step
                    // after the running centre. Example: top 0, bottom 90 and four components give
                    // per 30; a centre at 25 moves by +5.
                    if (val != per) // If the two components are not already are not in between the previous and the last, then only position
                    {
                        // position the component
                        val = per - val;
                        location = rect.Y + val;
                        descriptor = TypeDescriptor.GetProperties(selectedComponents[i]).Find("Canvas.Top", true);

                        descriptor.SetValue(selectedComponents[i], location + (Canvas.GetTop(selectedComponents[i]) - rect.Y));
                    }

                    // The expected centre advances by a fixed step, so later moves do not depend
                    // on where earlier components ended up.
                    oldMid += per;
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        /// <summary>
        /// Distribution of Selected components in Horizontal
        /// </summary>
        /// <param name="selectedComponents">List of fselected UIElements</param>
        private void DistributeHorizontal(List<UIElement> selectedComponents)
        {
            LocationComparer comparer = new LocationComparer(SortingOrder.Asc, true);
            ITransaction transaction = null;
            PropertyDescriptor descriptor;

            double left = 0;
            double right = 0;
            double per = 0;
            double mid = 0;
            double oldMid = 0;
            double val = 0;
            double location = 0;

            // Sort the list via the LocationComparer
            selectedComponents.Sort(comparer);
            Rect topCompRect = DesignerHelper.GetRect(selectedComponents[0]);
            Rect bottomCompRect = DesignerHelper.GetRect(selectedComponents[selectedComponents.Count - 1]);

            // find where we can fit the component in between the first and the last components in the selection
            left = topCompRect.X + topCompRect.Width / 2;
            right = bottomCompRect.X + bottomCompRect.Width / 2;
            per = (right - left) / (selectedComponents.Count - 1);

            transaction = designer.TransactionManager.CreateTransaction("Distribute the components horizontally");            

            try
            {
                // Store the value of the Midpoint of first component which will be subtracted by each second to subsequent components for the adjustment
                oldMid = left;

                for (int i = 1; i < selectedComponents.Count - 1; i++)
                {
                    Rect rect = DesignerHelper.GetRect(selectedComponents[i]);

                    mid = rect.X + rect.Width / 2;
                    val = mid - oldMid;

                    // If the two components are not already are not in between the previous and the last, then only position
                    if (val != per) 
                    {
                        // position the component
                        val = per - val;
                        location = rect.X + val;
                        descriptor = TypeDescriptor.GetProperties(selectedComponents[i]).Find("Canvas.Left", true);

                        descriptor.SetValue(selectedComponents[i], location + (Canvas.GetLeft(selectedComponents[i]) - rect.X));
                    }

                    oldMid += per;
                }

                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                }
                throw;
            }
        }

        #endregion Distribute Calculations
        
        #region Alignment Calculations

        /// <summary>
        /// Apply the flip and rotate together with the undo operation
        /// </summary>
        /// <param name="selectedComponents">list of selected UIElements</param>
        /// <param name="angle">angle defined by the user meant for transformation</param>
        /// <param name="scalex">scale operation on the X-axis (-1 or 1)</param>
        /// <param name="scaley">scale operation on the Y-axis (-1 or 1)</param>
        /// <param name="temp">create a new matrix based on the current RenderTransform maintaining other transform values if any</param>
        public void ApplyFlipRotate(List<UIElement> selectedComponents, double angle, double scalex, double scaley, bool temp)
        {
            // Each component's pre-operation location and transform are recorded, so the whole
            // combined change can be set through descriptors as one recorded step.
            Dictionary<UIElement, Point> oldLocationContainer = new Dictionary<UIElement, Point>();
            Dictionary<UIElement, MatrixTransform> oldMatrixTransformContainer = new Dictionary<UIElement, MatrixTransform>();

            if (selectedComponents.Count >= 1)
            {
                // Rotate runs before flip, and both fill and read the same dictionaries; a
                // duplicate element in the list makes Add throw.
                ApplyRotate(selectedComponents, angle, oldLocationContainer, oldMatrixTransformContainer, temp);
                ApplyFlip(selectedComponents, oldLocationContainer, oldMatrixTransformContainer, temp, scalex, scaley);
            }
        }

        /// <summary>
        /// Apply the rotation of the individual component during flip and rotate operation as a rotation set to RenderTransform of the UI element
        /// </summary>
        /// <param name="selectedComponents">all selected UIElements</param>
        /// <param name="angle">angle defined by the user meant for transformation</param>
        /// <param name="oldLocationContainer">old location of the UIElement</param>
        /// <param name="oldMatrixTransformContainer">old transform of the UIElement</param>
        /// <param name="temp">create a new matrix based on the current RenderTransform maintaining other transform values </param>
        public void ApplyRotate(List<UIElement> selectedComponents, double angle, Dictionary<UIElement, Point> oldLocationContainer, Dictionary<UIElement, MatrixTransform> oldMatrixTransformContainer, bool temp)
        {
            if (selectedComponents.Count >= 1)
            {
                UIElement component;
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                Point midpoint = CalculateMidPoint(bounds);

                foreach (UIElement comp in selectedComponents)
                {
                    component = comp;

                    // store the old location and transform
                    Point oldLocation = new Point(Canvas.GetLeft(component), Canvas.GetTop(component));
                    MatrixTransform oldTransform = new MatrixTransform(component.RenderTransform.Value);

                    oldLocationContainer.Add(component, oldLocation);
                    oldMatrixTransformContainer.Add(component, oldTransform);

                    // Reposition the component if exception for the text components
                    Point distance = CalculateRotationDistance(bounds.Location, midpoint, component);
                    Point newpos = GetRotatedPosition(component, angle, distance.X, distance.Y);

                    // Rotate the shape component, other components will be repositioned accordingly.
                    if (CanRotate(component) && !(component is IConnector))
                    {
                        Rotate(component, newpos, angle, temp);
                    }
                    else
                    {
                        SetNewPosition(component, newpos, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Apply the transformation operation with the flip, custom code to apply differently from the other methods which accumulates the operation to the RenderTransform property 
        /// Here we do not want to apply the accumulated operation of the flip instead set the old location and render transform with Flip operation
        /// </summary>
        /// <param name="selectedComponents">all selected UIElements</param>
        /// <param name="oldLocationContainer">old location of the UIElement</param>
        /// <param name="oldMatrixTransformContainer">old transform of the UIElement</param>
        /// <param name="temp">create a new matrix based on the current RenderTransform maintaining other transform values </param>
        /// <param name="scalex">scale operation on the X-axis (-1 or 1)</param>
        /// <param name="scaley">scale operation on the Y-axis (-1 or 1)</param>
        public void ApplyFlip(List<UIElement> selectedComponents, Dictionary<UIElement, Point> oldLocationContainer, Dictionary<UIElement, MatrixTransform> oldMatrixTransformContainer, bool temp, double scalex, double scaley)
        {
            if (selectedComponents.Count >= 1)
            {
                UIElement component;
                Rect bounds = DesignerHelper.GetRect(selectedComponents.GetEnumerator());
                Point midpoint = CalculateMidPoint(bounds);

                foreach (UIElement comp in selectedComponents)
                {
                    component = comp;
                    double distx = CalculateDistance(bounds.X, midpoint.X, DesignerHelper.GetRect(component).X);
                    double disty = CalculateDistance(bounds.Y, midpoint.Y, DesignerHelper.GetRect(component).Y);

                    Point location = Reposition(component, scalex, scaley, distx, disty);

                    if (IsShape(component) && !(component is IConnector))
                    {
                        Flip(component, location, scalex, scaley, temp);
                    }
                    else
                    {
                        SetNewPosition(component, location, temp);
                    }

                    Point currentLocation = new Point(Canvas.GetLeft(component), Canvas.GetTop(component));
                    MatrixTransform currentTransform = new MatrixTransform(component.RenderTransform.Value);

                    Point oldLocation = oldLocationContainer[component];
                    MatrixTransform oldTransform = oldMatrixTransformContainer[component];

                    // set the old location and transform after calculation
                    Canvas.SetLeft(component, oldLocation.X);
                    Canvas.SetTop(component, oldLocation.Y);
                    component.RenderTransform = oldTransform;

                    SetTransformValues(component, currentLocation, currentTransform);
                }
            }           
        }

        /// <summary>
        /// Set transform and location values for the individual component
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="location">location to set</param>
        /// <param name="transform">transform to set</param>
        private void SetTransformValues(UIElement component, Point location, MatrixTransform transform)
        {
            // The origin is set to (0,0) because the position already includes the centre shift;
            // any other origin would move the element again.
            component.RenderTransformOrigin = new Point(0, 0);

            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Left", true);
            descriptor.SetValue(component, location.X);
            descriptor = TypeDescriptor.GetProperties(component).Find("Canvas.Top", true);
            descriptor.SetValue(component, location.Y);
            descriptor = TypeDescriptor.GetProperties(component).Find("RenderTransform", true);
            descriptor.SetValue(component, transform);
        }

        #endregion Alignment Calculations
        
        #endregion Methods

        #endregion ITransformationService Implementation

        #region Private Methods and Event Handlers

        /// <summary>
        /// Transformation Service transaction-open event handler.  Sets up a component changed listener.
        /// This logic works for undo operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TransactionManager_TransactionOpened(object sender, TransactionOpenEventArgs args)
        {
            // The handler is attached only while a transaction is open, so size compensation runs
            // only for changes recorded in a transaction, including those replayed by undo and
            // redo.
            designer.ComponentChanged += componentChangedHandler;
        }

        /// <summary>
        /// Transformation Service transaction-close event handler.  Tears down the component changed listener.
        /// This logic works for undo operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TransactionManager_TransactionClosing(object sender, TransactionCloseEventArgs args)
        {
            // Detaching here pairs with the attach on open; a transaction that never raises
            // closing would leave the handler attached and the next open would add it a second
            // time.
            designer.ComponentChanged -= componentChangedHandler;
        }

        /// <summary>
        /// Handling full transform adjustment of the components being added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void designer_ComponentAddingEx(object sender, ComponentEventArgsEx args)
        {
            foreach (UIElement component in args.Components)
            {
                // Initial calc from deserialization
                if (component.RenderTransform != null)
                {
                    Matrix newTransform = component.RenderTransform.Value;

                    if (!newTransform.IsIdentity)
                    {
                        // A non-zero origin means the stored offset was built around that origin;
                        // the offset is re-derived for origin (0,0) and the shift moves to
                        // Canvas.Left/Top, so the element stays where it was drawn once the origin
                        // is reset below.
                        if (component.RenderTransformOrigin.X != 0 || component.RenderTransformOrigin.Y != 0)
                        {
                            // Need to handle case where RenderTransformOrigin is specified.  Since RenderTransformOrigin
                            // is not serializable, check for non-default value of (0,0).
                            //
                            // Deserialized, the OffsetX, OffsetY in component.RenderTransform.Value are the top left
                            // of the rotated component. We need to calculate the top left of the unrotated component,
                            // which is used with the RenderTransformOrigin to calc component.RenderTransform.Value

                            // Since we already have the transform, reverse it so as to use CalculateTransformAdjustment.
                            // Create a transform with just the offset information.
                            Matrix transformMatrix = Matrix.Identity;
                            transformMatrix.OffsetX = newTransform.OffsetX;
                            transformMatrix.OffsetY = newTransform.OffsetY;

                            // Now, calculate point to translate by
                            Point transformAdjustment = TransformsHelper.CalculateTransformAdjustment(DesignerHelper.GetSize(component), component.RenderTransformOrigin, new MatrixTransform(transformMatrix), component.RenderTransform);

                            Canvas.SetLeft(component, Canvas.GetLeft(component) + transformAdjustment.X);
                            Canvas.SetTop(component, Canvas.GetTop(component) + transformAdjustment.Y);

                            // Reset the origin to default since already accounted for transforms
                            component.RenderTransformOrigin = new Point(0, 0);
                        }

                        // We need to handle the case where components may not start at the origin.  Since rotation
                        // is calculated around the origin, when this occurs, the component must be appropriately moved
                        if (newTransform.OffsetX != 0 || newTransform.OffsetY != 0)
                        {
                            Canvas.SetLeft(component, Canvas.GetLeft(component) + newTransform.OffsetX);
                            Canvas.SetTop(component, Canvas.GetTop(component) + newTransform.OffsetY);

                            newTransform.OffsetX = 0;
                            newTransform.OffsetY = 0;
                            component.RenderTransform = new MatrixTransform(newTransform);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handling position adjustment as part of resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void designer_ComponentChanged(object sender, ComponentChangedEventArgs args)
        {
            UIElement component = args.Component as UIElement;
            // args.Member is dereferenced without a check, so a change event with no member throws
            // here.
            String memberName = args.Member.Name;

            if (component == null ||
                DesignerHelper.IsNonVisual(component) ||
                DesignerHelper.IsRoot(component))
            {
                return;
            }

            // Nothing more to do in these cases
            if (component.RenderTransform.Value.IsIdentity ||
                (component.RenderTransformOrigin.X == 0 && component.RenderTransformOrigin.Y == 0))
            {
                return;
            }

            double widthChange = 0;
            double heightChange = 0;

            if (memberName.Equals(FrameworkElement.WidthProperty.Name) ||
                memberName.Equals("ShapeWidth"))
            {
                // Size may change and distort position, adjust
                if (!double.IsNaN((double)args.OldValue) &&
                    !double.IsNaN((double)args.NewValue))
                {
                    widthChange = (double)args.NewValue - (double)args.OldValue;
                }
            }
            else if (memberName.Equals(FrameworkElement.HeightProperty.Name) ||
                     memberName.Equals("ShapeHeight"))
            {
                // Size may change and distort position, adjust
                if (!double.IsNaN((double)args.OldValue) &&
                    !double.IsNaN((double)args.NewValue))
                {
                    heightChange = (double)args.NewValue - (double)args.OldValue;
                }
            }
            else
            {
                // Not a size change event, bail
                return;
            }

            HandleComponentSizeChange(component, widthChange, heightChange);
        }

        /// <summary>
        /// Handle the change in the component size
        /// </summary>
        /// <param name="component">individual UIElement</param>
        /// <param name="widthChange">change in the width causing the change</param>
        /// <param name="heightChange">change in the height causing the change</param>
        private void HandleComponentSizeChange(UIElement component, double widthChange, double heightChange)
        {
            // The origin point moves by (dW*ox, dH*oy) in local space; when the transform maps it
            // elsewhere, the element drifts. The difference is taken off Left/Top to keep the
            // origin's rendered spot fixed. Example: a 90 degree rotation with origin (0.5,0.5)
            // and a width growth of 20 gives calculated (10,0) and transformed (0,10), so Left
            // grows by 10 and Top shrinks by 10.
            Point origin = component.RenderTransformOrigin;
            Point calculated = new Point(widthChange * origin.X, heightChange * origin.Y);
            Point transformed = component.RenderTransform.Transform(calculated);

            // Calculate position adjustment
            calculated.X -= transformed.X;
            calculated.Y -= transformed.Y;

            PropertyDescriptorCollection componentProperties = TypeDescriptor.GetProperties(component);

            if (calculated.X != 0)
            {
                double newX = Canvas.GetLeft(component) - calculated.X;
                PropertyDescriptor xPositionDescriptor = componentProperties.Find("Canvas.Left", false);
                xPositionDescriptor.SetValue(component, newX);
            }

            if (calculated.Y != 0)
            {
                double newY = Canvas.GetTop(component) - calculated.Y;
                PropertyDescriptor yPositionDescriptor = componentProperties.Find("Canvas.Top", false);
                yPositionDescriptor.SetValue(component, newY);
            }
        }

        #endregion Private Methods and Event Handlers
    }
}
