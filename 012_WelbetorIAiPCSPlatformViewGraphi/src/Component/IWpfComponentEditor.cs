/*
 * Describes a component editor as a list of page types plus the page to show first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface IWpfComponentEditor
    {
        List<Type> ComponentPages { get; }

        /// <summary>
        /// Unsigned, so a negative page index cannot be set.
        /// </summary>
        uint InitialPage { set; get; }
    }

}
