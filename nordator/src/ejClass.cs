/*
 * COM import of the ejClass coclass: the runtime creates the registered component by this GUID,
 * and each extern method is forwarded to it by its dispatch id. Events arrive through the
 * IejEvents source interface.
 */
namespace nordator {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("5F49DD1F-59E9-403B-9A21-7E798CA151A5")]
    [ComSourceInterfaces("nordator.IejEvents\0\0")]
    [ComImport]
    public class ejClass : Iej, ej, IejEvents_Event {
        /// <summary>
        /// PreserveSig hands back the int exactly as the component returns it, with no
        /// HRESULT-to-exception translation.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0xc9)]
        public virtual extern int Open([In, MarshalAs(UnmanagedType.BStr)] string PortName, [In, MarshalAs(UnmanagedType.BStr)] string LogFileName);
        [DispId(0xca)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        [DispId(0xcb)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Archive([In, MarshalAs(UnmanagedType.BStr)] string DirPath);
    }
}
