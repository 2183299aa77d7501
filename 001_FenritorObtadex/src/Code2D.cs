/*
 * Exposes a COM automation object for a two-dimensional barcode as typed .NET properties and
 * methods, sending every read, write and call through DispatchUtility with a fixed dispatch id per
 * member. An internal constructor supplies the wrapped IDispatch reference and its parent Barcode,
 * so only code in this assembly creates instances. Nothing is cached: each property access goes
 * straight to the COM object, so values reflect its current state. Dispose releases the COM
 * reference once and clears the field, after which members pass a null dispatch reference to
 * DispatchUtility.
 */
namespace Fenritor.Obtadex
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Fenritor.Obtadex.Helpers;
    using Fenritor.Obtadex.Helpers.Dispatch;
    using Fenritor.Obtadex.Interfaces;

    /// <summary>
    /// There are no help strings to display since this object is obtained only by calling an IDispatch function that returns an IDispatch object.
    /// </summary>
    public class Code2D : ICode2D, IDisposableDispatcher, IDispatcher
    {
        #region Dispatch Ids

        /// <summary>
        /// Each id selects the COM member that DispatchUtility reads or writes, so every value here
        /// must match the id the COM object assigns to that member.
        /// </summary>
        private static int _dispModuleX               = 1;
        private static int _dispModuleY               = 2;
        private static int _dispColumns               = 3;
        private static int _dispRows                  = 4;
        private static int _dispECC                   = 5;
        private static int _dispModuleXDot            = 8;
        private static int _dispModuleYDot            = 9;
        private static int _dispOptionsAvailable      = 10;

        /// <summary>
        /// Ids 6 and 7 are invoked as methods through InvokeMember rather than read or written as
        /// properties.
        /// </summary>
        private static int _dispSetOption             = 6;
        private static int _dispGetOption             = 7;

        #endregion

        #region Variables

        /// <summary>
        /// Not readonly because Dispose sets it to null after releasing it; every member reads it
        /// at call time.
        /// </summary>
        private IDispatch _iCode2D;
        /// <summary>
        /// Held only so Parent can return it; Dispose leaves the parent untouched.
        /// </summary>
        private readonly Barcode _parent;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Neither argument is checked, so a null obj is stored as given.
        /// </summary>
        internal Code2D(Barcode parent, IDispatch obj)
        {
            _parent = parent;
            _iCode2D = obj;
        }

        /// <summary>
        /// Runs the same Dispose so the COM reference is released even when the caller never
        /// disposes explicitly.
        /// </summary>
        ~Code2D()
        {
            Dispose();
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Gets the parent object
        /// </summary>
        public Barcode Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// This value determines the thickness of the narrowest element in the bar code image. This is the X dimension of the unit.
        /// </summary>
        public int ModuleX
        {
            // The getter fetches the value from the COM object on every read; the setter forwards
            // the value with no range check, so the COM object does any validation.
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispModuleX); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispModuleX,  value); }
        }

        /// <summary>
        /// This value determines the height of the narrowest element in the bar code image. This is the Y dimension of the unit.
        /// </summary>
        public int ModuleY
        {
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispModuleY); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispModuleY,  value); }
        }

        /// <summary>
        /// You use the Columns property to set the number of columns that you use to encode the bar code.
        /// </summary>
        public int Columns
        {
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispColumns); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispColumns,  value); }
        }

        /// <summary>
        /// You use the Rows property to set the number of rows that you use to encode the bar code.
        /// </summary>
        public int Rows
        {
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispRows); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispRows,  value); }
        }

        /// <summary>
        /// You use the ECC property to set the error correction (ECC0-ECC200) that you use to create the bar code.
        /// </summary>
        public string ECC
        {
            // Unlike the other properties, ECC travels as a string rather than an int.
            get { return DispatchUtility.GetProperty<string>(_iCode2D,  _dispECC); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispECC,  value); }
        }

        /// <summary>
        /// Use the ModuleXDot property to specify the width of the bars with a narrow bar width within a symbol. To do this, first set the ModuleXType property to sizeDots so that the ModuleXDot property is measured in dots.
        /// </summary>
        public int ModuleXDot
        {
            // Uses id 8, distinct from ModuleX's id 1, so the dot-based and plain widths are
            // separate COM properties.
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispModuleXDot); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispModuleXDot,  value); }
        }

        /// <summary>
        /// Use the ModuleYDot property to specify the height of the narrowest elements within a symbol. To do this, first set the ModuleYType property to sizeDots so that the ModuleYDot property is measured in dots.
        /// </summary>
        public int ModuleYDot
        {
            get { return DispatchUtility.GetProperty<int>(_iCode2D,  _dispModuleYDot); }
            set {        DispatchUtility.SetProperty(_iCode2D,  _dispModuleYDot,  value); }
        }

        /// <summary>
        /// This property is used to determine what options are available for the Code 2 dimensional barcode object, and is an array string values.
        /// </summary>
        public string[] OptionsAvailable
        {
            // The COM property returns a dispatch collection that StringsToArray turns into a
            // string array, so each read builds a new array.
            get { return DispatchUtility.StringsToArray(DispatchUtility.GetProperty<IDispatch>(_iCode2D, _dispOptionsAvailable)); }
        }


        /// <summary>
        /// Returns the contained COM object in the case that you need to use the DispatchUtility on this object.
        /// </summary>
        public IDispatch Dispatcher
        {
            // Returns the same reference this wrapper uses internally, and null once Dispose has
            // run.
            get { return _iCode2D; }
        }

        /// <summary>
        /// You can use the SetOption method in two ways:
        /// 1. To set a common option for a PDF417 or Micro PDF417 object.
        /// 2. To set an option defined in the base barcode DLL.
        /// 
        /// To set an option, specify the name of the option using the optionName argument and specify the new setting using the optionValue argument.
        /// </summary>
        /// <param name="name">Use optionName to specify the name of the option to set.</param>
        /// <param name="value">Use optionValue to specify the new setting for this option.</param>
        public void SetOption(string name, object value)
        {
            // Passes name then value as the method's arguments and discards any result.
            DispatchUtility.InvokeMember(_iCode2D, _dispSetOption, name, value);
        }

        /// <summary>
        /// Use the GetOption method to obtain information about the valid settings for an option and the current setting for an option.
        /// 
        /// Call use the GetOption method and specify the option you want to know more about using the optionName argument. GetOption returns a Variant that can be examined in Visual Basic with the VarType function.
        /// </summary>
        /// <param name="name">Use optionName to specify the name of the option to get information about.</param>
        /// <returns>The variant will contain either information about the option or possible values that may be set on the option.
        ///
        ///- vbString (the option name was not replaced or no parameter names follow the name of the option)
        ///
        /// A string that contains the name of the option without any additional information.
        /// 
        ///- vbString (the option name was replaced)
        ///
        /// A string that contains the name of the option followed by a description of the option.
        ///
        ///- vbObject (if the only element of the array is "MB")
        ///
        /// An object that can be treated as a string and represents the current setting of the option.
        ///
        ///- vbArray (if the only element of the array is not "MB")
        ///
        /// A one dimensional array of strings. Each string in the array represents a valid setting for the option.</returns>
        public object GetOption(string name)
        {
            // Typed as object because the returned variant may be a string, an object or an array,
            // so callers must check its runtime type.
            return DispatchUtility.InvokeMember<object>(_iCode2D, _dispGetOption, name);
        }

        /// <summary>
        /// The setter is internal, so only this assembly can mark an instance disposed.
        /// </summary>
        public bool IsDisposed { get; internal set; }

        #region IDispose Implementation

        /// <summary>
        /// Explicit interface implementation, so callers must cast to IDisposableDispatcher to
        /// reach it.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
            // Suppressing finalization after the release stops the finalizer from running Dispose
            // a second time.
            GC.SuppressFinalize(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void Dispose()
        {
            // The guard makes repeat calls do nothing, for example an explicit Dispose followed by
            // the finalizer.
            if (IsDisposed) return;
            if (_iCode2D != null)
            {
                // Releasing the runtime callable wrapper decrements its reference count; nulling
                // the field afterwards prevents a second release through this wrapper.
                if (Marshal.IsComObject(_iCode2D)) Marshal.ReleaseComObject(_iCode2D);
                _iCode2D = null;
            }

            // Set even when the reference was already null, so the flag always ends true after the
            // first call.
            IsDisposed = true;
        }

        #endregion

        #endregion
    }
}
