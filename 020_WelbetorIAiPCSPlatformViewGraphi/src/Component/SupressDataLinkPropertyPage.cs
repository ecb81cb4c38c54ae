using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Data link property pages a control class holds back (SuppressDataLinkPropertyPageAttribute).
    /// </summary>
    [Flags]
    public enum SupressDataLinkPropertyPage
    {
        None = 0,
        GeneralTab = 1,
        CommandTab = 2,
        ConditionalTab = 4,
        DataLink = GeneralTab | CommandTab,
        WindowsControlBase = CommandTab | ConditionalTab,
        All = GeneralTab | CommandTab | ConditionalTab,
        ComponentNotSupport = All,
        HidePagesSet = All
    }
}
