namespace JaldeVo
{
    /// <summary>
    /// Runtime-created COM wrapper; members must stay extern so calls route through COM.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("C0E97CCB-A565-4A70-9324-0E9FF7F12B20")]
    [System.Runtime.InteropServices.ComImport]
    public class PELSATRAPrnInfoClass : IOICPrnInfo, PELSATRAPrnInfo
    {
        /// <summary>
        /// A failing HRESULT surfaces as an exception; the returned BSTR becomes a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(211)]
        public virtual extern string AsString();

        /// <summary>
        /// PreserveSig returns the native result directly, so failure shows as false, not an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(215)]
        public virtual extern bool Reset();
    }
}
