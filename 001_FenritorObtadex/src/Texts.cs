using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="Text"/> within a <see cref="Document"/>.
    /// </summary>
    public class Texts : DataSourceCollection<Text>, ITexts
    {
        private Document _doc;

        private readonly DocObjects _parent;

        internal Texts(DocObjects parent, Document doc, IDispatch obj) : base(obj)
        {
            this._parent = parent;
            this._doc = doc;
        }

        /// <summary>
        /// Gets the parent object. 
        /// </summary>
        public DocObjects Parent => _parent;

        protected override Text CreateNewDataSource(IDispatch disp)
        {
            return new Text(this, _doc, disp);
        }

        internal override void Dispose()
        {
            _doc = null;
            base.Dispose();
        }
    }
}
