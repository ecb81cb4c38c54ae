/*
 * Builds a fixed palette of WPF fill brushes for binding: the constructor fills the collection
 * with 40 predefined entries, Black first and White last. Each entry pairs a brush from the
 * Brushes class with a name string that matches that brush's property name. Because the class
 * derives from ObservableCollection, UI bound to an instance is notified of each Add.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// The palette is per instance: each new FillColorBrushList builds its own 40 FillColorBrush
    /// objects, and nothing is shared between instances.
    /// </summary>
    public class FillColorBrushList : ObservableCollection<FillColorBrush>
    {
        /// <summary>
        /// The collection is complete as soon as construction returns, so the palette is already
        /// filled when a binding first reads it.
        /// </summary>
        public FillColorBrushList()
        {
            this.SetPredefinedColors();
        }

        /// <summary>
        /// The order of the Add calls is the order in which items appear in the collection, and so
        /// in any control bound to it.
        /// </summary>
        private void SetPredefinedColors()
        {
            // Clearing first means a second run of this method would rebuild the palette rather
            // than append 40 duplicate entries. At construction the list is empty, so this step
            // removes nothing.
            this.ClearItems();

            // STANDARD BRUSHES
            this.Add(new FillColorBrush(Brushes.Black, "Black"));
            this.Add(new FillColorBrush(Brushes.Brown, "Brown"));
            this.Add(new FillColorBrush(Brushes.DarkOliveGreen, "DarkOliveGreen"));
            this.Add(new FillColorBrush(Brushes.DarkGreen, "DarkGreen"));
            this.Add(new FillColorBrush(Brushes.DarkSlateGray, "DarkSlateGray"));
            this.Add(new FillColorBrush(Brushes.DarkBlue, "DarkBlue"));
            this.Add(new FillColorBrush(Brushes.Indigo, "Indigo"));
            this.Add(new FillColorBrush(Brushes.DimGray, "DimGray"));
            this.Add(new FillColorBrush(Brushes.DarkRed, "DarkRed"));
            this.Add(new FillColorBrush(Brushes.Tomato, "Tomato"));
            this.Add(new FillColorBrush(Brushes.Olive, "Olive"));
            this.Add(new FillColorBrush(Brushes.Green, "Green"));
            this.Add(new FillColorBrush(Brushes.Teal, "Teal"));
            this.Add(new FillColorBrush(Brushes.Blue, "Blue"));
            this.Add(new FillColorBrush(Brushes.SlateBlue, "SlateBlue"));
            this.Add(new FillColorBrush(Brushes.Gray, "Gray"));
            this.Add(new FillColorBrush(Brushes.Red, "Red"));
            this.Add(new FillColorBrush(Brushes.Orange, "Orange"));
            this.Add(new FillColorBrush(Brushes.YellowGreen, "YellowGreen"));
            this.Add(new FillColorBrush(Brushes.SeaGreen, "SeaGreen"));
            this.Add(new FillColorBrush(Brushes.LightSeaGreen, "LightSeaGreen"));
            this.Add(new FillColorBrush(Brushes.RoyalBlue, "RoyalBlue"));
            this.Add(new FillColorBrush(Brushes.Purple, "Purple"));
            this.Add(new FillColorBrush(Brushes.DarkGray, "DarkGray"));
            this.Add(new FillColorBrush(Brushes.Magenta, "Magenta"));
            this.Add(new FillColorBrush(Brushes.Gold, "Gold"));
            this.Add(new FillColorBrush(Brushes.Yellow, "Yellow"));
            this.Add(new FillColorBrush(Brushes.LawnGreen, "LawnGreen"));
            this.Add(new FillColorBrush(Brushes.Turquoise, "Turquoise"));
            this.Add(new FillColorBrush(Brushes.DeepSkyBlue, "DeepSkyBlue"));
            this.Add(new FillColorBrush(Brushes.MediumOrchid, "MediumOrchid"));
            this.Add(new FillColorBrush(Brushes.Silver, "Silver"));
            this.Add(new FillColorBrush(Brushes.Pink, "Pink"));
            this.Add(new FillColorBrush(Brushes.Tan, "Tan"));
            this.Add(new FillColorBrush(Brushes.LightYellow, "LightYellow"));
            this.Add(new FillColorBrush(Brushes.LightGreen, "LightGreen"));
            this.Add(new FillColorBrush(Brushes.PaleTurquoise, "PaleTurquoise"));
            this.Add(new FillColorBrush(Brushes.LightSteelBlue, "LightSteelBlue"));
            this.Add(new FillColorBrush(Brushes.Thistle, "Thistle"));
            // White is the last of the 40 entries, so an index into this collection runs from 0
            // (Black) to 39 (White).
            this.Add(new FillColorBrush(Brushes.White, "White"));
        }
    }
}
