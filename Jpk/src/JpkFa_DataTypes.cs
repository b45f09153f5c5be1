/*
 * Plain data holders for an invoice export: JpkFaFaktura holds invoice-level fields,
 * JpkFaFakturaWiersz holds one invoice line, and JpkFaZamowienie holds an order together with its
 * JpkFaZamowienieWiersz rows. Apart from JpkFaZamowienie.Add, every member is a property that
 * reads or writes its own private field, with no validation or conversion. Each instance starts
 * from the field initialisers: strings are "" or null, decimals are 0 or JpkFa.DecimalNull, dates
 * are DateTime.Now or JpkFa.Date1900, and tax-rate strings are "23". The types share no state;
 * each order owns its own list of rows.
 */
#region Using

using System;
using System.Collections.Generic;

#endregion Using

namespace Jpk
    {
      /// <summary>
      /// POLA ZAWARTE W FAKTURZE
      /// </summary>
      public class JpkFaFaktura
        {
          /// <summary>
          /// The setter takes any string, including null, even though the field starts as "".
          /// </summary>
          public string KodWaluty
            {
              get { return kodWaluty ; } set       { kodWaluty = value; }
            }
          /// <summary>
          /// Unless it is assigned, P_1 holds the local time at which this object was constructed,
          /// not a fixed or empty date.
          /// </summary>
          public DateTime   P_1
            {
              get { return p_1 ; } set       { p_1 = value; }
            }
          public string     P_2A
            {
              get { return p_2A ; } set        { p_2A = value; }
            }
          public string     P_3A
            {
              get { return p_3A ; } set        { p_3A = value; }
            }
          public string     P_3B
            {
              get { return p_3B ; } set        { p_3B = value; }
            }
          public string     P_3C
            {
              get { return p_3C ; } set        { p_3C = value; }
            }
          public string     P_3D
            {
              get { return p_3D ; } set        { p_3D = value; }
            }
          public string     P_4A
            {
              get { return p_4A ; } set        { p_4A = value; }
            }
          public string     P_4B
            {
              get { return p_4B ; } set        { p_4B = value; }
            }
          public string     P_5A
            {
              get { return p_5A ; } set        { p_5A = value; }
            }
          public string     P_5B
            {
              get { return p_5B ; } set        { p_5B = value; }
            }
          public DateTime   P_6
            {
              get { return p_6 ; } set       { p_6 = value; }
            }
          /// <summary>
          /// Starts as "" so a caller that never sets the currency reads an empty string, not null.
          /// </summary>
          private string kodWaluty = "";

          /// <summary>
          /// DateTime.Now is evaluated once per instance, separately for p_1 and p_6. Two invoices
          /// built at different moments get different defaults, and p_1 and p_6 on one invoice can
          /// differ by a few ticks.
          /// </summary>
          private DateTime p_1         = DateTime.Now;
          /// <summary>
          /// These header strings start as "" rather than null, so reading them gives null only if
          /// a caller assigned null.
          /// </summary>
          private string   p_2A        = "";
          private string   p_3A        = "";
          private string   p_3B        = "";
          private string   p_3C        = "";
          private string   p_3D        = "";
          private string   p_4A        = "";
          private string   p_4B        = "";
          private string   p_5A        = "";
          private string   p_5B        = "";
          private DateTime p_6         = DateTime.Now;

          #region Statystyki Decimal
          /// <summary>
          /// The plain amounts start at 0. The W variants start at JpkFa.DecimalNull instead, so an
          /// unassigned W value equals that member, not 0.
          /// </summary>
          private decimal p_13_1    = 0  ;  public decimal P_13_1   { get { return p_13_1  ; } set{p_13_1  =value;} }
          private decimal p_14_1    = 0  ;	 public decimal P_14_1   { get { return p_14_1  ; } set{p_14_1  =value;} }
          /// <summary>
          /// Like the other W fields, compare against JpkFa.DecimalNull rather than 0 to detect a
          /// value that was never assigned.
          /// </summary>
          private decimal p_14_1W   = JpkFa.DecimalNull;	public decimal P_14_1W  { get { return p_14_1W ; } set{p_14_1W =value;} }
          private decimal p_13_2    = 0  ;	 public decimal P_13_2   { get { return p_13_2  ; } set{p_13_2  =value;} }
          private decimal p_14_2    = 0  ;	 public decimal P_14_2   { get { return p_14_2  ; } set{p_14_2  =value;} }
          private decimal p_14_2W   = JpkFa.DecimalNull;	public decimal P_14_2W  { get { return p_14_2W ; } set{p_14_2W =value;} }
          private decimal p_13_3    = 0  ;	 public decimal P_13_3   { get { return p_13_3  ; } set{p_13_3  =value;} }
          private decimal p_14_3    = 0  ;	 public decimal P_14_3   { get { return p_14_3  ; } set{p_14_3  =value;} }
          private decimal p_14_3W   = JpkFa.DecimalNull;	public decimal P_14_3W  { get { return p_14_3W ; } set{p_14_3W =value;} }
          private decimal p_13_4    = 0  ;	 public decimal P_13_4   { get { return p_13_4  ; } set{p_13_4  =value;} }
          private decimal p_14_4    = 0  ;	 public decimal P_14_4   { get { return p_14_4  ; } set{p_14_4  =value;} }
          private decimal p_14_4W   = JpkFa.DecimalNull;	public decimal P_14_4W  { get { return p_14_4W ; } set{p_14_4W =value;} }
          private decimal p_13_5    = 0  ;	 public decimal P_13_5   { get { return p_13_5  ; } set{p_13_5  =value;} }
          /// <summary>
          /// Unlike groups 1 to 4, group 5 has no W field, and p_13_6, p_13_7 and p_15 have no
          /// paired field at all.
          /// </summary>
          private decimal p_14_5    = 0  ;	 public decimal P_14_5   { get { return p_14_5  ; } set{p_14_5  =value;} }
          private decimal p_13_6    = 0  ;	 public decimal P_13_6   { get { return p_13_6  ; } set{p_13_6  =value;} }
          private decimal p_13_7    = 0  ;	 public decimal P_13_7   { get { return p_13_7  ; } set{p_13_7  =value;} }
          /// <summary>
          /// P_15 is stored independently and is not computed from the P_13 or P_14 values; a
          /// caller must set it consistently.
          /// </summary>
          private decimal p_15      = 0  ;	 public decimal P_15     { get { return p_15    ; } set{p_15=value;} }
          #endregion Statystyki Decimal

          #region Statystyki bool
          /// <summary>
          /// Every flag in this region defaults to false, so an untouched invoice reports all of
          /// them as unset.
          /// </summary>
          private bool p_16      = false ;	public bool P_16   { get { return p_16  ; } set{p_16  =value;} }
          private bool p_17      = false ;  public bool P_17   { get { return p_17  ; } set{p_17  =value;} }
          private bool p_18      = false ;	public bool P_18   { get { return p_18  ; } set{p_18  =value;} }
          private bool p_18A     = false ;	public bool P_18A  { get { return p_18A ; } set{p_18A =value;} }
          private bool p_19      = false ;	public bool P_19   { get { return p_19  ; } set{p_19  =value;} }
          private bool p_20      = false ;	public bool P_20   { get { return p_20  ; } set{p_20  =value;} }
          private bool p_21      = false ;	public bool P_21   { get { return p_21  ; } set{p_21  =value;} }
          private bool p_22      = false ;	public bool P_22   { get { return p_22  ; } set{p_22  =value;} }
          private bool p_23      = false ;  public bool P_23   { get { return p_23  ; } set{p_23  =value;} }
          private bool p_106E_2  = false ;	public bool P_106E_2 { get {return p_106E_2  ; } set{p_106E_2  =value;} }
          private bool p_106E_3  = false ;  public bool P_106E_3 { get {return p_106E_3  ; } set{p_106E_3  =value;} }
          #endregion Statystyki bool

          #region  Statystyki string
          /// <summary>
          /// Unlike the header strings above, these start as null, so code reading them must handle
          /// null as well as empty text.
          /// </summary>
          private string p_19A     = null      ;  public string P_19A    { get { return p_19A   ; } set{p_19A   =value;} }
          private string p_19B     = null      ;	 public string P_19B    { get { return p_19B   ; } set{p_19B   =value;} }
          private string p_19C     = null      ;	 public string P_19C    { get { return p_19C   ; } set{p_19C   =value;} }
          private string p_20A     = null      ;	 public string P_20A    { get { return p_20A   ; } set{p_20A   =value;} }
          private string p_20B     = null      ;  public string P_20B    { get { return p_20B   ; } set{p_20B   =value;} }
          private string p_21A     = null      ;	 public string P_21A    { get { return p_21A   ; } set{p_21A   =value;} }
          private string p_21B     = null      ;	 public string P_21B    { get { return p_21B   ; } set{p_21B   =value;} }
          private string p_21C     = null      ;  public string P_21C    { get { return p_21C   ; } set{p_21C   =value;} }
          private string p_22B     = null      ;  public string P_22B    { get { return p_22B   ; } set{p_22B   =value;} }
          private string p_22C     = null      ;  public string P_22C    { get { return p_22C   ; } set{p_22C   =value;} }
          private string p_106E_3A = null      ;	 public string P_106E_3A  { get { return p_106E_3A   ; } set{p_106E_3A=value;} }
          /// <summary>
          /// p_22A is a DateTime despite sitting in the string region, and it defaults to
          /// JpkFa.Date1900 rather than DateTime.Now, so an unset value is that fixed date, not the
          /// creation time.
          /// </summary>
          private DateTime p_22A   = JpkFa.Date1900     ; 	 public DateTime P_22A    { get { return p_22A   ; } set{p_22A   =value; } }
          #endregion  Statystyki string

          /// <summary>
          /// The invoice kind defaults to "VAT". The four reference fields that follow default to
          /// null and are not cleared or checked when RodzajFaktury changes.
          /// </summary>
          private string rodzajFaktury   = "VAT"    ;public string RodzajFaktury     { get { return rodzajFaktury   ; } set{rodzajFaktury   =value;} }
          private string przyczynaKorekty = null ;public string PrzyczynaKorekty  { get { return przyczynaKorekty ; } set{przyczynaKorekty =value;} }
          private string nrFaKorygowanej = null  ;public string NrFaKorygowanej   { get { return nrFaKorygowanej  ; } set{nrFaKorygowanej  =value;} }
          private string okresFaKorygowanej = null;public string OkresFaKorygowanej{ get { return okresFaKorygowanej ; } set{okresFaKorygowanej =value;} }
          private string nrFaZaliczkowej = null  ;public string NrFaZaliczkowej   { get { return nrFaZaliczkowej  ; } set{nrFaZaliczkowej  =value;} }
    }

  /// <summary>
  /// WIERSZ FAKTURY
  /// </summary>
  public class JpkFaFakturaWiersz
    {
    /// <summary>
    /// Like the other row strings, P_2B starts as "", and the setter accepts null.
    /// </summary>
    public string P_2B
        {
          get { return p_2B ; } set{p_2B=value;}
        }
    public string  P_7
        {	get { return p_7 ; } set{p_7=value;} }
    public string  P_8A
        {	get { return p_8A ; } set{p_8A=value;} }
    /// <summary>
    /// The quantities and prices are independent fields; no property recomputes P_11 or P_11A from
    /// P_8B, P_9A or P_9B.
    /// </summary>
    public decimal P_8B
        {	get { return p_8B ; } set{p_8B=value;} }
    public decimal P_9A
        {	get { return p_9A ; } set{p_9A=value;} }
    public decimal P_9B
        {	get { return p_9B ; } set{p_9B=value;} }
    public decimal P_10
        {	get { return p_10 ; } set{p_10=value;} }
    public decimal P_11
        {	get { return p_11 ; } set{p_11=value;} }
    public decimal P_11A
        {	get { return p_11A ; } set{p_11A=value;} }
    public string  P_12
        {	get { return p_12 ; } set{p_12=value;} }
    public string P_12_XII
        { get { return p_12_XII ; } set{p_12_XII=value;} }

    private string  p_2B   = "" ;
    private string  p_7    = "";
    private string  p_8A   = "";
    private decimal p_8B   = 0;
    private decimal p_9A   = 0;
    private decimal p_9B   = 0;
    /// <summary>
    /// p_10 is the only row amount starting at JpkFa.DecimalNull instead of 0, so an unassigned
    /// P_10 equals that member.
    /// </summary>
    private decimal p_10   = JpkFa.DecimalNull;
    private decimal p_11   = 0;
    private decimal p_11A  = 0;
    /// <summary>
    /// The rate is a string defaulting to "23"; a row whose rate is never set reports "23", not an
    /// empty value.
    /// </summary>
    private string  p_12   = "23";
    /// <summary>
    /// Unlike p_12, p_12_XII defaults to "", so the two rate fields start in different states.
    /// </summary>
    private string p_12_XII = "";
  }

  /// <summary>
  /// TABELA ZAMOWIEN
  /// </summary>
  public class JpkFaZamowienie
    {
    /// <summary>
    /// The setter accepts any value, including null, although the field starts as "".
    /// </summary>
    public string P_2AZ { get{return p_2AZ ;} set{p_2AZ=value;}}

    /// <summary>
    /// WartoscZamowienia is stored on its own and is not recomputed when rows are added or changed.
    /// </summary>
    public decimal WartoscZamowienia { get{return wartoscZamowienia ;} set{wartoscZamowienia=value;}}

    /// <summary>
    /// Appends at the end of the list with no checks, so null rows and the same row added twice are
    /// both kept. Rows stay in the order of the calls.
    /// </summary>
    public void Add( JpkFaZamowienieWiersz zam_wiersz)
        {
        zamowienieWiersze.Add(zam_wiersz);
        }
    /// <summary>
    /// Returns the live list, not a copy, so callers can add, remove or reorder rows directly, and
    /// those changes are the same ones Add makes.
    /// </summary>
    public List < JpkFaZamowienieWiersz > ZamowienieWiersze
      {
      get {  return zamowienieWiersze; }
      }
    private string p_2AZ = "";
    private decimal wartoscZamowienia = 0;
    /// <summary>
    /// Created per instance, and since there is no setter it is never replaced; ZamowienieWiersze
    /// therefore never returns null.
    /// </summary>
    private List<JpkFaZamowienieWiersz> zamowienieWiersze = new List<JpkFaZamowienieWiersz>();
    }

  /// <summary>
  /// TABELA ZWIERSZE ZAMOWIEN
  /// </summary>
  public class JpkFaZamowienieWiersz
    {
    /// <summary>
    /// Order rows mirror invoice rows with a Z suffix, but they keep net and VAT amounts in
    /// separate fields and have no JpkFa.DecimalNull default.
    /// </summary>
    public string P_7Z          { get{return p_7Z ;}  set{p_7Z=value;}}
    public string P_8AZ         { get{return p_8AZ ;} set{p_8AZ=value;}}
    public decimal P_8BZ        { get{return p_8BZ ;} set{p_8BZ=value;}}
    public decimal P_9AZ        { get{return p_9AZ ;} set{p_9AZ=value;}}
    public decimal P_11NettoZ   { get{return p_11NettoZ ;} set{p_11NettoZ=value;}}
    /// <summary>
    /// P_11VatZ is not derived from P_11NettoZ or P_12Z; the caller must keep them consistent.
    /// </summary>
    public decimal P_11VatZ     { get{return p_11VatZ ;} set{p_11VatZ=value;}}
    public string P_12Z         { get {return p_12Z ;} set {p_12Z =value;}}
    public string P_12Z_XII      {get {return p_12Z_XII ; }set{p_12Z_XII=value;}}

    private string p_7Z         = "";
    private string p_8AZ        = "";
    private decimal p_8BZ       = 0;
    private decimal p_9AZ       = 0;
    private decimal p_11NettoZ  = 0;
    private decimal p_11VatZ    = 0;
    /// <summary>
    /// p_12Z defaults to "23" as text, matching p_12 on invoice rows, while p_12Z_XII defaults to
    /// "".
    /// </summary>
    private string p_12Z        ="23";
    private string p_12Z_XII    = "";
    }


 
  }
