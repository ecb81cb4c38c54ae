using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Value of a process data character's ShowEngineerUnit in the compatible formatting when the
    /// unit is shown.
    /// </summary>
    public static class PDCharacterEngineer
    {
        public const Visibility ON = Visibility.Visible;
    }
}
