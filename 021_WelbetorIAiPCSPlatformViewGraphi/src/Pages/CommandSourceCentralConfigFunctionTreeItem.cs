using System.Collections.ObjectModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// An entry of the command source tree of the central configuration page: a command source
    /// or container (Source) under its display name, with the entries below it.
    /// </summary>
    public class CommandSourceCentralConfigFunctionTreeItem
    {
        public CommandSourceCentralConfigFunctionTreeItem(object source, string name)
        {
            this.Source = source;
            this.Name = name;
            this.Children = new ObservableCollection<object>();
        }

        public object Source { get; set; }

        public string Name { get; private set; }

        public ObservableCollection<object> Children { get; private set; }
    }
}
