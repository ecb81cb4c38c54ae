/*
 * Contract for a designer surface. It provides the panel and root canvas that host components, an
 * enumerator and a count of those components, and the change notifications inherited from
 * INotifyComponentChange. It also exposes the transaction manager, command invoker and
 * extension-service manager that other code reaches through the surface, plus the active mouse
 * event strategy and an event for when it changes. Components are registered under a given parent
 * panel, singly or in lists, and can be flagged as newly created. Removal works the same way, and
 * group lifecycle events are raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IDesignerSurface : INotifyComponentChange, IDisposable
	{
		event DesignerEventHandler MouseEventHanlderChanged;

		#region Property

		Panel Surface
		{
			get;
		}

		Canvas RootCanvas
		{
			get;
			set;
		}

		IEnumerator<UIElement> Components
		{
			get;
		}

		#endregion Property

		/// <summary>
		/// 指定したコンポーネントが存在するか
		/// </summary>
		/// <param name="component"></param>
		/// <returns>存在する:true　そうでない:false</returns>
		bool HasComponent(object component);

		/// <summary>
		/// 現在登録されているコンポーネント数を返す
		/// </summary>
		uint ComponentCount
		{
			get;
		}

		/// <summary>
		/// コンポーネントを削除できるか
		/// </summary>
		bool CanDeleteComponent
		{
			set;
			get;
		}

		bool ShouldNotifyEvents
		{
			get;
			set;
		}

		ContextMenu ContextMenu
		{
			set;
			get;
		}

		MouseEventStrategy EventHandler
		{
			get;
			set;
		}

		ITransactionManager TransactionManager
		{
			get;
		}

		ICommadInvoker CommandInvoker
		{
			get;
		}

		IExtensionServiceManager ServiceManager
		{
			get;
		}

		void Register(Panel parent, UIElement component);
		void Register(Panel parent, UIElement component, bool isNewlyCreated);
		void Register(Panel parent, IList<UIElement> components, bool isNewlyCreated);
		void Register(Panel parent, IList<UIElement> components);

		void Remove(UIElement component);
		void Remove(IList<UIElement> components);

		event GroupEventHandler Grouping;
		event GroupEventHandler Grouped;
		event GroupEventHandler Ungrouping;
		event GroupEventHandler Ungrouped;
	}
}
