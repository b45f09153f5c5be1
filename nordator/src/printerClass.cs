/*
 * Declares a managed class that stands for a COM class, identified by the GUID in its attributes,
 * and lets code create that object with new and call its members as ordinary methods. No member
 * here has a managed body: each is extern and marked InternalCall, so the runtime routes the call
 * to the COM object. Each member also carries a dispatch id. Strings cross the boundary as BSTRs
 * and numbers as int or double. Most members return an int; OpenPort returns a bool, two members
 * return a double, two return nothing, and a block of TR-prefixed members and a few others return
 * a string.
 */
namespace nordator {
    
    
    /// <summary>
    ///The printerClass object type.
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("D60878D4-9F94-429D-B054-0F5ED4C2296D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class printerClass : Iprinter, printer, IprinterEvents_Event {
        
        /// <summary>
        /// Because the class is ComImport with FCanCreate, constructing printerClass asks COM to
        /// create the object whose class id is the GUID above, and every later call goes to that
        /// one instance. OpenPort is the only member here that takes and returns a bool. The way
        /// flag is passed in unchanged and the result comes straight back from the COM object.
        /// Nothing in this class tracks whether the port is open, so any check before other calls
        /// must be done by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        public virtual extern  bool OpenPort([System.Runtime.InteropServices.InAttribute()] bool way) ;
        
        /// <summary>
        /// This member and LBFSTRQptu both take one int and return a double, and they differ only
        /// in dispatch id (216 and 217). A call meant for one compiles just as well against the
        /// other. Check the id, not the signature, when choosing between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        public virtual extern  double LBFSTRQtot([System.Runtime.InteropServices.InAttribute()] int Param1) ;
        
        /// <summary>
        /// This member uses the short form [In] where its neighbours spell out InAttribute(). Both
        /// forms name the same attribute, so the marshaling is identical. The double result comes
        /// back from the COM object as-is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        public virtual extern  double LBFSTRQptu([System.Runtime.InteropServices.In] int Param1) ;

        /// <summary>
        /// This member and LBFSTRQ below take no arguments and return an int. They are told apart
        /// only by their dispatch ids, 218 and 219.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        public virtual extern  int LBFSTRQpar();
        
        /// <summary>
        /// There are no parameters here, so the int result depends only on the state of the COM
        /// object created when this class was constructed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        public virtual extern  int LBFSTRQ();
        
        /// <summary>
        /// The return value is marshaled from a BSTR to a managed string, which is why this member
        /// has a return-position MarshalAs. LBFSTRQnum at dispatch id 296 has the same shape: no
        /// arguments and a BSTR result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string LBFSTRQlast();
        
        /// <summary>
        /// Send and SendNoCheck have the same parameter list and return type, and only the dispatch
        /// id (222 and 223) separates them. The string argument is converted to a BSTR for the
        /// duration of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        public virtual extern  int Send([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Param1) ;
        
        /// <summary>
        /// This member is identical in signature to Send above. Swapping one call for the other
        /// compiles without complaint, so the choice must be made on purpose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        public virtual extern  int SendNoCheck([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Param1) ;
        
        /// <summary>
        /// Receive takes one int and returns a string marshaled from a BSTR. ReceiveNoCheck below
        /// has the same shape at dispatch id 225, so again the id is the only difference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string Receive([System.Runtime.InteropServices.InAttribute()] int Param1) ;
        
        /// <summary>
        /// This member has the same signature as Receive at dispatch id 224. Replacing one with the
        /// other is not caught by the compiler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string ReceiveNoCheck([System.Runtime.InteropServices.InAttribute()] int Param1) ;
        
        /// <summary>
        /// This member takes no input and returns an int. It is the lowest id in the 226 to 230 run
        /// that also holds LBSERM, LBTRSHDR, LBSETCK and LBTRSHDR1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        public virtual extern  int LBERNRQ();
        
        /// <summary>
        /// One int goes in and one int comes back. The argument is passed by value with
        /// InAttribute, so the COM side cannot hand a changed value back through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(227)]
        public virtual extern  int LBSERM([System.Runtime.InteropServices.InAttribute()] int Param1) ;
        
        /// <summary>
        /// The six ints are positional: year, month, day, hour, min, sec. They all share one type,
        /// so passing month and day in swapped order still compiles. LBSETCKstring at dispatch id
        /// 289 takes the same kind of request as a single string instead. Declaration order here
        /// does not follow dispatch id order, since 229 is declared before 228.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(229)]
        public virtual extern  int LBSETCK([System.Runtime.InteropServices.InAttribute()] int year, [System.Runtime.InteropServices.InAttribute()] int month, [System.Runtime.InteropServices.InAttribute()] int day, [System.Runtime.InteropServices.InAttribute()] int hour, [System.Runtime.InteropServices.InAttribute()] int min, [System.Runtime.InteropServices.InAttribute()] int sec) ;
        
        /// <summary>
        /// LBTRSHDR (228) and LBTRSHDR1 (230) each take one int and return an int. Their parameters
        /// are named differently, Param1 and mod, but the types are the same, so only the dispatch
        /// id tells them apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(228)]
        public virtual extern  int LBTRSHDR([System.Runtime.InteropServices.InAttribute()] int Param1) ;
        
        /// <summary>
        /// Same signature as LBTRSHDR above, with the parameter named mod. This declaration sits
        /// after dispatch id 229 even though its own id is 230.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        public virtual extern  int LBTRSHDR1([System.Runtime.InteropServices.InAttribute()] int mod) ;
        
        /// <summary>
        /// There are seven positional arguments: Pi and Pr as ints, Name as a BSTR, Quantity as a
        /// double, Vat as an int, then Price and Discount as doubles. Price and Discount are
        /// adjacent doubles, so swapping them compiles. Doubles are passed bit for bit: a Quantity
        /// of 2.5 and a Price of 4.0 reach the COM side as 2.5 and 4.0, with no rounding in this
        /// declaration. LBFVLN at dispatch id 257 is similar but has no Pr or Discount and adds a
        /// jm string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        public virtual extern  int LBTRSLN([System.Runtime.InteropServices.InAttribute()] int Pi, [System.Runtime.InteropServices.InAttribute()] int Pr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] double Quantity, [System.Runtime.InteropServices.InAttribute()] int Vat, [System.Runtime.InteropServices.InAttribute()] double Price, [System.Runtime.InteropServices.InAttribute()] double Discount) ;
        
        /// <summary>
        /// The argument order is TypeOfDisc as an int, Discount as a double, then Name as a BSTR.
        /// Because the three arguments have three different types, putting them in the wrong order
        /// does not compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        public virtual extern  int LBDSPdiscount([System.Runtime.InteropServices.InAttribute()] int TypeOfDisc, [System.Runtime.InteropServices.InAttribute()] double Discount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;
        
        /// <summary>
        /// This member takes no arguments. It belongs to the LBDSP group, whose dispatch ids run
        /// 236 to 240 and are declared out of order: 237, 238, 239, 236, 240.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        public virtual extern  int LBDSPtime();
        
        /// <summary>
        /// Both lines are BSTR strings passed in order, pLine1 and then pLine2. LBDSPcashier below
        /// has exactly the same signature at dispatch id 239, so a call aimed at the wrong one
        /// still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        public virtual extern  int LBDSPcustomer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pLine1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pLine2) ;
        
        /// <summary>
        /// Same two-string signature as LBDSPcustomer, told apart only by dispatch id 239.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(239)]
        public virtual extern  int LBDSPcashier([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pLine1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pLine2) ;
        
        /// <summary>
        /// This member takes no arguments and returns an int. Its id, 236, is lower than
        /// LBDSPtime's 237 even though it is declared after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        public virtual extern  int LBDSPdrawer();
        
        /// <summary>
        /// This member also has no arguments and an int result, and it closes the 236 to 240 run of
        /// LBDSP members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        public virtual extern  int LBDSPcash();
        
        /// <summary>
        /// Close takes no arguments. Nothing in this class stops a call to another member after
        /// Close, so whatever happens then is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(242)]
        public virtual extern  int Close();
        
        /// <summary>
        /// This member takes no arguments and returns an int. Its id is 244.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(244)]
        public virtual extern  int LBIDRQ();
        
        /// <summary>
        /// Line and PAR are both BSTR strings, so putting them in the wrong order is not caught at
        /// compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(247)]
        public virtual extern  int LBSETHDR([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Line, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PAR) ;
        
        /// <summary>
        /// This member takes no arguments and returns an int. It opens the run of members with
        /// dispatch ids 248 to 251, whose names end in CSH or CSHSTS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(248)]
        public virtual extern  int LBCSHSTS();
        
        /// <summary>
        /// LBDECCSH, LBINCCSH and LBSTOCSH (ids 249, 250, 251) each take a single double and return
        /// an int. Because their signatures are identical, the compiler cannot catch a call made to
        /// the wrong one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(249)]
        public virtual extern  int LBDECCSH([System.Runtime.InteropServices.InAttribute()] double Param1) ;
        
        /// <summary>
        /// Same one-double signature as LBDECCSH, at dispatch id 250.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(250)]
        public virtual extern  int LBINCCSH([System.Runtime.InteropServices.InAttribute()] double Param1) ;
        
        /// <summary>
        /// Same one-double signature as the two members above, at dispatch id 251.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(251)]
        public virtual extern  int LBSTOCSH([System.Runtime.InteropServices.InAttribute()] double Param1) ;
        
        /// <summary>
        /// LBLOGOUT (252) and LBLOGIN (253) take the same two BSTRs, Chasier and CashNumber.
        /// CashNumber is a string, not a number, so a numeric value has to be formatted by the
        /// caller before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(252)]
        public virtual extern  int LBLOGOUT([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Chasier, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CashNumber) ;
        
        /// <summary>
        /// Same signature as LBLOGOUT, so swapping the two calls compiles without error. Only the
        /// dispatch id, 253, distinguishes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(253)]
        public virtual extern  int LBLOGIN([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Chasier, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CashNumber) ;
        
        /// <summary>
        /// A single BSTR goes in and an int comes back. The shape matches Send and SendNoCheck, but
        /// this member has its own id, 254.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(254)]
        public virtual extern  int LBSENDFM([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Param1) ;
        
        /// <summary>
        /// SH and Structure are both BSTRs passed in that order. Since they share a type, putting
        /// them the wrong way round compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        public virtual extern  int LBDOKCTRL([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SH, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Structure) ;
        
        /// <summary>
        /// The argument order is Ps as an int, then three BSTRs: number, customer and customerNIP.
        /// The three strings can be mixed up without a compile error, and number is a string, so
        /// any numeric formatting happens before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        public virtual extern  int LBFVHDR([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string customer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string customerNIP) ;
        
        /// <summary>
        /// There are six arguments: Pi as an int, jm and Name as BSTRs, Quantity as a double, Vat
        /// as an int, and Price as a double. This is similar to LBTRSLN but without Pr and
        /// Discount, so an argument list written for one does not fit the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern  int LBFVLN([System.Runtime.InteropServices.InAttribute()] int Pi, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string jm, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] double Quantity, [System.Runtime.InteropServices.InAttribute()] int Vat, [System.Runtime.InteropServices.InAttribute()] double Price) ;
        
        /// <summary>
        /// This member has nine positional arguments: three ints (Pz, Pk, Ps), Line as a BSTR, Pay
        /// as a double, three BSTRs (PayName, customName, sellName), and Total as a double. The
        /// runs of same-typed neighbours mean that Pz, Pk and Ps, or the three name strings, can be
        /// passed in the wrong order and still compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        public virtual extern  int LBFVTREXIT([System.Runtime.InteropServices.InAttribute()] int Pz, [System.Runtime.InteropServices.InAttribute()] int Pk, [System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Line, [System.Runtime.InteropServices.InAttribute()] double Pay, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PayName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string customName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sellName, [System.Runtime.InteropServices.InAttribute()] double Total) ;
        
        /// <summary>
        /// TRclear and BEL are the only members here that return nothing. A caller gets no result
        /// back from them to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern  void TRclear();
        
        /// <summary>
        /// LBTREXIT (263), LBTRXEND (265) and LBTRXEND1 (266) each take a single double named Total
        /// and return an int. Matching signatures mean only the id decides which one runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(263)]
        public virtual extern  int LBTREXIT([System.Runtime.InteropServices.InAttribute()] double Total) ;
        
        /// <summary>
        /// This member takes no arguments and returns an int. Its id, 264, lies between LBTREXIT
        /// and LBTRXEND.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(264)]
        public virtual extern  int CANCELTR();
        
        /// <summary>
        /// Same one-double signature as LBTREXIT and LBTRXEND1, at dispatch id 265.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(265)]
        public virtual extern  int LBTRXEND([System.Runtime.InteropServices.InAttribute()] double Total) ;
        
        /// <summary>
        /// This member differs from LBTRXEND only in its dispatch id, 266.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(266)]
        public virtual extern  int LBTRXEND1([System.Runtime.InteropServices.InAttribute()] double Total) ;
        
        /// <summary>
        /// There are eleven positional arguments: Ps and Pn as ints, five BSTRs (ReceiptNumber,
        /// customer, Terminal, CardName, CardNumber), DateMounth and DateYear as ints, AutNumber as
        /// a BSTR, and Amount as a double. DateMounth and DateYear are both ints, so passing them
        /// in reverse order compiles. CardNumber is a string, so leading zeros survive only if the
        /// caller keeps them in the string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(267)]
        public virtual extern  int LBSTOCARD([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] int Pn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ReceiptNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string customer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Terminal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CardName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CardNumber, [System.Runtime.InteropServices.InAttribute()] int DateMounth, [System.Runtime.InteropServices.InAttribute()] int DateYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AutNumber, [System.Runtime.InteropServices.InAttribute()] double Amount) ;
        
        /// <summary>
        /// This has the same list as LBSTOCARD with one more int, Pp, after Pn, making twelve
        /// arguments. Reusing an argument list written for LBSTOCARD therefore fails to compile,
        /// because ReceiptNumber would land where an int is expected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(268)]
        public virtual extern  int LBTRSCARD([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] int Pn, [System.Runtime.InteropServices.InAttribute()] int Pp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ReceiptNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string customer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Terminal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CardName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CardNumber, [System.Runtime.InteropServices.InAttribute()] int DateMounth, [System.Runtime.InteropServices.InAttribute()] int DateYear, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AutNumber, [System.Runtime.InteropServices.InAttribute()] double Amount) ;
        
        /// <summary>
        /// The argument order is Ps and Pn as ints, then Name as a BSTR. Ps and Pn can be swapped
        /// without a compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(269)]
        public virtual extern  int LBFOOTLIN([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] int Pn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;
        
        /// <summary>
        /// The argument order is Ps and Pfx as ints, Amount as a double, and Name as a BSTR. Only
        /// the first two share a type and can be swapped unnoticed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(270)]
        public virtual extern  int LBTRFORMPLAT([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] int Pfx, [System.Runtime.InteropServices.InAttribute()] double Amount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name) ;
        
        /// <summary>
        /// Change and Cashier are both BSTRs. LBCSHREP1 at the next id, 272, begins with the same
        /// two strings and then takes eighteen more arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(271)]
        public virtual extern  int LBCSHREP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Change, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Cashier) ;
        
        /// <summary>
        /// This member has twenty positional arguments with mixed types: seven BSTRs (Change to
        /// EndChange), Total and PayInCash as doubles, Card, Check and Bon as BSTRs, five doubles
        /// (PayIn, BoutIn, PayOut, BoutOut, InCash), then Recept, Anul and Storno as ints. Card,
        /// Check and Bon are strings even though PayInCash next to them is a double, so values for
        /// them must be formatted first. Long runs of one type, such as the five doubles, let
        /// misplaced arguments compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(272)]
        public virtual extern  int LBCSHREP1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Change, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Cashier, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CardName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CheckName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string BonName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StartChange, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EndChange, [System.Runtime.InteropServices.InAttribute()] double Total, [System.Runtime.InteropServices.InAttribute()] double PayInCash, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Card, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Check, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Bon, [System.Runtime.InteropServices.InAttribute()] double PayIn, [System.Runtime.InteropServices.InAttribute()] double BoutIn, [System.Runtime.InteropServices.InAttribute()] double PayOut, [System.Runtime.InteropServices.InAttribute()] double BoutOut, [System.Runtime.InteropServices.InAttribute()] double InCash, [System.Runtime.InteropServices.InAttribute()] int Recept, [System.Runtime.InteropServices.InAttribute()] int Anul, [System.Runtime.InteropServices.InAttribute()] int Storno) ;
        
        /// <summary>
        /// Ps goes in as an int and date as a BSTR. The date is a plain string, so its format is
        /// whatever the caller builds, and nothing here checks it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(273)]
        public virtual extern  int LBDAYREP([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string date) ;
        
        /// <summary>
        /// The argument order is Ps as an int, Name as a BSTR, and Vat as an int. The two ints are
        /// split by the string, so swapping Ps and Vat still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(274)]
        public virtual extern  int LBDBREP([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] int Vat) ;
        
        /// <summary>
        /// DateBegin and DateEnd are both BSTRs followed by Pt as an int. Passing the two dates in
        /// reverse order compiles, and no range check is made on this side of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(275)]
        public virtual extern  int LBFSKREP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateBegin, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateEnd, [System.Runtime.InteropServices.InAttribute()] int Pt) ;
        
        /// <summary>
        /// TRpx, TRpz, TRpb, TRo1, TRo2, TRpayIn, TRrest and TRpk (ids 276 to 282 and 295) share
        /// one shape: an int stat, a double value and a BSTR description, returning a string
        /// marshaled from a BSTR. Since all eight match, only the chosen member decides what the
        /// COM side does with the values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(276)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpx([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// This member has the shared stat, value and description signature at dispatch id 277. It
        /// is interchangeable with TRpx as far as the compiler can tell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(277)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpz([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same three-argument signature as the other TR members of this group, at dispatch id 278.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(278)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpb([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// TRo1 and TRo2 below differ only in dispatch id, 279 and 280.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(279)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRo1([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// This member has the same signature as TRo1. Only id 280 tells them apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(280)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRo2([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same stat, value and description shape, at dispatch id 281.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(281)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpayIn([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same stat, value and description shape, at dispatch id 282. It closes the run of seven
        /// consecutive ids that use this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(282)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRrest([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// TRsystemNumber (283) and TRpxs (284) drop the double and take only an int stat and a
        /// BSTR description. They still return a BSTR-marshaled string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(283)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRsystemNumber([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same two-argument signature as TRsystemNumber, with dispatch id 284.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(284)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpxs([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// TRpkb, TRpkz and TRpfn (ids 285 to 287) take three ints (index, number, Quantity), a
        /// double value and a BSTR description. Quantity is an int here, while LBTRSLN and LBDSP
        /// pass Quantity as a double, so a fractional quantity cannot reach these members. Three
        /// adjacent ints can also be reordered without a compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(285)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpkb([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int number, [System.Runtime.InteropServices.InAttribute()] int Quantity, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same five-argument signature as TRpkb, at dispatch id 286.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(286)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpkz([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int number, [System.Runtime.InteropServices.InAttribute()] int Quantity, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// Same five-argument signature as TRpkb and TRpkz, at dispatch id 287.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(287)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpfn([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int number, [System.Runtime.InteropServices.InAttribute()] int Quantity, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// A single BSTR replaces the six ints that LBSETCK at dispatch id 229 takes. The string's
        /// layout is up to the caller and is not checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(289)]
        public virtual extern  int LBSETCKstring([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Param1) ;
        
        /// <summary>
        /// This member takes no arguments and returns a string marshaled from a BSTR. Its id is
        /// 290.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(290)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string LBSENDCK();
        
        /// <summary>
        /// ENQread (291) and DLEread (292) both take no arguments and return an int. The only
        /// difference between them is the dispatch id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(291)]
        public virtual extern  int ENQread();
        
        /// <summary>
        /// Same empty signature and int result as ENQread, at dispatch id 292.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(292)]
        public virtual extern  int DLEread();
        
        /// <summary>
        /// This member takes no arguments and has no return value. Like TRclear, it gives the
        /// caller nothing to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(293)]
        public virtual extern  void BEL();
        
        /// <summary>
        /// Seven doubles go in positional order, ptuA through ptuG. All seven share a type, so any
        /// misordering compiles, and each value crosses unchanged: 8.0 as ptuB arrives as exactly
        /// 8.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(294)]
        public virtual extern  int LBSETPTU([System.Runtime.InteropServices.InAttribute()] double ptuA, [System.Runtime.InteropServices.InAttribute()] double ptuB, [System.Runtime.InteropServices.InAttribute()] double ptuC, [System.Runtime.InteropServices.InAttribute()] double ptuD, [System.Runtime.InteropServices.InAttribute()] double ptuE, [System.Runtime.InteropServices.InAttribute()] double ptuF, [System.Runtime.InteropServices.InAttribute()] double ptuG) ;
        
        /// <summary>
        /// This member has the stat, value and description shape of the TRpx group. It carries id
        /// 295, which falls outside that group's 276 to 282 run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(295)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TRpk([System.Runtime.InteropServices.InAttribute()] int stat, [System.Runtime.InteropServices.InAttribute()] double value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description) ;
        
        /// <summary>
        /// This member takes no arguments and returns a BSTR-marshaled string. It matches
        /// LBFSTRQlast in shape but has its own dispatch id, 296.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(296)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string LBFSTRQnum();
        
        /// <summary>
        /// The argument order is Ps as an int, Desc as a BSTR, Pay as a double, number as an int,
        /// and Quantity as a double. Because the types alternate, swapping Pay and Quantity
        /// compiles but swapping Pay and number does not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig))]
        [System.Runtime.InteropServices.DispIdAttribute(297)]
        public virtual extern  int LBDSP([System.Runtime.InteropServices.InAttribute()] int Ps, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Desc, [System.Runtime.InteropServices.InAttribute()] double Pay, [System.Runtime.InteropServices.InAttribute()] int number, [System.Runtime.InteropServices.InAttribute()] double Quantity) ;
    }
}
