namespace Fenritor.Obtadex
{
    using Enums;
    using Fenritor.Obtadex.Collections;
    using Fenritor.Obtadex.Helpers;
    using Fenritor.Obtadex.Helpers.Dispatch;
    using Fenritor.Obtadex.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a collection of documents opened by an <see cref="Application"/> instance.
    /// </summary>
    public class Documents : IDocuments, IEnumerable<Document>, IDispatchCollection<Document>, IDisposableDispatcher
    {
        #region Dispatcher IDs
        private static int _dispCount = 1;
        private static int _dispDefaultExt = 4;
        private static int _dispAdd = 5;
        private static int _dispItem = 6;
        private static int _dispOpen = 7;
        private static int _dispSaveAll = 8;
        private static int _dispCloseAll = 9;
        private static int _dispImport = 10;
        private static int _dispSelectOpen = 11;
        private static int _dispOpenFromStream = 12;
        private static int _dispOpenPasswordProtected = 13;
        private static int _dispNewDocument = 14;
        private static int _dispOpenFromCloudStream = 15;
        private static int _dispOpenFromCloud = 16;

        #endregion

        private readonly Application _app;
        private IDispatch _iDocuments;

        private List<Document> _documentsList = new List<Document>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Documents"/> class.
        /// </summary>
        /// <param name="app">The <see cref="Application"/> instance.</param>
        /// <param name="obj">An <see cref="IDispatch" /> instance.</param>
        /// This constructor is internal because this class is created by an <see cref="Application"/> instance.
        internal Documents(Application app, IDispatch obj)
        {
            this._app = app;
            this._iDocuments = obj;
        }

        /// <summary>
        /// Gets the <see cref="Application"/> instance.
        /// </summary>
        public Application Application { get { return this._app; } }

        /// <summary>
        /// Gets the default extension of Subsystem-compatible documents.
        /// </summary>
        public string DefaultExt { get { return this._iDocuments.GetProperty<string>(_dispDefaultExt); } }

        /// <summary>
        /// Gets the number of created documents.
        /// </summary>
        public short Count { get { return _iDocuments.InvokeMember<short>(_dispCount); } }

        /// <summary>
        /// Gets the <see cref="IDispatch"/> instance.
        /// </summary>
        public IDispatch Dispatcher { get { return this._iDocuments; } }

        /// <summary>
        /// Gets a value indicating whether the object is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets a <see cref="Document"/> object by its name.
        /// </summary>
        /// <param name="name">The name of a document.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document this[string name]
        {
            get
            {
                var disp = this._iDocuments.InvokeMember<IDispatch>(_dispItem, name);
                if (disp != null)
                {
                    return this.ResolveByDispatch(disp);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a <see cref="Document"/> object by its index.
        /// </summary>
        /// <param name="index">The index of a document, starting from 0.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                {
                    return null;
                }
                var disp = this._iDocuments.InvokeMember<IDispatch>(_dispItem, index + 1);
                if (disp != null)
                {
                    return this.ResolveByDispatch(disp);
                }
                return null;
            }
        }

