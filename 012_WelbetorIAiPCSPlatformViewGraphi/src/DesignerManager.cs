/*
 * Keeps one process-wide registry of designer surfaces and finds which surface owns a given
 * object. CreateDesigner adds a new DesignerSurface to a list and raises DesignerCreated, and
 * RemoveDesigner disposes a surface and raises DesignerDisposed. Components registered through the
 * explicit IComponentManager methods are mapped directly to a surface. GetDesigner checks that map
 * first; otherwise it walks up the WPF visual tree to the first element that DesignerHelper.IsRoot
 * accepts and resolves that element. Only the Instance getter takes a lock.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// This class provides services to query Designer Surfaces in the application.
	/// </summary>
	/// 
	public class DesignerManager : INotifyDesignerChange, IComponentManager
	{
		private static DesignerManager instance = null;
		private static object _lock = new object();

		/// <summary>
		/// Holds the surfaces created here in creation order; Designers returns a copy, so changes
		/// made by callers to that copy do not reach this list.
		/// </summary>
		private List<IDesignerSurface> listDesigner = new List<IDesignerSurface>();
		/// <summary>
		/// Maps components registered through IComponentManager to their surface; HasDesigner
		/// consults only this map, never the visual tree.
		/// </summary>
		private Dictionary<object, IDesignerSurface> mapObj2Designer = new Dictionary<object, IDesignerSurface>();

		#region Singleton Implement

		private DesignerManager()
		{ }

		public static DesignerManager Instance
		{
			get
			{
				lock (_lock)
				{
					if (instance == null)
						instance = new DesignerManager();
				}
				return instance;
			}
		}

		#endregion

		#region IDesignerManager Members

		public event DesignerEventHandler DesignerCreated;
		public event DesignerEventHandler DesignerDisposed;

		public IList<IDesignerSurface> Designers
		{
			get
			{
				return new List<IDesignerSurface>(listDesigner);
			}
		}

		public bool HasDesigner(object obj)
		{
			if (mapObj2Designer.ContainsKey(obj))
				return true;
			return false;
		}

		/// <summary>
		/// For example, an unregistered child inside a registered root panel misses the map, and
		/// the tree walk then resolves the root. A non-UIElement, or an element with no root
		/// ancestor, ends in ArgumentException.
		/// </summary>
		public IDesignerSurface GetDesigner(object obj)
		{
			IDesignerSurface result = null;
			if (mapObj2Designer.TryGetValue(obj, out result))
				return result;

			//UIElementが持つDesignerを返却
			result = this.RetrieveVisualTree(obj);
			if (result == null)
				throw new ArgumentException("That Component does not exist in any Designers.", "obj");

			return result;
		}

		/// <summary>
		/// The walk starts at the parent, so the element itself is never tested as a root. The
		/// recursive GetDesigner call on a root throws if that root is neither mapped nor itself
		/// under another root.
		/// </summary>
		private IDesignerSurface RetrieveVisualTree(object child)
		{
			if (!(child is UIElement))
				return null;

			IDesignerSurface designerSurface = null;

			DependencyObject dep = VisualTreeHelper.GetParent((UIElement)child);

			while (dep != null)
			{
				if (DesignerHelper.IsRoot(dep))
				{
					designerSurface = this.GetDesigner(dep);
					break;
				}

				dep = VisualTreeHelper.GetParent(dep);
			}

			return designerSurface;
		}

		public IDesignerSurface CreateDesigner()
		{
			IDesignerSurface designer = new DesignerSurface();

			listDesigner.Add(designer);

			if (DesignerCreated != null)
				DesignerCreated(this, new DesignerEventArgs(designer));

			return designer;
		}

		/// <summary>
		/// The surface is disposed before DesignerDisposed is raised, so handlers receive a surface
		/// that is already disposed.
		/// </summary>
		public void RemoveDesigner(IDesignerSurface designer)
		{
			if (!listDesigner.Contains(designer))
				throw new ArgumentException("That Designer does not eixst in Manager.", "designer");

			listDesigner.Remove(designer);
			designer.Dispose();

			if (DesignerDisposed != null)
				DesignerDisposed(this, new DesignerEventArgs(designer));
		}

		#endregion

		#region Implement IComponentManager

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the component is already registered, even
		/// when the surface is the same.
		/// </summary>
		void IComponentManager.Register(IDesignerSurface designer, UIElement component)
		{
			mapObj2Designer.Add(component, designer);
		}

		void IComponentManager.UnRegister(UIElement component)
		{
			mapObj2Designer.Remove(component);
		}

		#endregion
	}
}
