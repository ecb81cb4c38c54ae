/*
 * Pastes one or more UI elements into a parent panel and selects them. Each element is either
 * moved to an explicit point or shifted from its current place by the configured paste offset.
 * During Invoke every nested group may change position, and the finally block turns this off again
 * even if an exception occurs. Undo removes the elements, and Redo registers them again without
 * moving them. Dispose disposes the elements only in the undone state, then empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
	/// <summary>
	/// A class which encapsulates single step operation of pasting UI component
	/// </summary>
	public class PasteCommand : ICommand, IDisposable
	{
		private IDesignerSurface designer;
		private ISelectionService selection;
		private Panel parent;
		private IList<UIElement> components;
		/// <summary>
		/// Parallel to components by index; Invoke reads positions[i] for each component, so it
		/// must be at least as long.
		/// </summary>
		IList<Point> positions;
		private bool isInvoked;
		private bool isDisposed;
		private bool hasRemovedComponent;

		public PasteCommand(IDesignerSurface designer, Panel parent, UIElement component)
		{
			this.designer = designer;
			this.parent = parent;
			components = new List<UIElement>();
			positions = new List<Point>();
			components.Add(component);
			// A NaN point means no explicit position, so PositionComponent applies the paste
			// offset instead.
			positions.Add(new Point(Double.NaN, double.NaN));
			this.selection = designer.ServiceManager.LookUpService<ISelectionService>();
		}

		public PasteCommand(IDesignerSurface designer, Panel parent, UIElement component, Point position)
			: this(designer, parent, component)
		{
			positions.Clear();
			positions.Add(position);
		}

		public PasteCommand(IDesignerSurface designer, Panel parent, IList<UIElement> components, IList<Point> positions)
		{
			this.designer = designer;
			this.parent = parent;
			// Copies the lists, so the caller's later changes to them do not affect this command.
			this.components = new List<UIElement>(components);
			this.positions = new List<Point>(positions);
			this.selection = designer.ServiceManager.LookUpService<ISelectionService>();
		}

		#region implementation of ICommand
		public bool IsInvoked
		{
			get { return isInvoked; }
		}

		public void Invoke()
		{
			try
			{
				SetNestedGroupCanChangeValue(true);
				// Set before any work is done, so it stays true even if a later step throws.
				this.isInvoked = true;
				
				for (int i = 0; i < components.Count; i++)
				{
					UIElement component = components[i];
					PositionComponent(component, positions[i]);
					// Each pasted element is reset to the default z-index and an empty layer ID.
					System.Windows.Controls.Panel.SetZIndex(component, ZIndexDefinitions.DefaultZIndex);
					ComponentProperties.SetLayerID(component, string.Empty);
				}

				GraphicContentUpdater.UpdateGraphicContent(components);

				designer.Register(parent, components);
				selection.SetSelectedComponent(components, SelectionModes.TOGGLE);
			}
			catch
			{
				throw;
			}
			finally
			{
				SetNestedGroupCanChangeValue(false);
			}
		}

		/// <summary>
		/// Walks all children of the pasted components, as yielded by the iterator, and sets
		/// CanChangePosition on every one that is an IGroup.
		/// </summary>
		private void SetNestedGroupCanChangeValue(bool changeValue)
		{
			IComponentIteratorMultipleObjects iterate =
				ComponentIteratorFactory.CreateIterator<IComponentIteratorMultipleObjects>(components.GetEnumerator());
			foreach (UIElement child in iterate.AllChildren)
			{
				IGroup group = null;
				if ((group = child as IGroup) != null)
				{
					group.CanChangePosition = changeValue;
				}
			}
		}

		public void Undo()
		{
			selection.SetSelectedComponent(components, SelectionModes.REMOVE);
			designer.Remove(components);

			hasRemovedComponent = true;
		}

		/// <summary>
		/// PositionComponent is not called here, so the paste offset is not added a second time.
		/// </summary>
		public void Redo()
		{
			designer.Register(parent, components);
			selection.SetSelectedComponent(components, SelectionModes.TOGGLE);

			hasRemovedComponent = false;
		}

		public void Dispose()
		{
			if(isDisposed)
			{
				return;
			}

			isDisposed = true;

			if(hasRemovedComponent)
			{
				foreach(UIElement comp in components)
				{
					IDisposable disposable = comp as IDisposable;
					if(disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			// Emptying the lists drops the references; an Invoke after this would process no
			// components.
			components.Clear();
			positions.Clear();
		}

		/// <summary>
		/// Example: with no explicit point, Left 50 and OffsetOfPaste 10, Left becomes 60. A Left
		/// or Top that was never set reads as NaN in WPF and stays NaN.
		/// </summary>
		private void PositionComponent(UIElement component, Point position)
		{
			if (!Double.IsNaN(position.X) && !Double.IsNaN(position.Y))
			{
				Canvas.SetLeft(component, position.X);
				Canvas.SetTop(component, position.Y);
			}
			else
			{
				Canvas.SetLeft(component, Canvas.GetLeft(component) + Settings.Default.OffsetOfPaste);
				Canvas.SetTop(component, Canvas.GetTop(component) + Settings.Default.OffsetOfPaste);
			}
		}
		#endregion
	}
}
