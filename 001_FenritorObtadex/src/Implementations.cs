/*
 * Implements the three wrappers as thin late-bound proxies. Each property or method passes the
 * static member ID and its arguments to DispatchUtility, and converts enum values to and from
 * Int32 along the way. RfTag keeps one wrapper per block index and passes the property wrappers it
 * hands out to DispatchCollectionHelper. RfTagBlock does the same for its BlockField wrappers.
 * Disposal works from the top down: a tag disposes its property and block wrappers, and a block
 * disposes its field wrappers. Each wrapper then releases its own COM object with
 * Marshal.ReleaseComObject and sets its reference to null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex {
  /// <summary>
  /// IRfTag wrapper object
  /// </summary>
  public partial class RfTag : IRfTag, IDisposableDispatcher, IDispatcher, IDispatchCollection<RfTagProperty> {
    /// <summary>
    /// Collection of properties for dispatch/convert
    /// </summary>
    private List<RfTagProperty> _propertiesList = new List<RfTagProperty>();

    /// <summary>
    /// Collection of blocks for track/fast access. (IRfBlock provides p(pos) access)
    /// </summary>
    private Dictionary<Int32, RfTagBlock> _blocks = new Dictionary<Int32, RfTagBlock>();

    /// <inheritdoc/>
    public RfTag(IDispatch obj) {
      // The wrapper takes ownership of this reference, and Dispose later releases it with
      // ReleaseComObject. A null obj is accepted, and Dispose then skips the release step.
      _iRfTag = obj;
    }

    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the current instance is reclaimed by garbage collection. Application code can not call that method ! To release wrapped object please use Dispose()
    /// </summary>
    ~RfTag() => Dispose(false);

    /// <summary>
    /// Explicit interface implementation, so callers holding the tag as IDisposableDispatcher can
    /// reach the internal Dispose.
    /// </summary>
    void IDisposableDispatcher.Dispose() => Dispose();

    /// <summary>
    /// Release IObjects
    /// </summary> 
    /// <remarks>
    /// Disposable pattern: https://docs.microsoft.com/en-us/dotnet/standard/garbage-collection/unmanaged
    /// Releasing CoClass object https://support.microsoft.com/en-us/help/311259/how-to-properly-release-an-automation-object-in-visual-c
    /// </remarks>
    internal void Dispose() {
      // SuppressFinalize after the release stops the finalizer from running the same cleanup
      // again.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(Boolean disposing) {
      // The IsDisposed guard makes repeated Dispose calls do nothing, so ReleaseComObject runs at
      // most once per wrapper.
      if (IsDisposed) return;

      // Property and block wrappers release their own objects before the tag releases its own.
      foreach (RfTagProperty childProp in _propertiesList) {
        childProp.Dispose();
      }

      foreach (RfTagBlock childBlock in _blocks.Values) {
        childBlock.Dispose();
      }

      // Emptying both collections drops the references to the disposed wrappers.
      _blocks.Clear();

      _propertiesList.Clear();

      // Setting the field to null means Dispatcher returns null afterwards, and later member calls
      // pass null to DispatchUtility.
      if (_iRfTag != null) {
        if (Marshal.IsComObject(_iRfTag)) Marshal.ReleaseComObject(_iRfTag);
        _iRfTag = null;
      }

      IsDisposed = true;
    }
    

    #region Properties
    /// <inheritdoc cref="IRfTag.Name" />
    public String Name {
      // Strings go through GetProperty<String> and SetProperty unchanged. Enum-typed properties
      // below travel as Int32 instead.
      get => DispatchUtility.GetProperty<String>(this._iRfTag, _dispName);
      set => DispatchUtility.SetProperty(_iRfTag, _dispName, value);
    }

    /// <inheritdoc cref="IRfTag.ID" />
    public RfTagType ID {
      // Read-only here: the Int32 from the automation object is cast to RfTagType without a range
      // check.
      get => (RfTagType) DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispID);
    }

    /// <inheritdoc cref="IRfTag.PropertyCount" />
    public Int32 PropertyCount {
      // The setter sends the count straight to the automation object with no check on the value.
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispPropertyCount);
      set => DispatchUtility.SetProperty(_iRfTag, _dispPropertyCount, value);
    }

    /// <inheritdoc cref="IRfTag.BlockCount" />
    public Int32 BlockCount {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispBlockCount);
      set => DispatchUtility.SetProperty(_iRfTag, _dispBlockCount, value);
    }

    /// <inheritdoc cref="IRfTag.LastDataBlock" />
    public Int32 LastDataBlock {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispLastDataBlock);
    }

    /// <inheritdoc cref="IRfTag.LinkedObjectNames" />
    public String LinkedObjectNames {
      get => DispatchUtility.GetProperty<String>(this._iRfTag, _dispLinkedObjectNames);
    }

    /// <inheritdoc cref="IRfTag.Language" />
    public Language Language {
      // Round trip as Int32: setting a Language value sends (Int32)value, and reading casts the
      // returned Int32 back to Language.
      get => (Language) DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispLanguage);
      set => DispatchUtility.SetProperty(_iRfTag, _dispLanguage, (Int32)value);
    }

    /// <inheritdoc cref="IRfTag.MeasureSystem" />
    public enumMeasureSystem MeasureSystem {
      get => (enumMeasureSystem) DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispMeasureSystem);
      set => DispatchUtility.SetProperty(_iRfTag, _dispMeasureSystem, (Int32)value);
    }

    /// <inheritdoc cref="IRfTag.BlocksAreWriteOnly" />
    public Boolean BlocksAreWriteOnly {
      get => DispatchUtility.GetProperty<Boolean>(this._iRfTag, _dispBlocksAreWriteOnly);
    }

    /// <inheritdoc cref="IRfTag.BlocksStoredValuesCount" />
    public Int32 BlocksStoredValuesCount {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispBlocksStoredValuesCount);
    }

    /// <inheritdoc cref="IRfTag.Frequency" />
    public Int32 Frequency {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispFrequency);
    }

    /// <inheritdoc cref="IRfTag.Memory" />
    public Int32 Memory {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTag, _dispMemory);
    }

    /// <inheritdoc cref="IRfTag.ISO" />
    public String ISO {
      get => DispatchUtility.GetProperty<String>(this._iRfTag, _dispISO);
    }
    #endregion

    #region Methods

    #region IDispatcher
    /// <summary>
    /// Whether must dispose Dispatcher
    /// </summary>
    public Boolean IsDisposed { get; private set; }

    /// <inheritdoc cref="IDispatcher.Dispatcher" />
    public IDispatch Dispatcher {
      // Gives access to the raw dispatch object. It is null after Dispose.
      get => _iRfTag;
    }
    #endregion

    /// <inheritdoc cref="IRfTag.GetBlock" />
    public RfTagBlock GetBlock(Int32 index) {
      // On the first call for an index, for example 2, the method invokes the member with 2
      // unchanged, wraps the result and stores it under key 2. Later calls with 2 return the same
      // wrapper without calling the automation object again.
      if (!_blocks.ContainsKey(index)) {
        RfTagBlock result = new RfTagBlock(DispatchUtility.InvokeMember<IDispatch>(this._iRfTag, RfTag._dispGetBlock, index));
        _blocks.Add(index, result);
        return result;
      }
      return _blocks[index];
    }

    /// <inheritdoc cref="IRfTag.GetProperty" />
    public RfTagProperty GetProperty(Int32 index) {
      // The index is passed unchanged. A null result returns null, and any other result goes
      // through ResolveByDispatch so its wrapper is tracked for disposal.
      IDispatch result = DispatchUtility.InvokeMember<IDispatch>(this._iRfTag, RfTag._dispGetProperty, index);
      if (result != null) {
        return ResolveByDispatch(result);
      }
      return null;
    }

    /// <inheritdoc cref="IRfTag.ShowDialog" />
    public Int32 ShowDialog(RfTagDialog type, Int32 options, IntPtr parent) {
      // The dialog type and the parent handle are sent as Int32. On a 64-bit process,
      // IntPtr.ToInt32 throws OverflowException if the handle does not fit in 32 bits.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._dispShowDialog, (Int32)type, options, parent.ToInt32());
    }

    /// <inheritdoc cref="IRfTag.GetPropertyID" />
    public RfTagProperty GetPropertyID(RfTagPropertyType id) {
      // Works like GetProperty, but looks the property up by its RfTagPropertyType converted to
      // Int32.
      IDispatch result = DispatchUtility.InvokeMember<IDispatch>(this._iRfTag, RfTag._dispGetPropertyID, (Int32)id);
      if (result != null) {
        return ResolveByDispatch(result);
      }
      return null;
    }

    /// <inheritdoc cref="IRfTag.Render" />
    public Boolean Render(IntPtr hdc, Int32 x, Int32 y, Int32 cx, Int32 cy, Int32 rotation) {
      // The device context handle is narrowed with ToInt32, so the same overflow rule applies.
      // Position, size and rotation are passed as given.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispRender, hdc.ToInt32(), x, y, cx, cy, rotation);
    }

    /// <inheritdoc cref="IRfTag.Serialize" />
    public Boolean Serialize(Object stream, Int32 storing) {
      // The stream is passed through as an Object, with the storing flag as Int32. The Boolean
      // result comes from the automation object.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispSerialize, stream, storing);
    }

    /// <inheritdoc cref="IRfTag.GetHwnd" />
    public Int32 GetHwnd(RfTagDialog dialog) {
      // The dialog enum is sent as Int32, and the window handle comes back as Int32.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._disphWnd, (Int32)dialog);
    }

    /// <inheritdoc cref="IRfTag.EndDialog" />
    public Boolean EndDialog(RfTagDialog dialog, Int32 result) {
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispEndDialog, dialog, result);
    }

    /// <inheritdoc cref="IRfTag.BoundingRect" />
    public void BoundingRect(Int32 rect) {
      // Passes rect as an Int32 and returns nothing.
      DispatchUtility.InvokeMember(this._iRfTag, RfTag._dispBoundingRect, rect);
    }

    /// <inheritdoc cref="IRfTag.GetBlocksValueWithLinkedObject" />
    public String GetBlocksValueWithLinkedObject(String linkedObjectName) {
      // Calls the same member as the string indexer, so tag.GetBlocksValueWithLinkedObject(n) and
      // tag[n] give the same result.
      return DispatchUtility.InvokeMember<String>(this._iRfTag, RfTag._dispBlocksValueWithLinkedObject, linkedObjectName);
    }

    /// <inheritdoc cref="IRfTag.SourceFile" />
    public Boolean SourceFile(String fileName, Int32 storing) {
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispSourceFile, fileName, storing);
    }

    /// <inheritdoc cref="IRfTag.RenameLinkedObject" />
    public void RenameLinkedObject(String oldName, String newName) {
      DispatchUtility.InvokeMember(this._iRfTag, RfTag._dispRenameLinkedObject, oldName, newName);
    }

    /// <inheritdoc cref="IRfTag.AppendBlock" />
    public Int32 AppendBlock(String name, Int32 size, RfTagBlockAttribute supportedAttributes, RfTagBlockDataType supportedDataTypes, Int32 range) {
      // The attribute and data-type flags are converted to Int32 before the call. The Int32 result
      // is returned as is.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._dispAppendBlock, name, size, (Int32)supportedAttributes, (Int32)supportedDataTypes, range);
    }

    /// <inheritdoc cref="IRfTag.DeleteBlock" />
    public Int32 DeleteBlock(Int32 index, Int32 range) {
      // Shifts the caller's zero-based index up by one, so DeleteBlock(0, r) sends 1. The blocks
      // after it move down, so the wrappers kept by index no longer match.
      _blocks.Clear();
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._dispDeleteBlock, index + 1, range);
    }

    /// <inheritdoc cref="IRfTag.AppendProperty" />
    public Int32 AppendProperty(String name, Int32 id, Int32 dataType, RfTagCtrlType ctrlType, String entries, Int32 flags, Int32 range) {
      // The control type is converted to Int32, and the other arguments are passed through in order.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._dispAppendProperty, name, id, dataType, (Int32)ctrlType, entries, flags, range);
    }

    /// <inheritdoc cref="IRfTag.DeleteProperty" />
    public Int32 DeleteProperty(Int32 index, Int32 range) {
      // Uses the same one-based shift as DeleteBlock: DeleteProperty(2, r) sends 3.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTag, RfTag._dispDeleteProperty, index + 1, range);
    }

    /// <inheritdoc cref="IRfTag.ClearAllBlocksStoredValues" />
    public void ClearAllBlocksStoredValues() {
      // Called with no arguments and returns nothing.
      DispatchUtility.InvokeMember(this._iRfTag, RfTag._dispClearAllBlocksStoredValues);
    }

    /// <inheritdoc cref="IRfTag.StoreBlocksValues" />
    public Boolean StoreBlocksValues(Int32 index) {
      // Shifts the index up by one, so StoreBlocksValues(0) sends 1.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispStoreBlocksValue, index + 1);
    }

    /// <inheritdoc cref="IRfTag.RestoreBlocksValues" />
    public Boolean RestoreBlocksValues(Int32 index) {
      // Uses the same shift as StoreBlocksValues, so a slot saved with index n is restored by
      // passing the same n.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTag, RfTag._dispRestoreBlocksValues, index + 1);
    }

    /// <inheritdoc cref="IRfTag.UpdateData" />
    public void UpdateData(Int32 retrieve) {
      // Passes retrieve through as an Int32 flag.
      DispatchUtility.InvokeMember(this._iRfTag, RfTag._dispUpdateData, retrieve);
    }

    /// <inheritdoc cref="IRfTag.GetLinkedObjectInfo" />
    public String GetLinkedObjectInfo(Object item, String format) {
      // Both arguments are passed through unchanged, and the automation object's string is
      // returned.
      return DispatchUtility.InvokeMember<String>(this._iRfTag, RfTag._dispGetLinkedObjectInfo, item, format);
    }
    #endregion

    #region Indexer
    /// <inheritdoc cref="IRfTag.Item" />
    public String this[String linkedObjectName] {
      // Lets callers write tag["name"] in place of GetBlocksValueWithLinkedObject("name").
      get => DispatchUtility.InvokeMember<String>(this._iRfTag, RfTag._dispBlocksValueWithLinkedObject, linkedObjectName);
    }
    #endregion

    #region ExtProperties
    /// <summary>
    /// Instantiate property instance by dispatch object
    /// </summary>
    /// <param name="disp"></param>
    /// <returns></returns>
    internal RfTagProperty ResolveByDispatch(IDispatch disp) {
      // Hands this tag, the tracking list and the dispatch object to DispatchCollectionHelper. The
      // lambda captures disp and is the only place a new RfTagProperty is built here.
      return DispatchCollectionHelper.ResolveByDispatch(this, _propertiesList, disp, () => new RfTagProperty(disp));
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the internal method.
    /// </summary>
    RfTagProperty IDispatchCollection<RfTagProperty>.ResolveByDispatch(IDispatch disp) => ResolveByDispatch(disp);

    /// <summary> 
    /// Remove child property 
    /// </summary> 
    internal void RemoveByDispatch(IDispatch disp, Boolean bDispose = true) {
      // bDispose defaults to true and is passed on to DispatchCollectionHelper together with the
      // tracking list.
      DispatchCollectionHelper.RemoveByDispatch(this, _propertiesList, disp, bDispose);
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the internal method.
    /// </summary>
    void IDispatchCollection<RfTagProperty>.RemoveByDispatch(IDispatch disp, Boolean bDispose) => RemoveByDispatch(disp, bDispose);
    #endregion
  }

  /// <summary>
  /// IRfTagBlock wrapper object
  /// </summary>
  public partial class RfTagBlock : IRfTagBlock, IDisposableDispatcher, IDispatcher, IDispatchCollection<BlockField> {
    /// <summary>
    /// Collection of field for de referecing, dispatch/convert
    /// </summary>
    private List<BlockField> _fieldsList = new List<BlockField>();

    /// <inheritdoc/>
    public RfTagBlock(IDispatch obj) {
      // The block takes ownership of this reference, and Dispose later releases it.
      _iRfTagBlock = obj;
    }

    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the current instance is reclaimed by garbage collection. Application code can not call that method ! To release wrapped object please use Dispose()
    /// </summary>
    // Disposable pattern: https://docs.microsoft.com/en-us/dotnet/standard/garbage-collection/unmanaged
    // Releasing CoClass object https://support.microsoft.com/en-us/help/311259/how-to-properly-release-an-automation-object-in-visual-c
    ~RfTagBlock() => Dispose(false);

    #region Properties
    /// <inheritdoc cref="IRfTagBlock.Name" />
    public String Name {
      // Same pattern as RfTag: each property forwards its static member ID, and enum values travel
      // as Int32.
      get => DispatchUtility.GetProperty<String>(this._iRfTagBlock, _dispName);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispName, value);
    }

    /// <inheritdoc cref="IRfTagBlock.Index" />
    public Int32 Index {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispIndex);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispIndex, value);
    }

    /// <inheritdoc cref="IRfTagBlock.Size" />
    public Int32 Size {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispSize);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispSize, value);
    }

    /// <inheritdoc cref="IRfTagBlock.DataType" />
    public RfTagBlockDataType DataType {
      get => (RfTagBlockDataType) DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispDataType);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispDataType, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagBlock.Attributes" />
    public RfTagBlockAttribute Attributes {
      get => (RfTagBlockAttribute) DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispAttributes);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispAttributes, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagBlock.LinkedObjectName" />
    public String LinkedObjectName {
      get => DispatchUtility.GetProperty<String>(this._iRfTagBlock, _dispLinkedObjectName);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispLinkedObjectName, value);
    }

    /// <inheritdoc cref="IRfTagBlock.Value" />
    public Object Value {
      // Value travels as a plain Object in both directions, with no conversion.
      get => DispatchUtility.GetProperty<Object>(this._iRfTagBlock, _dispValue);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispValue, value);
    }

    /// <inheritdoc cref="IRfTagBlock.Retries" />
    public Int32 Retries {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispRetries);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispRetries, value);
    }

    /// <inheritdoc cref="IRfTagBlock.SupportedDataTypes" />
    public RfTagBlockDataType SupportedDataTypes {
      get => (RfTagBlockDataType) DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispSupportedDataTypes);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispSupportedDataTypes, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagBlock.SupportedAttributes" />
    public RfTagBlockAttribute SupportedAttributes {
      get => (RfTagBlockAttribute) DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispSupportedAttributes);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispSupportedAttributes, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagBlock.IsEmpty" />
    public Boolean IsEmpty {
      get => DispatchUtility.GetProperty<Boolean>(this._iRfTagBlock, _dispIsEmpty);
    }

    /// <inheritdoc cref="IRfTagBlock.FieldCount" />
    public Int32 FieldCount {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispFieldCount);
    }

    /// <inheritdoc cref="IRfTagBlock.FieldsStructure" />
    public RfTagFieldsStructures FieldsStructure {
      get => (RfTagFieldsStructures) DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispFieldsStructures);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispFieldsStructures, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagBlock.Rules" />
    public String Rules {
      get => DispatchUtility.GetProperty<String>(this._iRfTagBlock, _dispRules);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispRules, value);
    }

    /// <inheritdoc cref="IRfTagBlock.FieldsStructureSize" />
    public Int32 FieldsStructureSize {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispFieldsStructureSize);
    }

    /// <inheritdoc cref="IRfTagBlock.MaxDataLength" />
    public Int32 MaxDataLength {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagBlock, _dispMaxDataLength);
      set => DispatchUtility.SetProperty(_iRfTagBlock, _dispMaxDataLength, value);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Whether must dispose Dispatcher
    /// </summary>
    public Boolean IsDisposed {
      get; private set;
    }

    #region IDispatcher
    /// <inheritdoc cref="IDispatcher.Dispatcher" />
    public IDispatch Dispatcher {
      get => _iRfTagBlock;
    }
    #endregion

    /// <inheritdoc cref="IRfTagBlock.ValueEx" />
    public String this[RfTagBlockDataType dataType] {
      // The data type is passed as the enum value itself. This reads the same member as
      // GetValueEx.
      get => DispatchUtility.InvokeMember<String>(this._iRfTagBlock, RfTagBlock._dispValueEx, dataType);
    }

    /// <inheritdoc cref="IRfTagBlock.Write" />
    public Int32 Write(Int32 bytes) {
      // Passes the byte count and returns the automation object's Int32 result.
      return DispatchUtility.InvokeMember<Int32>(this._iRfTagBlock, RfTagBlock._dispWrite, bytes);
    }

    /// <inheritdoc cref="IRfTagBlock.Read" />
    public Int32 Read(Int32 bytes) {
      return DispatchUtility.InvokeMember<Int32>(this._iRfTagBlock, RfTagBlock._dispRead, bytes);
    }

    /// <inheritdoc cref="IRfTagBlock.WriteHexa" />
    public Int32 WriteHexa(String value) {
      return DispatchUtility.InvokeMember<Int32>(this._iRfTagBlock, RfTagBlock._dispWriteHexa, value);
    }

    /// <inheritdoc cref="IRfTagBlock.ReadHexa" />
    public Int32 ReadHexa(ref String value) {
      // The string is wrapped in a VariantWrapper, and the same array is handed to InvokeMember.
      // This lets the automation object put a new value in element 0, which is read back after the
      // call.
      object[] args = new object[1] { new VariantWrapper(value) };
      Int32 result = DispatchUtility.InvokeMember<Int32>(this._iRfTagBlock, RfTagBlock._dispReadHexa, args);
      // Replaces the caller's string with the text form of whatever element 0 holds after the
      // call.
      value = args[0].ToString();
      return result;
    }

    /// <inheritdoc cref="IRfTagBlock.Reset" />
    public Boolean Reset() {
      // Called with no arguments and returns the automation object's Boolean result.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagBlock, RfTagBlock._dispReset);
    }

    /// <inheritdoc cref="IRfTagBlock.GetField" />
    public BlockField GetField(Int32 index) {
      // Shifts the index up by one, so GetField(0) asks for field 1. A null result gives null, and
      // any other result goes through ResolveByDispatch so the field wrapper is tracked.
      IDispatch result = DispatchUtility.InvokeMember<IDispatch>(this._iRfTagBlock, RfTagBlock._dispGetField, index + 1);
      if (result != null) {
        return ResolveByDispatch(result);
      }
      return null;
    }

    /// <inheritdoc cref="IRfTagBlock.GetValueEx" />
    public String GetValueEx(RfTagBlockDataType dataType) {
      // Calls the same member as the data-type indexer.
      return DispatchUtility.InvokeMember<String>(this._iRfTagBlock, RfTagBlock._dispValueEx, dataType);
    }
    #endregion

    #region ExtFields
    /// <summary>
    /// Resolve dispatcher (wrapping class) by given dispatch (non wrapped class) and property list.
    /// </summary>
    /// <param name="disp">Dispatch object for looking after</param>
    /// <returns>IRfBlockField</returns>
    internal BlockField ResolveByDispatch(IDispatch disp) {
      // Hands this block, the field list and the dispatch object to DispatchCollectionHelper. The
      // lambda is the only place a new BlockField is built here.
      return DispatchCollectionHelper.ResolveByDispatch(this, _fieldsList, disp, () => new BlockField(disp));
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the internal method.
    /// </summary>
    BlockField IDispatchCollection<BlockField>.ResolveByDispatch(IDispatch disp) => ResolveByDispatch(disp);

    /// <summary> Remove child property </summary> 
    internal void RemoveByDispatch(IDispatch disp, Boolean bDispose = true) {
      // bDispose defaults to true and is passed on with the field list.
      DispatchCollectionHelper.RemoveByDispatch(this, _fieldsList, disp, bDispose);
    }

    void IDispatchCollection<BlockField>.RemoveByDispatch(IDispatch disp, Boolean bDispose) => RemoveByDispatch(disp, bDispose);
    #endregion

    /// <summary>
    /// Explicit interface implementation, so callers holding the block as IDisposableDispatcher can
    /// reach the internal Dispose.
    /// </summary>
    void IDisposableDispatcher.Dispose() => Dispose();
    /// <summary>
    /// Release IObjects
    /// </summary> 
    /// <remarks>
    /// Disposable pattern: https://docs.microsoft.com/en-us/dotnet/standard/garbage-collection/unmanaged
    /// Releasing CoClass object https://support.microsoft.com/en-us/help/311259/how-to-properly-release-an-automation-object-in-visual-c
    /// </remarks>
    internal void Dispose() {
      // SuppressFinalize keeps the finalizer from repeating this cleanup.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(Boolean disposing) {
      // The guard makes a second Dispose do nothing, so the block's object is released only once.
      if (IsDisposed) return;

      // Field wrappers are disposed before the block releases its own object.
      foreach (var child in _fieldsList) {
        child.Dispose();
      }

      _fieldsList.Clear();

      if (_iRfTagBlock != null) {
        if (Marshal.IsComObject(_iRfTagBlock)) Marshal.ReleaseComObject(_iRfTagBlock);
        _iRfTagBlock = null;
      }

      IsDisposed = true;
    }
  }

  /// <summary>
  /// IRfTagProperty wrapper object
  /// </summary>
  public partial class RfTagProperty : IRfTagProperty, IDisposableDispatcher, IDispatcher {

    /// <summary>
    /// Backs IsDisposed. It starts false and only Dispose sets it to true.
    /// </summary>
    private Boolean _disposed;

    /// <summary>
    /// The constructor is internal, so outside code cannot create one; inside the library,
    /// RfTag.ResolveByDispatch builds them through its lambda.
    /// </summary>
    internal RfTagProperty(IDispatch obj) {
      _iRfTagProperty = obj;
    }


    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the current instance is reclaimed by garbage collection. Application code can not call that method ! To release wrapped object please use Dispose()
    /// </summary>
    // Disposable pattern: https://docs.microsoft.com/en-us/dotnet/standard/garbage-collection/unmanaged
    // Releasing CoClass object https://support.microsoft.com/en-us/help/311259/how-to-properly-release-an-automation-object-in-visual-c
    ~RfTagProperty() => Dispose(false);

    #region Properties
    /// <inheritdoc cref="IRfTagProperty.Name" />
    public String Name {
      // Same forwarding pattern as the other wrappers, with CtrlType sent and read as Int32.
      get => DispatchUtility.GetProperty<String>(this._iRfTagProperty, _dispName);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispName, value);
    }

    /// <inheritdoc cref="IRfTagProperty.Index" />
    public Int32 Index {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagProperty, _dispIndex);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispIndex, value);
    }

    /// <inheritdoc cref="IRfTagProperty.Value" />
    public object Value {
      // Value and Tag travel as plain Objects, with no conversion.
      get => DispatchUtility.GetProperty<object>(this._iRfTagProperty, _dispValue);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispValue, value);
    }

    /// <inheritdoc cref="IRfTagProperty.ID" />
    public Int32 ID {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagProperty, _dispID);
    }

    /// <inheritdoc cref="IRfTagProperty.Type" />
    public Int32 Type {
      get => DispatchUtility.GetProperty<Int32>(this._iRfTagProperty, _dispType);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispType, value);
    }

    /// <inheritdoc cref="IRfTagProperty.Entries" />
    public String Entries {
      get => DispatchUtility.GetProperty<String>(this._iRfTagProperty, _dispEntries);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispEntries, value);
    }

    /// <inheritdoc cref="IRfTagProperty.CtrlType" />
    public RfTagCtrlType CtrlType {
      get => (RfTagCtrlType) DispatchUtility.GetProperty<Int32>(this._iRfTagProperty, _dispCtrlType);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispCtrlType, (Int32)value);
    }

    /// <inheritdoc cref="IRfTagProperty.Tag" />
    public Object Tag {
      get => DispatchUtility.GetProperty<Object>(this._iRfTagProperty, _dispTag);
      set => DispatchUtility.SetProperty(_iRfTagProperty, _dispTag, value);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Whether must dispose Dispatcher
    /// </summary>
    public Boolean IsDisposed {
      // Read-only outside the class and reflects the private flag set by Dispose.
      get => _disposed;
    }

    #region IDispatcher
    /// <inheritdoc cref="IDispatcher.Dispatcher" />
    public IDispatch Dispatcher {
      get => _iRfTagProperty;
    }
    #endregion


    /// <inheritdoc cref="IRfTagProperty.Entry" />
    public Object this[Object index] {
      // Passes the key object unchanged and returns the entry the automation object gives back.
      get => DispatchUtility.InvokeMember<Object>(this._iRfTagProperty, RfTagProperty._dispEntry, index);
    }

    /// <inheritdoc cref="IRfTagProperty.AddEntry" />
    public Boolean AddEntry(Object index, Object value) {
      // Sends the key and the value together and returns the automation object's Boolean result.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagProperty, RfTagProperty._dispAddEntry, index, value);
    }

    /// <inheritdoc cref="IRfTagProperty.DelEntry" />
    public Boolean DelEntry(Object index) {
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagProperty, RfTagProperty._dispDelEntry, index);
    }

    /// <inheritdoc cref="IRfTagProperty.DelEntryByVal" />
    public Boolean DelEntryByVal(Object value) {
      // Removes an entry by matching its value rather than its key.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagProperty, RfTagProperty._dispDelEntryByVal, value);
    }

    /// <inheritdoc cref="IRfTagProperty.ManageEntries" />
    public Boolean ManageEntries(String list, Int32 byVal, Int32 keep) {
      // Passes the list string along with the byVal and keep flags as Int32.
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagProperty, RfTagProperty._dispManageEntries, list, byVal, keep);
    }

    /// <inheritdoc cref="IRfTagProperty.Reset" />
    public Boolean Reset() {
      return DispatchUtility.InvokeMember<Boolean>(this._iRfTagProperty, RfTagProperty._dispReset);
    }
    #endregion

    /// <summary>
    /// Explicit interface implementation, so callers holding the property as IDisposableDispatcher
    /// can reach the internal Dispose.
    /// </summary>
    void IDisposableDispatcher.Dispose() => Dispose();
    /// <summary>
    /// Release IObjects
    /// </summary> 
    /// <remarks>
    /// Disposable pattern: https://docs.microsoft.com/en-us/dotnet/standard/garbage-collection/unmanaged
    /// Releasing CoClass object https://support.microsoft.com/en-us/help/311259/how-to-properly-release-an-automation-object-in-visual-c
    /// </remarks>
    internal void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// A property wrapper has no children, so it only releases its own object, and only once
    /// because of the _disposed guard.
    /// </summary>
    private void Dispose(Boolean disposing) {
      if (_disposed) return;
      if (_iRfTagProperty != null) {
        if (Marshal.IsComObject(_iRfTagProperty)) Marshal.ReleaseComObject(_iRfTagProperty);
        _iRfTagProperty = null;
      }
      _disposed = true;
    }
  }
}
