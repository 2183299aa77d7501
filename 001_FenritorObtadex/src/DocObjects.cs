namespace Fenritor.Obtadex
{
    using Fenritor.Obtadex.Collections.Objects;
    using Fenritor.Obtadex.Helpers;
    using Fenritor.Obtadex.Helpers.Dispatch;
    using Fenritor.Obtadex.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a collection of visual objects which will be in a document or as a part of another object.
    /// </summary>
    public class DocObjects : IDocObjects, IDispatchCollection<DocObject>, IDisposableDispatcher
    {
        #region Dispatcher IDs
        private static int _dispCount = 1;
        private static int _dispTexts = 4;
        private static int _dispBarcodes = 5;
        private static int _dispImages = 6;
        private static int _dispShapes = 7;
        private static int _dispOLEObjects = 8;
        private static int _dispItem = 9;
        private static int _dispAdd = 10;
        private static int _dispRemove = 11;
        private static int _dispCopy = 12;
        private static int _dispPaste = 13;
        private static int _dispClipboardAvailable = 14;
        private static int _dispStore = 15;
        private static int _dispRestore = 16;
        private static int _dispType = 6;
        #endregion

        private IDispatch _iDocObjects;
        private Document _doc;
        private Shapes _shapes;
        private Images _images;
        private Barcodes _barcodes;
        private Texts _texts;
        private OLEObjects _oleObjects;
        private ExtendedObjects _extendedObjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocObjects"/> class.
        /// </summary>
        /// <param name="doc">The <see cref="Document"/> object.</param>
        /// <param name="obj">An <see cref="IDispatch" /> instance.</param>
        /// This constructor is internal because this class is created by a <see cref="Document"/> instance.
        internal DocObjects(Document doc, IDispatch obj)
        {
            this._iDocObjects = obj;
            this._doc = doc;
        }

        /// <summary>
        /// Gets the number of objects in the document.
        /// </summary>
        public short Count { get { return this._iDocObjects.GetProperty<short>(_dispCount); } }

        /// <summary>
        /// Gets a <see cref="Shapes"/> collection.
        /// </summary>
        public Shapes Shapes { get { return this._shapes ?? (this._shapes = new Shapes(this, this._doc, this._iDocObjects.GetProperty<IDispatch>(_dispShapes))); } }

        /// <summary>
        /// Gets a <see cref="OLEObjects"/> collection.
        /// </summary>
        public OLEObjects OLEObjects { get { return this._oleObjects ?? (this._oleObjects = new OLEObjects(this, this._doc, this._iDocObjects.GetProperty<IDispatch>(_dispOLEObjects))); } }

        /// <summary>
        /// Gets a value indicating whether the clipboard contains DocObject objects that can be pasted into the document.
        /// </summary>
        public bool ClipboardAvailable { get { return this._iDocObjects.GetProperty<bool>(_dispClipboardAvailable); } }

        /// <summary>
        /// Add new object into the document.
        /// </summary>
        /// <param name="type">The type of the new DocObject to create.</param>
        /// <param name="key">The key value associated with the new DocObject. Object created with the same key can only be unique in one document.</param>
        /// <returns>A <see cref="DocObject"/> object of specified <see cref="DocObjectType"/> type.</returns>
        public DocObject Add(DocObjectType type, string key)
        {
            var disp = this._iDocObjects.InvokeMember<IDispatch>(_dispAdd, (int)type, key);
            return this.ResolveByDispatch(disp, type);
        }

        /// <summary>
        /// Remove object from the document.
        /// </summary>
        /// <param name="key">The key value for the object to remove from the document.</param>
        public void Remove(string key)
        {
            if (String.IsNullOrEmpty(key))
                return;

            var obj = this[key];
            if (obj != null)
            {
                var type = obj.Type;
                this._iDocObjects.InvokeMember(_dispRemove, key);
                this.RemoveByDispatch(obj.Dispatcher, type);
            }
        }

        /// <summary>
        /// Remove object from the document.
        /// </summary>
        /// <param name="index">The zero-based position of the object to remove from the collection.</param>
        public void Remove(int index)
        {
            if (index < 0 || index >= this.Count)
                return;

            var obj = this[index];
            if (obj != null)
            {
                this._iDocObjects.InvokeMember(_dispRemove, index + 1);
                this.RemoveByDispatch(obj.Dispatcher, obj.Type);
            }
        }

        /// <summary>
        /// Copy the DocObject(s) specified in keys[] to the clipboard.
        /// </summary>
        /// <param name="keys">The string set the object keys to be copied.</param>
        public void Copy(Array keys)
        {
            this._iDocObjects.InvokeMember<object>(_dispCopy, keys.OfType<object>().ToArray());
        }

        /// <summary>
        /// Paste the object data from the clipboard into the document.
        /// </summary>
        /// <remarks>
        /// Object name of pasting items only accept the alphabets and digits. The combination of each object name is unique in the document, so the name of pasting items may alter during operation if there's a same name in document.
        /// </remarks>
        /// <returns>The string array of object keys which were pasted into the document.</returns>
        public string[] Paste()
        {
            return ((object[])this._iDocObjects.InvokeMember<object>(_dispPaste)).OfType<string>().ToArray();
        }

        /// <summary>
        /// Store one or more objects to a file.
        /// </summary>
        /// <param name="keys">The key array of objects to be stored.</param>
        /// <returns>The path of file include where the objects is placed. It could be temporary path or a assigned file.</returns>
        public string Store(Array keys)
        {
            return this._iDocObjects.InvokeMember<string>(_dispStore, keys.OfType<object>().ToArray());
        }

        /// <summary>
        /// Paste the object data from a file into the document.
        /// </summary>
        /// <param name="fileName">The source data stored in a file to be restored.</param>
        /// <param name="delTmpFile">Set true to delete temporary file, else setting false will keep the temporary file.</param>
        /// <returns>The pasted items in a VARIANT formed with two indicies. The first index indicates the key of pasted item, and the second index indicates the item name of pasted item. The name combination of each object is unique in the document, so the value of pasting items may differ from the value previously.</returns>
        public object Restore(string fileName, bool delTmpFile)
        {
            return this._iDocObjects.InvokeMember<object>(_dispRestore, fileName, delTmpFile);
        }

        /// <summary>
        /// Gets the collection of "BarCode" objects.
        /// </summary>
        public Barcodes Barcodes { get { return this._barcodes ?? (this._barcodes = new Barcodes(this, this._doc, this._iDocObjects.GetProperty<IDispatch>(_dispBarcodes))); } }

        /// <summary>
        /// Gets the "Texts" objects collection.
        /// </summary>
        public Texts Texts { get { return this._texts ?? (this._texts = new Texts(this, this._doc, this._iDocObjects.GetProperty<IDispatch>(_dispTexts))); } }

        /// <summary>
        /// Gets the "Images" objects collection.
        /// </summary>
        public Images Images { get { return this._images ?? (this._images = new Images(this, this._doc, this._iDocObjects.GetProperty<IDispatch>(_dispImages))); } }

        /// <summary>
        /// Gets the extended objects.
        /// </summary>
        internal ExtendedObjects ExtendedObjects { get { return this._extendedObjects ?? (this._extendedObjects = new ExtendedObjects(this)); } }
        #region IImplementing Implementation

        /// <summary>
        /// Gets a value indicating whether the object is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets the <see cref="IDispatch"/> instance.
        /// </summary>
        public IDispatch Dispatcher { get { return this._iDocObjects; } }

        /// <summary>
        /// Gets a DocObject by its index.
        /// </summary>
        /// <param name="index">The zero-based index of the object.</param>
        /// <returns>A <see cref="DocObject"/> object.</returns>
        public DocObject this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                {
                    return null;
                }
                var disp = this._iDocObjects.InvokeMember<IDispatch>(_dispItem, index + 1);
                if (disp == null)
                {
                    return null;
                }
                return this.ResolveByDispatch(disp);
            }
        }

        /// <summary>
        /// Gets a DocObject by its name.
        /// </summary>
        /// <param name="name">The name of the object.</param>
        /// <returns>A <see cref="DocObject"/> object.</returns>
        public DocObject this[string name]
        {
            get
            {
                var disp = this._iDocObjects.InvokeMember<IDispatch>(_dispItem, name);
                if (disp == null)
                {
                    return null;
                }
                return this.ResolveByDispatch(disp);
            }
        }

        #region IEnumerable Implementation

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<DocObject> GetEnumerator()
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

            if (this._shapes != null)
            {
                this._shapes.Dispose();
                this._shapes = null;
            }

            if (this._images != null)
            {
                this._images.Dispose();
                this._images = null;
            }

            if (this._barcodes != null)
            {
                this._barcodes.Dispose();
                this._barcodes = null;
            }

            if (this._texts != null)
            {
                this._texts.Dispose();
                this._texts = null;
            }

            if (this._oleObjects != null)
            {
                this._oleObjects.Dispose();
                this._oleObjects = null;
            }

            if (this._extendedObjects != null)
            {
                this._extendedObjects.Dispose();
                this._extendedObjects = null;
            }

            this._doc = null;

            if (this._iDocObjects != null)
            {
                if (Marshal.IsComObject(this._iDocObjects)) Marshal.ReleaseComObject(this._iDocObjects);
                this._iDocObjects = null;
            }

            IsDisposed = true;
        }

        private DocObject ResolveByDispatch(IDispatch disp, DocObjectType type)
        {
            switch (type)
            {
                case DocObjectType.Text:
                    return this.Texts.ResolveByDispatch(disp);

                case DocObjectType.BarCode:
                    return this.Barcodes.ResolveByDispatch(disp);

                case DocObjectType.Image:
                    return this.Images.ResolveByDispatch(disp);

                case DocObjectType.OLEObject:
                    return this.OLEObjects.ResolveByDispatch(disp);

                case DocObjectType.Line:
                case DocObjectType.Rectangle:
                case DocObjectType.Ellipse:
                case DocObjectType.Polygon:
                case DocObjectType.Oblique:
                case DocObjectType.RoundRect:
                case DocObjectType.Polyline:
                    return this.Shapes.ResolveByDispatch(disp);

                case DocObjectType.ListField:
                case DocObjectType.RichTextField:
                case DocObjectType.TextArt:
                case DocObjectType.GridField:
                    return this.ExtendedObjects.ResolveByDispatch(disp);
            }
            return null;
        }

        internal DocObject ResolveByDispatch(IDispatch disp)
        {
            try
            {
                if (disp == null)
                    return null;

                var type = (DocObjectType)(int)disp.GetProperty<short>(_dispType);
                return this.ResolveByDispatch(disp, type);
            }
            catch
            {
                return null;
            }
        }

        private void RemoveByDispatch(IDispatch disp, DocObjectType type, bool bDispose = true)
        {
            switch (type)
            {
                case DocObjectType.Text:
                    this.Texts.RemoveByDispatch(disp, bDispose);
                    break;

                case DocObjectType.BarCode:
                    this.Barcodes.RemoveByDispatch(disp, bDispose);
                    break;

                case DocObjectType.Image:
                    this.Images.RemoveByDispatch(disp, bDispose);
                    break;

                case DocObjectType.OLEObject:
                    this.OLEObjects.RemoveByDispatch(disp, bDispose);
                    break;

                case DocObjectType.Line:
                case DocObjectType.Rectangle:
                case DocObjectType.Ellipse:
                case DocObjectType.Polygon:
                case DocObjectType.Oblique:
                case DocObjectType.RoundRect:
                case DocObjectType.Polyline:
                    this.Shapes.RemoveByDispatch(disp, bDispose);
                    break;

                case DocObjectType.ListField:
                case DocObjectType.RichTextField:
                case DocObjectType.TextArt:
                case DocObjectType.GridField:
                    this.ExtendedObjects.RemoveByDispatch(disp, bDispose);
                    break;
            }
        }

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            try
            {
                if (disp == null)
                    return;

                var type = (DocObjectType)(int)disp.GetProperty<short>(_dispType);
                this.RemoveByDispatch(disp, type, bDispose);
            }
            catch
            { }
        }

        DocObject IDispatchCollection<DocObject>.ResolveByDispatch(IDispatch disp)
        {
            return this.ResolveByDispatch(disp);
        }

        void IDispatchCollection<DocObject>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            this.RemoveByDispatch(disp, bDispose);
        }
        #endregion
    }
}
