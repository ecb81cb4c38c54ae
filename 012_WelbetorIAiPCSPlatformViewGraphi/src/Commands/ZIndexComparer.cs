using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    /// <summary>
    /// Compare ChangeZOrderOfComponentCommand instance
    /// </summary>
    public class ZIndexComparer : IComparer<UIElement>
    {
        /// <summary>
        /// Sorting order flag. Represents an ascending or descending.
        /// </summary>
        private SortingOrder order;

        /// <summary>
        /// Whether doing compare of component's zIndex while loading xaml file.
        /// </summary>
        private bool isLoadingFromFile;

        /// <summary>
        /// Initializes a new instance of the ZIndexComparer class.  
        /// </summary>
        /// <param name="order">Sorting order flag.</param>
        public ZIndexComparer(SortingOrder order)
        {
            this.order = order;
            this.isLoadingFromFile = false;
        }

        /// <summary>
        /// Initializes a new instance of the ZIndexComparer class.  
        /// </summary>
        /// <param name="order">Sorting order flag.</param>
        /// <param name="isLoadingFromFile">Whether doing compare of component's zIndex while loading xaml file.</param>
        public ZIndexComparer(SortingOrder order, bool isLoadingFromFile)
        {
            this.order = order;
            this.isLoadingFromFile = isLoadingFromFile;
        }

        /// <summary>
        /// Returns a value indicating whether the instance of ChangeZOrderOfComponentCommand is less than,
        /// equal to, or greater than another.
        /// </summary>
        /// <param name="a">zindex of componenet.</param>
        /// <param name="b">zindex of componenet.</param>
        /// <returns>Returns a value indicating whether the instance of ChangeZOrderOfComponentCommand is less than, 
        /// equal to, or greater than another.</returns>
        public int Compare(UIElement a, UIElement b)
        {
            int zIndexA = Panel.GetZIndex(a);
            int zIndexB = Panel.GetZIndex(b);
            // While a file is loading, equal ZIndex values are ordered by position in the parent's
            // Children. This applies only when both elements share the same non-null parent.
            if (this.isLoadingFromFile && zIndexA == zIndexB)
            {
                Panel parentA = DesignerHelper.GetParent(a);
                Panel parentB = DesignerHelper.GetParent(b);
                if (parentA == parentB && parentA != null)
                {
                    zIndexA = parentA.Children.IndexOf(a);
                    zIndexB = parentB.Children.IndexOf(b);
                }
            }

            if (this.order == SortingOrder.Asc)
            {
                if (zIndexA < zIndexB)
                {
                    return -1;
                }
                else if (zIndexA > zIndexB)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                // Descending order is ascending order with the signs reversed. Equal values give 0
                // in both orders.
                if (zIndexA < zIndexB)
                {
                    return 1;
                }
                else if (zIndexA > zIndexB)
                {
                    return -1;
                }
                return 0;
            }           
        }
    }
}
