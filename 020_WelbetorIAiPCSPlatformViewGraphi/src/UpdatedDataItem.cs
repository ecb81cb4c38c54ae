/*
 * Pairs an item name with its provider data type in a value type, so each copy carries both
 * fields.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
   public struct UpdatedDataItem
   {
      public string itemName;
      public PROVIDER_DATA_TYPE type;

      /// <summary>
      /// Stores both arguments unchanged, including a null name.
      /// </summary>
      public UpdatedDataItem(string item, PROVIDER_DATA_TYPE dataType)
      {
         itemName = item;
         type = dataType;
      }
   }
}
