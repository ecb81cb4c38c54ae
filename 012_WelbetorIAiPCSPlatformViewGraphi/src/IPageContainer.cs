/*
 * One page, made of settable header and content component containers, with a selection flag.
 */
using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IPageContainer : IDisposable
	{
		IComponentContainer HeaderContainer
		{
			get;
			set;
		}

		IComponentContainer ContentContainer
		{
			get;
			set;
		}

		bool IsSelected
		{
			set; get;
		}
	}
}
