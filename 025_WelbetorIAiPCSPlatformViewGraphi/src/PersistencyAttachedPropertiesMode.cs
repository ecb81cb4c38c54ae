namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Whether attached properties are described for the designer or for saving.
    /// </summary>
    public enum PersistencyAttachedPropertiesMode
    {
        Design,
        Save
    }
}
