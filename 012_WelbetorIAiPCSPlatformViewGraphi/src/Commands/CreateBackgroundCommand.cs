/*
 * An undoable command that wraps a bitmap in a BackgroundImageContainer sized to the image. It
 * installs that container as the designer's background screen through the IBackgroundService
 * looked up from the designer. The container is built once in the constructor, so Undo clears the
 * background and Redo reinstalls that same container.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
	public class CreateBackgroundCommand : ICommand
	{
		#region PRIVATE

		private IDesignerSurface designer;
		private IBackgroundService backgroundService;
		private BitmapImage image;
		private Boolean isInvoked;
		private BackgroundImageContainer backgroundImage;

		#endregion

		public CreateBackgroundCommand(IDesignerSurface designer, BitmapImage image)
		{
			this.designer = designer;
			this.image = image;
			this.backgroundService = designer.ServiceManager.LookUpService<IBackgroundService>();

			this.backgroundImage = new BackgroundImageContainer();
			// Registers, for this one container instance only, an observable provider that wraps
			// the container's current type description provider.
			TypeDescriptor.AddProvider(new ObservableTypeDescriptionProvider(TypeDescriptor.GetProvider(this.backgroundImage)), this.backgroundImage);
		}

		#region ICommand Members

		public bool IsInvoked
		{
			get { return this.isInvoked; }	
		}

        public void Invoke()
		{
			ImageBrush imageBrush = new ImageBrush(this.image);
			this.backgroundImage.Width = this.image.Width;
			this.backgroundImage.Height = this.image.Height;
			this.backgroundImage.Background = imageBrush;
            // A Z-index one below the tracing layer's lower bound keeps the image beneath
            // tracing-layer elements; it is then pinned at the canvas origin.
            Panel.SetZIndex(this.backgroundImage, ZIndexDefinitions.TracingLayerZIndexLowerBound - 1);
			Canvas.SetLeft(this.backgroundImage, 0);
			Canvas.SetTop(this.backgroundImage, 0);
			this.backgroundService.BackgroundScreen = backgroundImage;
			this.isInvoked = true;
		}

		public void Undo()
		{
			this.backgroundService.BackgroundScreen = null;
		}

		public void Redo()
		{
			this.backgroundService.BackgroundScreen = backgroundImage;
		}

		#endregion
	}
}
