namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// A component that resolves generic names of its own gets the generic name component here.
    /// </summary>
    public interface IRequireGenericName
    {
        IGenericName GenericNameComponent { set; }
    }
}
