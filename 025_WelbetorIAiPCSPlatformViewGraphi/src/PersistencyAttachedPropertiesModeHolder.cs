namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Holds the current <see cref="PersistencyAttachedPropertiesMode"/>; Design unless a save is
    /// running.
    /// </summary>
    public static class PersistencyAttachedPropertiesModeHolder
    {
        private static PersistencyAttachedPropertiesMode mode = PersistencyAttachedPropertiesMode.Design;

        public static PersistencyAttachedPropertiesMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
    }
}
