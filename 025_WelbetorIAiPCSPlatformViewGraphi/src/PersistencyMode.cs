namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// What the current persisting is for: the designer, a copy and paste of members, or a file.
    /// </summary>
    public enum PersistencyMode
    {
        Designer,
        CopyPasteMember,
        File
    }
}
