using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using System.Windows.Controls;
using System.Windows;
using System.IO;
using System.Collections;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Data
{
    /// <summary>
    /// Save Context Class
    /// </summary>
    public class CustomIOWriteContext : IWriteContext
    {
        #region IWriteContext Member

      /// <summary>
      /// Output stream for DataLink.bin; the name differs in case from the read context's
      /// DataLinkStream.
      /// </summary>
      private Stream datalinkStream;

        /// <summary>
        /// Gets or sets the DatalinkStream
        /// </summary>
        public Stream DatalinkStream
        {
          get
          {
            return this.datalinkStream;
          }
          set
          {
            this.datalinkStream = value;
          }
        }

      /// <summary>
      /// Output stream for GenericName.bin.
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
      /// Output stream for Main.bin; when created by the controller it is closed there after the
      /// save.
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
      /// Not set by the controller; only the actions use it.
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
      /// Canvas to serialize; the callers reject a null canvas before saving.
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
      /// Null when saving through the BAML accessor or the stream entry, and an empty table when
      /// saving through the binary accessor.
      /// </summary>
      private Hashtable externalFileReference;

        /// <summary>
        /// Gets or sets the ExternalFileReference
        /// </summary>
        public Hashtable ExternalFileReference
        {
          get
          {
            return this.externalFileReference;
          }
          set
          {
            this.externalFileReference = value;
          }
        }


      /// <summary>
      /// When true the save actions are asked to copy referenced images; false by default.
      /// </summary>
      private bool copyImage;
        /// <summary>
        /// Gets or sets the CopyImage
        /// </summary>
        public bool CopyImage
        {
          get
          {
            return this.copyImage;
          }
          set
          {
            this.copyImage = value;
          }
        }
        

      /// <summary>
      /// Stays null when saving through already locked entry streams.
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
