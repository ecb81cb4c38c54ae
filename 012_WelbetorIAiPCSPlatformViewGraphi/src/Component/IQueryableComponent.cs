namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Used to query the component's current properties.
    /// Particularly used during switch over period when both old properties and new properties
    /// can be used in the Properties service. Old components properties should not be verified.
    /// </summary>
    public interface IQueryableComponent
    {
        /// <summary>
        /// Determines whether the property can be changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>true when the property can change, false otherwise.</returns>
        bool CanChangeProperty(string propertyName);
    }
}
