using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// One editor page within a category of the property editor.
    /// </summary>
    public interface IWpfComponentEditorPage
    {
        /// <summary>
        /// Sets/gets the list of ocmponents associated with the editor.
        /// </summary>
        /// <remarks>
        /// For a single component selection,count in list will be one.
        /// In case of multiple selection,count in the list will be > 1
        /// </remarks>
        IList<Object> Components { set; get; }

        /// <summary>
        /// Returns the category associated with the page.
        /// </summary>
        String CategoryName { get; }        
    }
}
