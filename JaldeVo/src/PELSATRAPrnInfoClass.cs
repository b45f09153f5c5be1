/*
 * Declares the managed view of a COM printer-info object so that .NET code can create it and call
 * it. Neither AsString nor Reset has a managed body: the runtime forwards each call to the COM
 * object. The class and the dual interface use the same dispatch ids (211 and 215). The coclass
 * interface, which shares the dual interface's Guid, lets callers write new PELSATRAPrnInfo() and
 * get a PELSATRAPrnInfoClass instance.
 */
namespace JaldeVo
{
    /// <summary>
    /// FCanCreate marks the class as creatable through COM, and ClassInterfaceType.None means no
    /// class interface is generated, so calls go through IOICPrnInfo.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("C0E97CCB-A565-4A70-9324-0E9FF7F12B20")]
    [System.Runtime.InteropServices.ComImport]
    public class PELSATRAPrnInfoClass : IOICPrnInfo, PELSATRAPrnInfo
    {
        /// <summary>
        /// The BSTR from the COM method is converted to a managed string on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(211)]
        public virtual extern string AsString();

        /// <summary>
        /// With PreserveSig, the bool is the native method's own return value and is not unwrapped
        /// from an HRESULT, so a failure does not become an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(215)]
        public virtual extern bool Reset();
    }
}

namespace JaldeVo
{
    /// <summary>
    /// Dual interface of the printer-info object. The Guid must equal the one in the object's type
    /// library.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("FF6401E3-B627-4926-A67E-3ECCEF77FB9A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOICPrnInfo
    {
        /// <summary>
        /// These dispatch ids must stay equal to the ones on PELSATRAPrnInfoClass for late-bound
        /// calls to reach the same methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(211)]
        string AsString();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(215)]
        bool Reset();
    }

    /// <summary>
    /// Coclass interface: new PELSATRAPrnInfo() creates PELSATRAPrnInfoClass through COM.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("FF6401E3-B627-4926-A67E-3ECCEF77FB9A")]
    [System.Runtime.InteropServices.CoClass(typeof(PELSATRAPrnInfoClass))]
    public interface PELSATRAPrnInfo : IOICPrnInfo
    {
    }
}
