using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// This class defines an RoutedEventArgs for value changed event.
    /// </summary>
    public class ValueChangedRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The data definition.
        /// </summary>
        private DataDefinition dataDefinition;

        /// <summary>
        /// The value changed routed event args' default constructor.
        /// </summary>
        public ValueChangedRoutedEventArgs()
        {
            // The parameterless constructor leaves RoutedEvent unset, so it must be assigned
            // before the args are raised through RaiseEvent.
            this.dataDefinition = null;
        }

        /// <summary>
        /// The value changed routed event args' constructor.
        /// </summary>
        /// <param name="routedEvent">Routed event.</param>
        public ValueChangedRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent)
        {
            // Constructors that take no data definition leave it null, so handlers must check
            // DataDefinition for null before using it.
            this.dataDefinition = null;
        }

        /// <summary>
        /// The value changed routed event args' constructor.
        /// </summary>
        /// <param name="routedEvent">Routed event.</param>
        /// <param name="source">Source object.</param>
        public ValueChangedRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
            this.dataDefinition = null;
        }

        /// <summary>
        /// The value changed routed event args' constructor.
        /// </summary>
        /// <param name="routedEvent">Routed event.</param>
        /// <param name="source">Source object</param>
        /// <param name="dataDefinition">Data definition</param>
        public ValueChangedRoutedEventArgs(RoutedEvent routedEvent, object source, DataDefinition dataDefinition) : base(routedEvent, source)
        {
            // The definition is stored by reference, so a handler that changes it changes the
            // object the raiser passed in.
            this.dataDefinition = dataDefinition;
        }

        /// <summary>
        /// Gets or sets the data definition.
        /// </summary>
        public DataDefinition DataDefinition
        {
            get
            {
                return this.dataDefinition;
            }

            // The setter lets a handler swap the definition while the event routes, and later
            // handlers on the route see the replaced value.
            set
            {
                this.dataDefinition = value;
            }
        }
    }
}