        /// <summary>
        /// Create a new document.
        /// </summary>
        /// <remarks>
        /// The newly created document would become the activate document.
        /// </remarks>
        /// <param name="docName">The file name of document to create.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document Add(string docName)
        {
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispAdd, docName);
            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Open an existing document.
        /// </summary>
        /// <remarks>
        /// The opened document would become the activate document.
        /// </remarks>
        /// <param name="fileName">The file name of document to open.</param>
        /// <param name="readOnly">Specifies whether the new document is read only, and will prevent any changes to the document.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document Open(string fileName, bool readOnly = false)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return null;
            }
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispOpen, fileName, readOnly);
            if (disp != null)
            {
                return this.ResolveByDispatch(disp);
            }
            return null;
        }

        /// <summary>
        /// Save all the documents in the collection.
        /// </summary>
        /// <param name="promptSave">Prompt the user to save the changes for the "untitled" or readonly document.</param>
        public void SaveAll(bool promptSave = false)
        {
            this._iDocuments.InvokeMember(_dispSaveAll, promptSave);
        }

        /// <summary>
        /// Close all the open documents, optionally saving the changes for each document.
        /// </summary>
        /// <remarks>
        /// See [Application.CloseAllDocuments](../Lppanet.Interop.xml/Lppanet.Interop.Application.CloseAllDocuments.html) for additional information.
        /// </remarks>
        /// <param name="bSave">Specifies whether the documents should be saved first before closing.</param>
        public void CloseAll(bool bSave = false)
        {
            this._iDocuments.InvokeMember(_dispCloseAll, bSave);

            foreach (var document in this._documentsList)
                document.Dispose();

            this._documentsList.Clear();
        }

        /// <summary>
        /// Import an existing document from other compatible file.
        /// </summary>
        /// <remarks>
        /// The created document would become the activate document.
        /// </remarks>
        /// <param name="docName">The file name of document to import.</param>
        /// <param name="fileExt">Represent the file type of importing file based on the input string.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document Import(string docName, string fileExt)
        {
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispImport, docName, fileExt);
            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Opens a file or specifies a file entry in the file open dialog box.
        /// </summary>
        /// <param name="docName">A string that indicates the title of the dialog box and directory in which to look.</param>
        /// <param name="hParent">The parent window handle of the dialog box.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document SelectOpen(string docName, IntPtr hParent)
        {
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispSelectOpen, docName, hParent.ToInt32());
            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Create a new document from stream.
        /// </summary>
        /// <remarks>
        /// The newly created document would become the activate document.
        /// </remarks>
        /// <param name="strDocName">The file name of document to create.</param>
        /// <param name="bReadOnly">Specifies whether the new document is read only, and will prevent any changes to the document.</param>
        /// <param name="stream">The source data stream.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document OpenFromStream(object stream, string strDocName, bool bReadOnly = false)
        {
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispOpenFromStream, stream, strDocName, bReadOnly);
            return ResolveByDispatch(disp);
        }

        #region IEnumerable Implementation

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<Document> GetEnumerator()
        {
            var count = this.Count;
            for (var i = 0; i < count; i++)
                yield return this[i];
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            var count = this.Count;
            for (var i = 0; i < count; i++)
                yield return this[i];
        }
        #endregion

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        internal void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (var document in this._documentsList)
                document.Dispose();

            this._documentsList.Clear();

            if (this._iDocuments != null)
            {
                if (Marshal.IsComObject(this._iDocuments)) Marshal.ReleaseComObject(this._iDocuments);
                this._iDocuments = null;
            }

            IsDisposed = true;
        }

        Document IDispatchCollection<Document>.ResolveByDispatch(IDispatch disp)
        {
            return this.ResolveByDispatch(disp);
        }

        internal Document ResolveByDispatch(IDispatch disp)
        {
            return DispatchCollectionHelper.ResolveByDispatch(this, this._documentsList, disp, () =>
            {
                return new Document(this.Application, disp);
            });
        }

        void IDispatchCollection<Document>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            this.RemoveByDispatch(disp, bDispose);
        }
        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            DispatchCollectionHelper.RemoveByDispatch(this, this._documentsList, disp, bDispose);
        }
        
        /// <summary>
        /// Open a document from the cloud.
        /// </summary>
        /// <param name="id">The specified cloud plugin.</param>
        /// <param name="accountEmail">The specified cloud plugin account email.</param>
        /// <param name="labPath">The path file to be opened in lab.</param>
        /// <param name="bReadOnly">Specifies whether the new document is read only, and will prevent any changes to the document.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        public Document OpenFromCloud(CloudPluginDriveId id, string accountEmail, string labPath, bool bReadOnly = false)
        {
            var disp = this._iDocuments.InvokeMember<IDispatch>(_dispOpenFromCloud, (int)id, accountEmail, labPath, bReadOnly);
            if (disp != null)
            {
                return this.ResolveByDispatch(disp);
            }
            return null;
        }
    }
}
