/*
 * Turns designer elements into XAML text for the clipboard and splits such text back into one
 * fragment per element. Several elements are written in the order ZIndexComparer gives, each
 * followed by a blank-line separator, so ParseXamlString can cut the text at that same separator.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
  using System; 
  using System.Text;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Markup;
  using System.Windows.Markup.Primitives;
  using System.Collections.Generic;

  using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
  using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

  public class XamlStringParser
  {
    private static readonly string Separator = Environment.NewLine + Environment.NewLine;

    private XamlStringParser() { }

    public static string CreateXamlString(UIElement component)
    {
      return XamlParser.Save(component);
    }

    public static string CreateXamlString(List<UIElement> list)
    {
      // Sorts the caller's own list in place, so the caller sees the new order too.
      list.Sort(new ZIndexComparer(SortingOrder.Asc));
      StringBuilder uiElements = new StringBuilder();
      foreach (UIElement uiElement in list)
      {
        uiElements.Append(XamlParser.Save(uiElement));
        uiElements.Append(Separator);
      }
      return uiElements.ToString();
    }

    public static string[] ParseXamlString(string clipBoard) 
    {
      // RemoveEmptyEntries drops the empty piece that follows the final separator.
      return clipBoard.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
    }
  }
}
