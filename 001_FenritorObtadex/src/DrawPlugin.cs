/*
 * Wraps a plugin drawing object behind a dispatch interface, reading and writing its members by
 * the numeric IDs declared below. Property wrappers returned by GetProperty and GetPropertyID are
 * kept in a list, through DispatchCollectionHelper, and the list is passed on every lookup.
 * GetFont keeps the last font wrapper it built. Disposing through IDisposableDispatcher releases
 * these cached wrappers before the object itself.
 */
using System.Collections.Generic;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Plugin base object
    /// </summary>
    public abstract class DrawPlugin : DrawObject, IDrawPlugin, IDisposableDispatcher, IDispatchCollection<DocObjectProperty>
    {
        /// <summary>
        /// Refresh here calls ID 83, not the base class's 37, and hides that method; a call made
        /// through a DrawObject reference still reaches the base version.
        /// </summary>
        static int _dispPropertyCount = 80, _dispGetProperty = 81, _dispGetPropertyID = 82, _dispRefresh = 83,
        _dispData = 84, _dispDataSourceNames = 85, _dispGetFont = 86, _dispLayers = 87, _dispAllowSuperimposing = 88, _dispVBSEvents = 89,
        _dispIDocObject = 96, _dispProperties = 97, _dispShapeLineWidth = 98, _dispUpdateFont = 99, _dispUpdateDataSourceParents = 100,
        _dispTypeInput = 101;

        /// <summary>
        /// Separate from the base class's private font cache. It holds only the most recent GetFont
        /// result and is reused when the returned dispatch equals its Dispatcher, whatever the
        /// index.
        /// </summary>
        Font _font;
        /// <summary>
        /// Owns the property wrappers built by ResolveByDispatch; they are disposed in
        /// IDisposableDispatcher.Dispose.
        /// </summary>
        private List<DocObjectProperty> _propertiesList = new List<DocObjectProperty>();

        internal DrawPlugin(IDispatch obj)
            : base(obj)
        {}

        /// <summary>
        /// Number of object properties
        /// </summary>
        public int PropertyCount { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispPropertyCount); } }
        /// <summary>
        /// Access object property via index
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Object property</returns>
        public DocObjectProperty GetProperty(int index) { var prop = DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispGetProperty, index); return prop != null ? ResolveByDispatch(prop) : null; }
        /// <summary>
        /// Access object property via ID
        /// </summary>
        /// <param name="id">Property-ID</param>
        /// <returns>Object property</returns>
        public DocObjectProperty GetPropertyID(enumIDocPropertiesID id) { var prop = DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispGetPropertyID, (int)id); return prop != null ? ResolveByDispatch(prop) : null; }
        /// <summary>
        /// Depending object data
        /// </summary>
        public string Data { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispData); } set { DispatchUtility.SetProperty(Dispatcher, _dispData, value); } }
        /// <summary>
        /// List of variable names
        /// </summary>
        public string DataSourceNames { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispDataSourceNames); } set { DispatchUtility.SetProperty(Dispatcher, _dispDataSourceNames, value); } }
        /// <summary>
        /// Font of the numbering
        /// </summary>
        public Font GetFont(int index) { var font = DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispGetFont, index); return (_font != null && _font.Dispatcher == font ? _font : (_font = new Font(font))); }
        /// <summary>
        /// Check device dependent object for changes; Calculate anew;
        /// </summary>
        public void Refresh() { DispatchUtility.InvokeMember(Dispatcher, _dispRefresh); }
        /// <summary>
        /// Layer on which the object should be printed
        /// </summary>
        public enumLayers Layers { get { return (enumLayers)DispatchUtility.GetProperty<int>(Dispatcher, _dispLayers); } set { DispatchUtility.SetProperty(Dispatcher, _dispLayers, (int)value); } }

        internal DocObjectProperty ResolveByDispatch(IDispatch disp)
        {
            // The factory builds a new wrapper around disp for the helper to use with this list.
            return DispatchCollectionHelper.ResolveByDispatch(this, _propertiesList, disp, () => new DocObjectProperty(disp));
        }

        /// <summary>
        /// Explicit interface members forward to the internal methods, so helper code can reach
        /// them through IDispatchCollection.
        /// </summary>
        DocObjectProperty IDispatchCollection<DocObjectProperty>.ResolveByDispatch(IDispatch disp)
		{
			return ResolveByDispatch(disp);
		}

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
		{
			// bDispose, true by default, is passed on to the helper.
			DispatchCollectionHelper.RemoveByDispatch(this, _propertiesList, disp, bDispose);
		}

        void IDispatchCollection<DocObjectProperty>.RemoveByDispatch(IDispatch disp, bool bDispose)
		{
			RemoveByDispatch(disp, bDispose);
		}

        void IDisposableDispatcher.Dispose()
        {
			// Wrappers are disposed first and the list is then cleared, so disposed wrappers
			// cannot be handed out again.
			foreach (var prop in _propertiesList)
				prop.Dispose();
			_propertiesList.Clear();
            
            if (_font != null) { _font.Dispose(); _font = null; }
            // Only this interface path releases the property list and font; calling Dispose()
            // directly runs the base disposal without them.
            Dispose();
        }
    }
}
