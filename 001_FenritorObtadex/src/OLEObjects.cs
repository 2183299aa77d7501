/*
 * Wraps the document's OLE object dispatch collection, turning each dispatch into an OLEObject
 * bound to this collection and its document, while refusing creation by name.
 */
namespace Fenritor.Obtadex
{
    using Fenritor.Obtadex.Collections;
    using Fenritor.Obtadex.Interfaces;

    /// <summary>
    /// Represents a collection of OLE objects.
    /// </summary>
    public class OLEObjects : DataSourceCollection<OLEObject>, IOLEObjects
    {
        private Document _doc;
        private readonly DocObjects _parent;

        internal OLEObjects(DocObjects parent, Document doc, IDispatch obj) : base(obj)
        {
            this._parent = parent;
            this._doc = doc;
        }

        #region IObjectCollection<OLEObject> Implementation
        protected override OLEObject CreateNewDataSource(IDispatch disp)
        {
            return new OLEObject(this, this._doc, disp);
        }

        /// <summary>
        /// Always throws. New OLE objects come from DocObjects.Add with the OLEObject type, which
        /// routes the returned dispatch here through ResolveByDispatch.
        /// </summary>
        public override OLEObject Add(string name = "")
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
