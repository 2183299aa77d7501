/*
 * Declares, for each of the three wrapper classes, the field that holds the wrapped automation
 * object and the dispatch member IDs used to reach it. The other half of each partial class passes
 * these IDs to DispatchUtility's GetProperty, SetProperty and InvokeMember. Each number picks
 * which member of the automation object a call reaches, so changing a value sends that property or
 * method call to a different member. The fields are static, so every instance of a class shares
 * one set of IDs.
 */
using System;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex {
  /// <summary>
  /// IRfTag wrapper object
  /// </summary>
  public partial class RfTag : IRfTag, IDisposableDispatcher {
    
    /// <inheritdoc cref="IDispatcher"/>
    private IDispatch _iRfTag;

    /// <summary>
    /// Member IDs read or written as properties through GetProperty and SetProperty.
    /// </summary>
    private static Int32 _dispName = 1;
    private static Int32 _dispID = 2;
    private static Int32 _dispPropertyCount = 3;
    private static Int32 _dispBlockCount = 4;
    private static Int32 _dispLastDataBlock = 14;
    private static Int32 _dispLinkedObjectNames = 15;
    private static Int32 _dispLanguage = 19;
    private static Int32 _dispMeasureSystem = 20;
    private static Int32 _dispBlocksAreWriteOnly = 26;
    private static Int32 _dispBlocksStoredValuesCount = 27;
    private static Int32 _dispFrequency = 33;
    private static Int32 _dispMemory = 34;
    private static Int32 _dispISO = 35;
    /// <summary>
    /// From here on, most IDs are called as methods through InvokeMember rather than read as
    /// properties.
    /// </summary>
    private static Int32 _dispGetBlock = 5;
    private static Int32 _dispGetProperty = 6;
    private static Int32 _dispShowDialog = 7;
    private static Int32 _dispGetPropertyID = 8;
    /// <summary>
    /// Used both by GetBlocksValueWithLinkedObject and by the string indexer, so both reach the
    /// same member.
    /// </summary>
    private static Int32 _dispBlocksValueWithLinkedObject = 16;
    private static Int32 _dispRenameLinkedObject = 18;
    private static Int32 _dispAppendBlock = 21;
    private static Int32 _dispDeleteBlock = 22;
    private static Int32 _dispAppendProperty = 23;
    private static Int32 _dispDeleteProperty = 24;
    private static Int32 _dispClearAllBlocksStoredValues = 28;
    private static Int32 _dispStoreBlocksValue = 29;
    private static Int32 _dispRestoreBlocksValues = 30;
    private static Int32 _dispUpdateData = 31;
    private static Int32 _dispGetLinkedObjectInfo = 32;
    private static Int32 _dispBoundingRect = 13;
    private static Int32 _dispSourceFile = 17;
    private static Int32 _dispSerialize = 10;
    private static Int32 _disphWnd = 11;
    private static Int32 _dispEndDialog = 12;
    private static Int32 _dispRender = 9;
    private static Int32 _dispBitmapHandle = 36;
  }

  /// <summary>
  /// IRfTagBlock wrapper object
  /// </summary>
  public partial class RfTagBlock : IRfTagBlock, IDisposableDispatcher {
    /// <inheritdoc cref="IDispatcher"/>
    private IDispatch _iRfTagBlock;

    /// <summary>
    /// RfTagBlock property IDs, read and written through GetProperty and SetProperty.
    /// </summary>
    private static Int32 _dispName = 1;
    private static Int32 _dispIndex = 2;
    private static Int32 _dispSize = 3;
    private static Int32 _dispDataType = 4;
    private static Int32 _dispAttributes = 5;
    private static Int32 _dispLinkedObjectName = 6;
    private static Int32 _dispValue = 7;
    private static Int32 _dispRetries = 8;
    private static Int32 _dispSupportedDataTypes = 9;
    private static Int32 _dispSupportedAttributes = 10;
    private static Int32 _dispIsEmpty = 13;
    private static Int32 _dispFieldCount = 17;
    private static Int32 _dispFieldsStructures = 19;
    private static Int32 _dispRules = 20;
    private static Int32 _dispFieldsStructureSize = 22;
    private static Int32 _dispMaxDataLength = 23;
    /// <summary>
    /// Serves both the data-type indexer and GetValueEx, so both call the same member.
    /// </summary>
    private static Int32 _dispValueEx = 21;
    /// <summary>
    /// Method IDs for block input and output, reset and field lookup, all called through
    /// InvokeMember.
    /// </summary>
    private static Int32 _dispWrite = 11;
    private static Int32 _dispRead = 12;
    private static Int32 _dispWriteHexa = 14;
    private static Int32 _dispReadHexa = 15;
    private static Int32 _dispReset = 16;
    private static Int32 _dispGetField = 18;
  }

  /// <summary>
  /// IRfTagProperty wrapper object
  /// </summary>
  public partial class RfTagProperty : IRfTagProperty, IDisposableDispatcher {
    /// <inheritdoc cref="IDispatcher"/>
    private IDispatch _iRfTagProperty;

    /// <summary>
    /// RfTagProperty property IDs.
    /// </summary>
    private static Int32 _dispName = 1;
    private static Int32 _dispIndex = 2;
    private static Int32 _dispValue = 3;
    private static Int32 _dispID = 4;
    private static Int32 _dispType = 5;
    private static Int32 _dispEntries = 6;
    private static Int32 _dispCtrlType = 8;
    private static Int32 _dispTag = 9;
    /// <summary>
    /// Called through the object indexer with the entry key as its argument, not read as a plain
    /// property.
    /// </summary>
    private static Int32 _dispEntry = 7;
    /// <summary>
    /// Method IDs for editing the property's entry list, called through InvokeMember.
    /// </summary>
    private static Int32 _dispAddEntry = 10;
    private static Int32 _dispDelEntry = 11;
    private static Int32 _dispDelEntryByVal = 12;
    private static Int32 _dispManageEntries = 13;
    private static Int32 _dispReset = 14;
  }
}
