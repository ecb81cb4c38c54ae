/*
 * Extension service contract that maps components to numbers. It supports lookup by component
 * through an indexer or a method, reverse lookup by number, and a presence check. It also reports
 * minimum and maximum numbers and offers an on/off switch, print settings, and a request to
 * refresh the numbering.
 */
#region Using Directives

using System.Windows;
using System.Windows.Media;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IObjectNumberService: IDesignerExtensionService, IDesignerSerializeInformer
    {
		bool IsActive
		{
			set;
			get;
		}

		uint MaxObjectNumber
		{
			get;
		}

		uint MinObjectNumber
		{
			get;
		}

		/// <value><c>true</c> if this instance is enable printing; otherwise, <c>false</c>.</value>
		bool IsEnablePrinting
		{
			set;
			get;
		}

		Brush ObjectNumberPrintColor
		{
			set;
			get;
		}
		
		int this[UIElement component]{get;}
		
		int GetObjectNumber(UIElement component);

		bool HasObjectNumber(UIElement component);

		UIElement GetComponent(uint number);

		void NeedObjectNumberUpdate();
    }
}
