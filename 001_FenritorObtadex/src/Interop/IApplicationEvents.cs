/*
 * Declares a COM event interface that the application raises, dispatched through IDispatch. Each
 * method is bound to the caller by its DispId, so these numbers must match the event source's
 * numbering. The events report quitting, closing, documents opened or closed by title, and message
 * boxes together with their result and code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fenritor.Obtadex.Interop;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[Guid("3624B9C4-9E5D-11D3-A896-00C04F324E22")]
internal interface IApplicationEvents
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void Quit();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void Close();

    [DispId(3)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void DocumentClosed([In, MarshalAs(UnmanagedType.BStr)] string strDocTitle);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void DocumentOpened([In, MarshalAs(UnmanagedType.BStr)] string strDocTitle);

    /// <summary>
    /// The result and the code come in as ints, and the message text is marshalled from a BSTR.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    void MsgBoxInvoked([In] int nResult, [In] int nCode, [In, MarshalAs(UnmanagedType.BStr)] string strMessage);
}
