/*
 * Orders UI elements by the center of the rectangle DesignerHelper.GetRect returns for each. It
 * compares along X when compareLeft is true and along Y otherwise, ascending or descending per
 * SortingOrder.
 */
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    /// <summary>
    /// Comparer for different alignment.
    /// </summary>
    public class LocationComparer : IComparer<UIElement>
    {
        #region Variables

        private SortingOrder order;
        private bool compareLeft;
        #endregion

        #region Public Methods

        public LocationComparer(SortingOrder order, bool compareLeft)
        {
            this.order = order;
            this.compareLeft = compareLeft;
        }

        /// <summary>
        /// The sorting methodology to be used will be 
        /// specified on basis of the values of the params
        /// passed to it
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public int Compare(UIElement a, UIElement b)
        {
            double left1 = 0;
            double left2 = 0;
            // Despite the names, uiElementPosition is a's rectangle and uiElementSize is b's;
            // left1 and left2 hold their centers on the chosen axis.
            Rect uiElementPosition = DesignerHelper.GetRect(a);
            Rect uiElementSize = DesignerHelper.GetRect(b);
            if (compareLeft)
            {
                // Center is X plus half the width; e.g. X=10 and Width=40 give 30.
                left1 = uiElementPosition.X + (uiElementPosition.Width) / 2;
                left2 = uiElementSize.X + (uiElementSize.Width) / 2;
            }
            else
            {
                left1 = uiElementPosition.Y + (uiElementPosition.Height) / 2;
                left2 = uiElementSize.Y + (uiElementSize.Height) / 2;
            }

           // Ascending: centers 30 and 50 return -1, so a sorts first; the else branch flips the
           // signs for descending order. Equal centers return 0 in both orders.
           if (order == SortingOrder.Asc)
            {
                if (left1 < left2) { return -1; }
                if (left1 > left2) { return 1; }
                return 0;
            }
            else
            {
                if (left1 < left2) { return 1; }
                if (left1 > left2) { return -1; }
                return 0;
            }
        }
        #endregion
    }
}
