namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Edit mode of a shape or graph whose points are edited on the design surface.
    /// </summary>
    public enum BasicShapeEditMode
    {
        Default,
        Move,
        Add,
        Delete,
        MoveControl,
        DragEdit,
        ManualEdit,
        SelectEditPoint
    }
}
