using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    // I chose this enum instead of a boolean value to facilitate
    // expansion in the future.
    [Flags]
    public enum SelectionModes
    {
        /// <summary>
        /// A value of zero has no bits, so a HasFlag test for SELECT always returns true.
        /// </summary>
        SELECT = 0,
        ADD = 1,
        REMOVE = 2,
        /// <summary>
        /// TOGGLE is ADD | REMOVE, so a flag test for either bit also matches TOGGLE.
        /// </summary>
        TOGGLE = 3
    }


    /// <summary>
    /// Controls whether the selection can hold one component or several.
    /// </summary>
    public enum SelectionServiceModes
    {
        SINGLE,
        MULTIPLE
    }
}
