/*
 * Redeclares the COM IDispatch interface so automation objects can be called late-bound; the Guid
 * attribute carries the standard IDispatch interface ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using EXCEPINFO = System.Runtime.InteropServices.ComTypes.EXCEPINFO;
using System.Runtime.CompilerServices; // MethodImpl Attribute

namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// InterfaceIsIUnknown lays these methods out after the three IUnknown slots in declaration
    /// order, so reordering the members would call the wrong vtable entries.
    /// </summary>
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDispatch
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of turning a failure into an
        /// exception, so callers must check the returned value.
        /// </summary>
        [PreserveSig]
        int GetTypeInfoCount(out int typeInfoCount);

        [PreserveSig]
        int GetTypeInfo(int typeInfoIndex, int lcid, out ITypeInfo typeInfo);

        [PreserveSig]
        int GetDispId(ref Guid riid, ref string name, int nameCount, int lcid, out int dispId);

        [PreserveSig]
        int Invoke(int dispIdMember, ref Guid riid, uint lcid, ushort wFlags, ref DISPPARAMS pDispParams, out object pVarResult, ref EXCEPINFO pExcepInfo, out uint pArgErr);
    }

}
