namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// Source of the favourite colours shown by the colour picker.
    /// </summary>
    public interface IFavoriteColorConfigManager
    {
        /// <summary>
        /// Loads the favourite colours from the source and starts at the first one.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Fills the given object with the next favourite colour.
        /// </summary>
        /// <returns>true when a colour was filled in; false when no colour is left.</returns>
        bool GetNextFavoriteColor(FavoriteColorConfigData configData);
    }
}
