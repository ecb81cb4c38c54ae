using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Data link property pages a control class holds back (SuppressDataLinkPropertyPageAttribute).
    /// The tab names and the page names stand for the same pages.
    /// </summary>
    [Flags]
    public enum SupressDataLinkPropertyPage
    {
        None = 0,
        Simple = 1,
        GeneralTab = Simple,
        Advance = 2,
        CommandTab = Advance,
        Modifier = 4,
        ConditionalTab = Modifier,
        DataLink = Simple | Advance,
        WindowsControlBase = Advance | Modifier,
        All = Simple | Advance | Modifier,
        ComponentNotSupport = All,
        HidePagesSet = All
    }
}
