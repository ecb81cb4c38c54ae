namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

    /// <summary>
    /// Create an instance from the information.
    /// </summary>
    public class ComponentInstantiator
    {
        /// <summary>
        /// Designer that this instance is associated with.
        /// </summary>
        private IDesignerSurface designer;

        /// <summary>
        /// Initializes a new instance of the ComponentInstantiator class.
        /// </summary>
        /// <param name="designer">Designer that the information instance is associated with.</param>
        public ComponentInstantiator(IDesignerSurface designer)
        {
            this.designer = designer;
        }

        /// <summary>
        /// Instantiate new Component according to the information.
        /// </summary>
        /// <param name="info">Component information.</param>
        /// <param name="location">Position to instantiate new Component at.</param>
        public void Instantiate(IComponentInformation info, Point location)
        {
            Panel parent;
            // The component is created before the transaction opens, so a failure here is not
            // wrapped in InvalidOperationException.
            UIElement component = info.CreateComponent();

            // If the parent is Visual, don't add to the Component tree
            // Rest of the component, find appropriate component's parent to be appended to the component tree
            if (DesignerHelper.IsVisual(component) || DesignerHelper.IsGroup(component))
            {
                parent = this.designer.RootCanvas;

                // Move Component to Snapped position
                ISnappingService snappingService = designer.ServiceManager.LookUpService<ISnappingService>();
                Point snappedLocation = snappingService.GetSnappingPoint(location);

                Canvas.SetLeft(component, snappedLocation.X);
                Canvas.SetTop(component, snappedLocation.Y);
            }
            else
            {
                parent = this.designer.RootCanvas;
            }

            ITransaction trans = null;

            try
            {
                //transaction start
                trans = this.designer.TransactionManager.CreateTransaction("Instantiates new Component.");

                // Update document model
                // parent is Canvas in building attribute phase, this will rebuild all Nodes.
                ICommand command = new CreateComponentCommand(
                        this.designer,
                        parent,
                        component);
                this.designer.CommandInvoker.Invoke(command);

                // After Commit, InTransaction should be false, so the finally block cancels only a
                // transaction that never committed.
                trans.Commit();
            }
            catch (AbortedProcedureException abortedException)
            {
                // An aborted command is shown as a warning and not rethrown; the finally block
                // then cancels the open transaction.
                MessageBox.Show(abortedException.Message, Common.ExceptionMessage_InstantiationCancelled, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch (Exception exception)
            {
                // Other failures are wrapped with the original as the inner exception; the finally
                // block still runs first and cancels the transaction.
                throw new InvalidOperationException("Fail to instantiate new Component.", exception);
            }
            finally
            {
                if (trans != null && designer.TransactionManager.InTransaction)
                {
                    trans.Cancel();
                }
            }
        }
    }
}
