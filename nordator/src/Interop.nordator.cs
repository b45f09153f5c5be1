/*
 * Declares the COM interfaces through which managed code calls three components of a printer
 * driver: the printer, a converter and an ej component. Each component has a dual interface
 * listing its methods with DispIds. It also has a coclass interface that shares that Guid and
 * whose CoClass attribute lets `new printer()`, `new convert()` or `new ej()` create the
 * registered COM object, plus an empty hidden events interface. Every call goes through the
 * runtime's COM marshaler: strings travel as BSTRs, bools as VARIANT_BOOLs, and ints and doubles
 * by value. No state is kept here, and any order of calls the device needs is left to callers and
 * the driver.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace nordator
    {
    /// <summary>
    /// Calls on an imported dual interface go through the vtable slot given by declaration order,
    /// not by DispId. Members must therefore stay in the type library's order, which is why LBSETCK
    /// (229) sits before LBTRSHDR (228) and LBDSPdrawer (236) after LBDSPcashier (239). Inserting,
    /// removing or sorting members shifts every later slot and calls the wrong native method. The
    /// Guid must equal the driver's.
    /// </summary>
    [ComImport]
    [Guid("57EC5E88-B4DB-439F-815D-68E0A48B546C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Iprinter
        {
        /// <summary>
        /// PreserveSig keeps the declared signature, so each result here comes back as written and
        /// a failing call is not raised as an exception; callers must check return values
        /// themselves. Both `way` and the result are marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(201)]
        bool OpenPort([In] bool way);

        /// <summary>
        /// LBFSTRQtot and LBFSTRQptu both take one int and return a double. No range check happens
        /// on the managed side, so any int reaches the driver unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(216)]
        double LBFSTRQtot([In] int Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(217)]
        double LBFSTRQptu([In] int Param1);

        /// <summary>
        /// Takes no arguments; the int result is passed back untouched, as for LBFSTRQ below.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(218)]
        int LBFSTRQpar();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(219)]
        int LBFSTRQ();

        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the marshaler; a null
        /// BSTR comes back as null, so callers should allow for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(220)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LBFSTRQlast();

        /// <summary>
        /// Each string argument is allocated as a BSTR for the duration of the call and freed
        /// afterwards, and a null string arrives as a null BSTR. SendNoCheck has the identical
        /// shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(222)]
        int Send([In][MarshalAs(UnmanagedType.BStr)] string Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(223)]
        int SendNoCheck([In][MarshalAs(UnmanagedType.BStr)] string Param1);

        /// <summary>
        /// Receive and ReceiveNoCheck take one int and return a string marshaled as at LBFSTRQlast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(224)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Receive([In] int Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(225)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReceiveNoCheck([In] int Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(226)]
        int LBERNRQ();

        /// <summary>
        /// The int is passed by value with no check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(227)]
        int LBSERM([In] int Param1);

        /// <summary>
        /// Date and time travel as six separate ints that are not checked against calendar ranges
        /// or each other before the call. LBSETCKstring further down takes a single string instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(229)]
        int LBSETCK([In] int year, [In] int month, [In] int day, [In] int hour, [In] int min, [In] int sec);

        /// <summary>
        /// LBTRSHDR and LBTRSHDR1 each take one int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(228)]
        int LBTRSHDR([In] int Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(230)]
        int LBTRSHDR1([In] int mod);

        /// <summary>
        /// Arguments are positional and several share a type, so swapping Quantity, Price or
        /// Discount (all doubles) or Pi and Pr (both ints) still compiles and silently sends the
        /// wrong values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(232)]
        int LBTRSLN([In] int Pi, [In] int Pr, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In] double Quantity, [In] int Vat, [In] double Price, [In] double Discount);

        /// <summary>
        /// TypeOfDisc is an int and Discount a double; neither is validated here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(233)]
        int LBDSPdiscount([In] int TypeOfDisc, [In] double Discount, [In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(237)]
        int LBDSPtime();

        /// <summary>
        /// LBDSPcustomer and LBDSPcashier each pass two lines as separate BSTRs; no length limit is
        /// applied on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(238)]
        int LBDSPcustomer([In][MarshalAs(UnmanagedType.BStr)] string pLine1, [In][MarshalAs(UnmanagedType.BStr)] string pLine2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(239)]
        int LBDSPcashier([In][MarshalAs(UnmanagedType.BStr)] string pLine1, [In][MarshalAs(UnmanagedType.BStr)] string pLine2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(236)]
        int LBDSPdrawer();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(240)]
        int LBDSPcash();

        /// <summary>
        /// This Close returns an int status, unlike Iej.Close, which returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(242)]
        int Close();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(244)]
        int LBIDRQ();

        /// <summary>
        /// Both arguments are strings passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(247)]
        int LBSETHDR([In][MarshalAs(UnmanagedType.BStr)] string Line, [In][MarshalAs(UnmanagedType.BStr)] string PAR);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(248)]
        int LBCSHSTS();

        /// <summary>
        /// LBDECCSH, LBINCCSH and LBSTOCSH each take one double. A value such as 0.1 has no exact
        /// binary form, so rounding to currency units is left to the caller or the driver.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(249)]
        int LBDECCSH([In] double Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(250)]
        int LBINCCSH([In] double Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(251)]
        int LBSTOCSH([In] double Param1);

        /// <summary>
        /// LBLOGOUT and LBLOGIN share the same two-string shape; mixing up the order of the two
        /// strings still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(252)]
        int LBLOGOUT([In][MarshalAs(UnmanagedType.BStr)] string Chasier, [In][MarshalAs(UnmanagedType.BStr)] string CashNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(253)]
        int LBLOGIN([In][MarshalAs(UnmanagedType.BStr)] string Chasier, [In][MarshalAs(UnmanagedType.BStr)] string CashNumber);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(254)]
        int LBSENDFM([In][MarshalAs(UnmanagedType.BStr)] string Param1);

        /// <summary>
        /// Same two-string input as Iconvert.DOKCTRL, but this one returns an int rather than a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(255)]
        int LBDOKCTRL([In][MarshalAs(UnmanagedType.BStr)] string SH, [In][MarshalAs(UnmanagedType.BStr)] string Structure);

        /// <summary>
        /// One int followed by three strings; the three strings can be transposed without a compile
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(256)]
        int LBFVHDR([In] int Ps, [In][MarshalAs(UnmanagedType.BStr)] string number, [In][MarshalAs(UnmanagedType.BStr)] string customer, [In][MarshalAs(UnmanagedType.BStr)] string customerNIP);

        /// <summary>
        /// The string jm sits between the int Pi and the string Name, so jm and Name are easy to
        /// swap unnoticed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(257)]
        int LBFVLN([In] int Pi, [In][MarshalAs(UnmanagedType.BStr)] string jm, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In] double Quantity, [In] int Vat, [In] double Price);

        /// <summary>
        /// Nine positional arguments: three ints, then strings with two doubles (Pay and Total) in
        /// different positions. Only the types are checked by the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(258)]
        int LBFVTREXIT([In] int Pz, [In] int Pk, [In] int Ps, [In][MarshalAs(UnmanagedType.BStr)] string Line, [In] double Pay, [In][MarshalAs(UnmanagedType.BStr)] string PayName, [In][MarshalAs(UnmanagedType.BStr)] string customName, [In][MarshalAs(UnmanagedType.BStr)] string sellName, [In] double Total);

        /// <summary>
        /// Returns nothing, so there is no status to check after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(259)]
        void TRclear();

        /// <summary>
        /// LBTREXIT, LBTRXEND and LBTRXEND1 each take a single double total.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(263)]
        int LBTREXIT([In] double Total);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(264)]
        int CANCELTR();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(265)]
        int LBTRXEND([In] double Total);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(266)]
        int LBTRXEND1([In] double Total);

        /// <summary>
        /// The expiry travels as two ints, DateMounth and DateYear. LBTRSCARD below has the same
        /// list with an extra int Pp after Pn, so calls to the two are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(267)]
        int LBSTOCARD([In] int Ps, [In] int Pn, [In][MarshalAs(UnmanagedType.BStr)] string ReceiptNumber, [In][MarshalAs(UnmanagedType.BStr)] string customer, [In][MarshalAs(UnmanagedType.BStr)] string Terminal, [In][MarshalAs(UnmanagedType.BStr)] string CardName, [In][MarshalAs(UnmanagedType.BStr)] string CardNumber, [In] int DateMounth, [In] int DateYear, [In][MarshalAs(UnmanagedType.BStr)] string AutNumber, [In] double Amount);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(268)]
        int LBTRSCARD([In] int Ps, [In] int Pn, [In] int Pp, [In][MarshalAs(UnmanagedType.BStr)] string ReceiptNumber, [In][MarshalAs(UnmanagedType.BStr)] string customer, [In][MarshalAs(UnmanagedType.BStr)] string Terminal, [In][MarshalAs(UnmanagedType.BStr)] string CardName, [In][MarshalAs(UnmanagedType.BStr)] string CardNumber, [In] int DateMounth, [In] int DateYear, [In][MarshalAs(UnmanagedType.BStr)] string AutNumber, [In] double Amount);

        /// <summary>
        /// Two ints then a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(269)]
        int LBFOOTLIN([In] int Ps, [In] int Pn, [In][MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Ps and Pfx are ints, Amount a double, Name a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(270)]
        int LBTRFORMPLAT([In] int Ps, [In] int Pfx, [In] double Amount, [In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(271)]
        int LBCSHREP([In][MarshalAs(UnmanagedType.BStr)] string Change, [In][MarshalAs(UnmanagedType.BStr)] string Cashier);

        /// <summary>
        /// Takes twenty arguments: seven strings, two doubles, three strings, five doubles and
        /// three ints. Within each run the compiler cannot detect a transposition, so callers
        /// should keep the exact order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(272)]
        int LBCSHREP1([In][MarshalAs(UnmanagedType.BStr)] string Change, [In][MarshalAs(UnmanagedType.BStr)] string Cashier, [In][MarshalAs(UnmanagedType.BStr)] string CardName, [In][MarshalAs(UnmanagedType.BStr)] string CheckName, [In][MarshalAs(UnmanagedType.BStr)] string BonName, [In][MarshalAs(UnmanagedType.BStr)] string StartChange, [In][MarshalAs(UnmanagedType.BStr)] string EndChange, [In] double Total, [In] double PayInCash, [In][MarshalAs(UnmanagedType.BStr)] string Card, [In][MarshalAs(UnmanagedType.BStr)] string Check, [In][MarshalAs(UnmanagedType.BStr)] string Bon, [In] double PayIn, [In] double BoutIn, [In] double PayOut, [In] double BoutOut, [In] double InCash, [In] int Recept, [In] int Anul, [In] int Storno);

        /// <summary>
        /// The date is a string; its format is not checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(273)]
        int LBDAYREP([In] int Ps, [In][MarshalAs(UnmanagedType.BStr)] string date);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(274)]
        int LBDBREP([In] int Ps, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In] int Vat);

        /// <summary>
        /// Two date strings and an int, passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(275)]
        int LBFSKREP([In][MarshalAs(UnmanagedType.BStr)] string DateBegin, [In][MarshalAs(UnmanagedType.BStr)] string DateEnd, [In] int Pt);

        /// <summary>
        /// TRpx, TRpz, TRpb, TRo1, TRo2, TRpayIn, TRrest and TRpk all share this (int, double,
        /// string) shape and return a string marshaled as at LBFSTRQlast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(276)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpx([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(277)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpz([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(278)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpb([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(279)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRo1([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(280)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRo2([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(281)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpayIn([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(282)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRrest([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        /// <summary>
        /// TRsystemNumber and TRpxs drop the double and take only stat and description.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(283)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRsystemNumber([In] int stat, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(284)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpxs([In] int stat, [In][MarshalAs(UnmanagedType.BStr)] string description);

        /// <summary>
        /// TRpkb, TRpkz and TRpfn take Quantity as an int. Unlike the double Quantity of LBTRSLN, a
        /// fractional value will not compile here without an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(285)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpkb([In] int index, [In] int number, [In] int Quantity, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(286)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpkz([In] int index, [In] int number, [In] int Quantity, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(287)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpfn([In] int index, [In] int number, [In] int Quantity, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(289)]
        int LBSETCKstring([In][MarshalAs(UnmanagedType.BStr)] string Param1);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(290)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LBSENDCK();

        /// <summary>
        /// ENQread and DLEread take nothing and return an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(291)]
        int ENQread();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(292)]
        int DLEread();

        /// <summary>
        /// Returns nothing to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(293)]
        void BEL();

        /// <summary>
        /// Seven doubles in fixed order; since all have the same type, only the order tells them
        /// apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(294)]
        int LBSETPTU([In] double ptuA, [In] double ptuB, [In] double ptuC, [In] double ptuD, [In] double ptuE, [In] double ptuF, [In] double ptuG);

        /// <summary>
        /// DispId 295 places TRpk between LBSETPTU (294) and LBFSTRQnum (296), apart from the other
        /// TR members it resembles in shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(295)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TRpk([In] int stat, [In] double value, [In][MarshalAs(UnmanagedType.BStr)] string description);

        /// <summary>
        /// Declared here, away from LBFSTRQ (216–220), because its vtable slot is here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(296)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LBFSTRQnum();

        /// <summary>
        /// Pay and Quantity are doubles separated by the int number, so the compiler would reject
        /// swapping Pay with number but not Pay with Quantity.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(297)]
        int LBDSP([In] int Ps, [In][MarshalAs(UnmanagedType.BStr)] string Desc, [In] double Pay, [In] int number, [In] double Quantity);
        }

    /// <summary>
    /// Coclass interface of the driver: it carries Iprinter's Guid, so that new printer() creates
    /// printerClass through COM and hands back its Iprinter.
    /// </summary>
    [ComImport]
    [Guid("57EC5E88-B4DB-439F-815D-68E0A48B546C")]
    [CoClass(typeof(printerClass))]
    public interface printer : Iprinter, IprinterEvents_Event
        {
        }

    /// <summary>
    /// Source-events interface of printerClass; the driver raises no events that the class
    /// declares, so it has no members.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IprinterEvents_Event
        {
        }

    /// <summary>
    /// COM dual interface of the converter (convertClass). The Guid must equal the one in the
    /// driver's type library.
    /// </summary>
    [ComImport]
    [Guid("9D6987B4-FD45-470F-AF8F-F94534976336")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Iconvert
        {
        /// <summary>
        /// Returns a VARIANT_BOOL marshaled to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(201)]
        bool DOKCTRL([In][MarshalAs(UnmanagedType.BStr)] string SHNumber, [In][MarshalAs(UnmanagedType.BStr)] string Structure);

        /// <summary>
        /// Both file names are passed as given; this code checks neither their existence nor their
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(202)]
        int ToTxtFromEj([In][MarshalAs(UnmanagedType.BStr)] string EjFileName, [In][MarshalAs(UnmanagedType.BStr)] string TxtFileName);

        /// <summary>
        /// Takes nothing and returns a string, which may be null as with the printer's string
        /// results.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadComs();
        }

    /// <summary>
    /// Shares Iconvert's Guid, and its CoClass attribute makes `new convert()` create convertClass
    /// through COM.
    /// </summary>
    [ComImport]
    [Guid("9D6987B4-FD45-470F-AF8F-F94534976336")]
    [CoClass(typeof(convertClass))]
    public interface convert : Iconvert, IconvertEvents_Event
        {
        }

    /// <summary>
    /// Empty events interface for the converter. ComVisible(false) keeps it from being exposed to
    /// COM by this assembly, and FHidden hides it in type browsers.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IconvertEvents_Event
        {
        }

    /// <summary>
    /// COM dual interface of the electronic journal reader (ejClass). The Guid must equal the one
    /// in the driver's type library.
    /// </summary>
    [ComImport]
    [Guid("9368FEDC-CCA1-4A31-8A48-555E34C9473E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Iej
        {
        /// <summary>
        /// Port and log file names travel as BSTRs; the int result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(201)]
        int Open([In][MarshalAs(UnmanagedType.BStr)] string PortName, [In][MarshalAs(UnmanagedType.BStr)] string LogFileName);

        /// <summary>
        /// Returns nothing, so a failure here cannot be seen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(202)]
        void Close();

        /// <summary>
        /// The directory path is passed through without any check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(203)]
        int Archive([In][MarshalAs(UnmanagedType.BStr)] string DirPath);
        }

    /// <summary>
    /// Shares Iej's Guid, and its CoClass attribute makes `new ej()` create ejClass through COM.
    /// </summary>
    [ComImport]
    [Guid("9368FEDC-CCA1-4A31-8A48-555E34C9473E")]
    [CoClass(typeof(ejClass))]
    public interface ej : Iej, IejEvents_Event
        {
        }

    /// <summary>
    /// Empty and hidden in the same way as the converter's events interface.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IejEvents_Event
        {
        }
    }
