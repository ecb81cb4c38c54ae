using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using System.IO;
using System.Windows.Controls;
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Data
{
    /// <summary>
    /// Load Context Class
    /// </summary>
    public class CustomIOReadContext : IReadContext
    {
        #region IReadContext Member

      /// <summary>
      /// Filled by the load actions and copied back to the entry as its DataLink after a successful
      /// read.
      /// </summary>
      private object dataLink;

        /// <summary>
        /// Gets or sets the DataLink
        /// </summary>
        public object DataLink
        {
          get
          {
            return this.dataLink;
          }
          set
          {
            this.dataLink = value;
          }
        }

      /// <summary>
      /// Input stream for DataLink.bin; owned by the locked entry, not by this context.
      /// </summary>
      private Stream dataLinkStream;

        /// <summary>
        /// Gets or sets the DataLinkStream
        /// </summary>
        public Stream DataLinkStream
        {
          get
          {
            return this.dataLinkStream;
          }
          set
          {
            this.dataLinkStream = value;
          }
        }

      /// <summary>
      /// Filled by the load actions and copied back to the entry as its GenericName.
      /// </summary>
      private object genericName;

        /// <summary>
        /// Gets or sets the GenericName
        /// </summary>
        public object GenericName
        {
          get
          {
            return this.genericName;
          }
          set
          {
            this.genericName = value;
          }
        }

      /// <summary>
      /// Input stream for GenericName.bin; owned by the locked entry.
      /// </summary>
      private Stream genericNameStream;

        /// <summary>
        /// Gets or sets the GenericNameStream
        /// </summary>
        public Stream GenericNameStream
        {
          get
          {
            return this.genericNameStream;
          }
          set
          {
            this.genericNameStream = value;
          }
        }

      /// <summary>
      /// Not set by the controller; only the actions read or write it.
      /// </summary>
      private object persistent;

        /// <summary>
        /// Gets or sets the Persistent
        /// </summary>
        public object Persistent
        {
          get
          {
            return this.persistent;
          }
          set
          {
            this.persistent = value;
          }
        }

      /// <summary>
      /// Input stream for Main.bin, from which the canvas is loaded.
      /// </summary>
      private Stream main;

        /// <summary>
        /// Gets or sets the Main
        /// </summary>
        public Stream Main
        {
          get
          {
            return this.main;
          }
          set
          {
            this.main = value;
          }
        }

      /// <summary>
      /// The canvas built by the load actions; becomes the entry's MainCanvas.
      /// </summary>
      private Canvas root;

        /// <summary>
        /// Gets or sets the Root
        /// </summary>
        public Canvas Root
        {
          get
          {
            return this.root;
          }
          set
          {
            this.root = value;
          }
        }

      /// <summary>
      /// Always ends with a folder delimiter when set by the controller, so relative references
      /// resolve inside the drawing folder.
      /// </summary>
      private Uri baseUri;

        /// <summary>
        /// Gets or sets the BaseUri
        /// </summary>
        public Uri BaseUri
        {
          get
          {
            return this.baseUri;
          }
          set
          {
            this.baseUri = value;
          }
        }
        #endregion
    }
}
