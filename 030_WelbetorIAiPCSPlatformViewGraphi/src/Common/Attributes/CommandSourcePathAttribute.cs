using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes
{
    /// <summary>
    /// Marks a container control whose command sources sit in a property
    /// (CommandSourcePropertyPath; empty when the container is the collection itself). Each
    /// command source tells its position (PositionPropertyPath) and label (LabelPropertyPath);
    /// the container tells how many there can be (MaxSizePropertyPath).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class CommandSourcePathAttribute : Attribute
    {
        public CommandSourcePathAttribute(string commandSourcePropertyPath, string positionPropertyPath, string maxSizePropertyPath)
            : this(commandSourcePropertyPath, positionPropertyPath, maxSizePropertyPath, null)
        {
        }

        public CommandSourcePathAttribute(string commandSourcePropertyPath, string positionPropertyPath, string maxSizePropertyPath, string labelPropertyPath)
        {
            this.CommandSourcePropertyPath = commandSourcePropertyPath;
            this.PositionPropertyPath = positionPropertyPath;
            this.MaxSizePropertyPath = maxSizePropertyPath;
            this.LabelPropertyPath = labelPropertyPath;
        }

        public string CommandSourcePropertyPath { get; private set; }

        public string PositionPropertyPath { get; private set; }

        public string MaxSizePropertyPath { get; private set; }

        public string LabelPropertyPath { get; private set; }
    }
}
