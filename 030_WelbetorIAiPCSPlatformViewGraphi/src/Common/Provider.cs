namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common
{
    /// <summary>
    /// A function provider as configured: its name and the types of its run-time part and of its
    /// design-time part.
    /// </summary>
    public class Provider
    {
        public Provider(string name, string runtimeType, string designType)
        {
            this.Name = name;
            this.RuntimeType = runtimeType;
            this.DesignType = designType;
        }

        public string Name { get; private set; }

        public string RuntimeType { get; private set; }

        public string DesignType { get; private set; }
    }
}
