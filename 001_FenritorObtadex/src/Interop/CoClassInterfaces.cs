/*
 * The interfaces the Interop declarations name but do not declare: the application's own dispatch
 * interface (ILabelApplication, whose GUID these sources do not give), and the coclass interfaces
 * of the RF tag objects, each one the default dispatch interface of its coclass under that
 * interface's GUID.
 */
using System.Runtime.InteropServices;

namespace Fenritor.Obtadex.Interop
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface ILabelApplication
    {
    }

    [ComImport, Guid("19889854-F666-4034-93B2-C6FD03219526"), CoClass(typeof(RfTagClass))]
    internal interface IRfTag : IIRfTag
    {
    }

    [ComImport, Guid("62714E2F-1F07-40FE-AEFF-0A18E6D88E6E"), CoClass(typeof(RfTagBlockClass))]
    internal interface IRfTagBlock : IITagBlock
    {
    }

    [ComImport, Guid("9D5C40F4-E0A9-4032-AA26-04054F8C3D82")]
    internal interface IRfTagProperty : IITagProperty
    {
    }

    [ComImport, Guid("1C8BCD76-613F-4CAF-A393-72DA647C8B57"), CoClass(typeof(BlockFieldClass))]
    internal interface IBlockField : IIBlockField
    {
    }
}
