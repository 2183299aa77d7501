/*
 * Declares a COM event interface that a document raises, dispatched through IDispatch. Each method
 * is matched to the event source by its DispId, so the numbers, including the jump from 6 to 9,
 * must match the source's numbering. The events report changes, closing, and the printing
 * lifecycle from begin and progress through pause to end.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fenritor.Obtadex.Interop;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[Guid("3624B9C5-9E5D-11D3-A896-00C04F324E22")]
internal interface IDocumentEvents
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void Change();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void BeginPrinting([In, MarshalAs(UnmanagedType.BStr)] string strDocName);

    /// <summary>
    /// Cancel is passed by reference as a short, so a handler can write a value back to the source
    /// while printing progresses.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void ProgressPrinting([In] short Percent, [In, Out] ref short Cancel);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void EndPrinting([In] int Reason);

    /// <summary>
    /// Like ProgressPrinting, PausedPrinting passes a by-reference Cancel that the handler may set,
    /// together with an int reason.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void PausedPrinting([In] int Reason, [In, Out] ref short Cancel);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void Close();

    /// <summary>
    /// Reports the number of pages and labels produced when the printing report ends.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void EndPrintingReport([In] int Pages, [In] int Labels);
}
