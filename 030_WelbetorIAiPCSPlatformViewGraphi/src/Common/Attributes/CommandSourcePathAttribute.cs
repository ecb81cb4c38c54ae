using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes
{
    /// <summary>
    /// Marks a container control whose command sources sit in a collection property (Path).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class CommandSourcePathAttribute : Attribute
    {
        public CommandSourcePathAttribute(string path)
        {
            this.Path = path;
        }

        public string Path { get; private set; }
    }
}
