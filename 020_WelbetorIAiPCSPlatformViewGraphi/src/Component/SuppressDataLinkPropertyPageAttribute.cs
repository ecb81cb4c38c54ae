using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Holds back data link property pages for a control class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class SuppressDataLinkPropertyPageAttribute : Attribute
    {
        public SuppressDataLinkPropertyPageAttribute(SupressDataLinkPropertyPage suppressedPage)
        {
            this.SuppressedPage = suppressedPage;
        }

        public SupressDataLinkPropertyPage SuppressedPage { get; private set; }
    }
}
