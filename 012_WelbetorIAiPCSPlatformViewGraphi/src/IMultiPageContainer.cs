/*
 * Component container that holds several pages, each an IPageContainer. It tracks the selected
 * page and a settable selected index, and raises an event when the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// MultiPage機能を有するIComponentContainer
	/// </summary>
	public interface IMultiPageContainer : IComponentContainer, IDisposable
	{
		event EventHandler SelectionChanged;

		IEnumerable<IPageContainer> Pages
		{
			get;
		}

		/// <summary>
		/// 選択されたページを返す
		/// </summary>
		IPageContainer SelectedPage
		{
			get;
		}

		/// <summary>
		/// 0がデフォルトを示す
		/// </summary>
		int SelectedIndex
		{
			set;
			get;
		}
	}
}
