using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Names, as an assembly-qualified type name, the <see cref="IMovable"/> participant that
    /// decides whether a component of the marked class may be moved.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class MovableAttribute : Attribute
    {
        private readonly string participant;

        public MovableAttribute(string participant)
        {
            this.participant = participant;
        }

        public string Participant
        {
            get { return participant; }
        }
    }
}
