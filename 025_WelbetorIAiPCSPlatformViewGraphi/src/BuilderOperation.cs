namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// The builder's current operation mode, set by the program that runs the builder and read by
    /// components that load differently in an automatic run.
    /// </summary>
    public static class BuilderOperation
    {
        private static BuilderOperationMode mode = BuilderOperationMode.Normal;

        public static BuilderOperationMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
    }
}
