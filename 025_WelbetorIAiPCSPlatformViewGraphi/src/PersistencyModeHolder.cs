namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Holds the current <see cref="PersistencyMode"/>; Designer unless a file is being saved.
    /// </summary>
    public static class PersistencyModeHolder
    {
        private static PersistencyMode mode = PersistencyMode.Designer;

        public static PersistencyMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
    }
}
