/*
 * Declares a COM-imported class whose three members have no managed body, so each call is routed
 * to the COM object. Event subscriptions follow the events interface named in ComSourceInterfaces.
 */
namespace nordator {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None generates no class interface, so callers reach the members through the
    /// implemented interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("386898E9-E1A5-421D-9CD7-122621FD0CCF")]
    [ComImport]
    [ComSourceInterfaces("nordator.IconvertEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class convertClass : Iconvert, convert, IconvertEvents_Event {
        /// <summary>
        /// String arguments are marshalled as BSTRs, and the DispId values identify each member for
        /// late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0xc9)]
        public virtual extern bool DOKCTRL([In, MarshalAs(UnmanagedType.BStr)] string SHNumber, [In, MarshalAs(UnmanagedType.BStr)] string Structure);
        [DispId(0xca)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ToTxtFromEj([In, MarshalAs(UnmanagedType.BStr)] string EjFileName, [In, MarshalAs(UnmanagedType.BStr)] string TxtFileName);
        /// <summary>
        /// The returned BSTR is marshalled back into a managed string.
        /// </summary>
        [DispId(0xcb)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadComs();
    }
}
