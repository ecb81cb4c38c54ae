using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This enum defines the ValueItem Type.
    /// </summary>
    public enum ValueItemType
    {
        /// <summary>
        /// Integer, Float and Hex are kept apart so that each literal form can be told apart.
        /// </summary>
        Integer,
        Float,
        Hex,
        String,
        BooleanTrue,
        BooleanFalse,
        EngineeringInfo,
        DataItem,
        Tag,
        DLCWindow,
        DLCTag
    }
}
