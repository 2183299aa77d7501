namespace Fenritor.Obtadex
{
    using Fenritor.Obtadex.Collections;
    using Fenritor.Obtadex.Interfaces;

    /// <summary>
    /// Represents a collection of BarCode objects.
    /// </summary>
    public class Barcodes : DataSourceCollection<Barcode>, IBarcodes
    {
        private Document _doc;
        private readonly DocObjects _parent;

        internal Barcodes(DocObjects parent, Document doc, IDispatch obj) : base(obj)
        {
            this._parent = parent;
            this._doc = doc;
        }

        /// <summary>
        /// Gets the parent of the object.
        /// </summary>
        public DocObjects Parent { get { return this._parent; } }

        protected override Barcode CreateNewDataSource(IDispatch disp)
        {
            return new Barcode(this, this._doc, disp);
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        internal override void Dispose()
        {
            this._doc = null;
            base.Dispose();
        }
    }
}
