namespace Fenritor.Obtadex
{
    using Fenritor.Obtadex.Collections;
    using Fenritor.Obtadex.Interfaces;

    /// <summary>
    /// Represents a collection of Image objects.
    /// </summary>
    public class Images : DataSourceCollection<ImageObject>, IImages
    {
        private Document _doc;
        private readonly DocObjects _parent;

        internal Images(DocObjects parent, Document doc, IDispatch obj) : base(obj)
        {
            this._parent = parent;
            this._doc = doc;
        }

        /// <summary>
        /// Gets the parent of the object.
        /// </summary>
        public DocObjects Parent { get { return this._parent; } }

        protected override ImageObject CreateNewDataSource(IDispatch disp)
        {
            return new ImageObject(this, this._doc, disp);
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
