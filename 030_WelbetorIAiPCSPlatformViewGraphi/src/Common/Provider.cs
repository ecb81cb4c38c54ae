namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common
{
    /// <summary>
    /// A function provider as configured: its name and whether it is the default one.
    /// </summary>
    public struct Provider
    {
        public Provider(string name, bool isDefault)
        {
            this.Name = name;
            this.IsDefault = isDefault;
        }

        public string Name { get; private set; }

        public bool IsDefault { get; private set; }
    }
}
