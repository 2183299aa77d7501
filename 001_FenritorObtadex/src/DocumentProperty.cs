/*
 * Wraps one built-in property of a document: its name, its type and its value. Every member
 * forwards to the held dispatch by a fixed dispatch ID through DispatchUtility.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Nothing is cached: each read of Value, Type or Name goes to the application, so the results
    /// follow later changes made there.
    /// </summary>
    public class DocumentProperty : IDocumentProperty, IDisposableDispatcher
    {
        /// <summary>
        /// Fixed dispatch IDs on a property object: 1 is its value, 2 its type, 3 its name.
        /// </summary>
        private static int _dispValue = 1;
        private static int _dispType = 2;
        private static int _dispName = 3;
        private IDispatch _iProperty;

        internal DocumentProperty(IDispatch obj)
        {
            _iProperty = obj;
        }

        public object Value
        {
            // Value comes back as a plain object; its runtime type is whatever DispatchUtility
            // yields for that property's value.
            get => DispatchUtility.GetProperty<object>(_iProperty, _dispValue);
            set => DispatchUtility.SetProperty(_iProperty, _dispValue, value);
        }

        /// <summary>
        /// The int is cast with no check, so a number without a named DocumentPropertyType member
        /// still comes through as that number.
        /// </summary>
        public DocumentPropertyType Type => (DocumentPropertyType)DispatchUtility.GetProperty<int>(_iProperty, _dispType);

        public string Name => DispatchUtility.GetProperty<string>(_iProperty, _dispName);

        public IDispatch Dispatcher => _iProperty;

        public bool IsDisposed { get; private set; }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// DocumentProperties.Dispose calls this for every cached wrapper; after it, Dispatcher
        /// returns null and a repeat call returns at once.
        /// </summary>
        internal void Dispose()
        {
            if (IsDisposed)
                return;

            if (_iProperty != null)
            {
                if (Marshal.IsComObject(_iProperty)) Marshal.ReleaseComObject(_iProperty);
                _iProperty = null;
            }

            IsDisposed = true;
        }
    }
}
