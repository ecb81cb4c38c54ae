namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Constants the graphic components and the graphic files share.
    /// </summary>
    public static class ComponentConstants
    {
        /// <summary>
        /// Prefix of the file name of a texture image copied into a graphic file's folder.
        /// </summary>
        public const string TexturePrefix = "Texture_";

        /// <summary>
        /// Tag of the canvas an adorner draws its tentative (preview) shapes on.
        /// </summary>
        public const string TentativeCanvasTagValue = "TentativeCanvas";

        /// <summary>
        /// The colour dialog all colour pickers share, so the custom colours chosen in one are
        /// offered in the others.
        /// </summary>
        public static readonly System.Windows.Forms.ColorDialog ColorPickerDialog = new System.Windows.Forms.ColorDialog();
    }
}
