using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Marks a component class of which one designer holds one instance at most.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SingletonComponentAttribute : Attribute
    {
    }
}
