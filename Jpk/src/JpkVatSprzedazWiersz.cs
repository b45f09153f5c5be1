/*
 * Holds one sales row of a VAT record as plain get/set properties over private fields, each with a
 * fixed default: zero for integer flags and decimal amounts, empty for text, one shared early date
 * for dates, and one for the row number. ToString walks the public properties by reflection to
 * print every name and value. SetPropertyIntValue writes an integer into a property picked by
 * name, turning blank or unconvertible input into zero. Both reflection paths see property names,
 * which in several places differ from the backing field names.
 */
using System;

namespace Jpk
{
    public class JpkVatSprzedazWiersz
    {
        /// <summary>
        /// The row number starts at one, not zero, so a row that is never numbered still reads as
        /// the first.
        /// </summary>
        private int lpSprzedazy = 1;
        public int LpSprzedazy { get { return lpSprzedazy; } set { lpSprzedazy = value; } }

        /// <summary>
        /// Text fields start empty rather than null, so ToString prints them as an empty value and
        /// callers can compare them without a null check until a setter assigns null.
        /// </summary>
        private string kodKrajuNadaniaTIN = "";
        public string KodKrajuNadaniaTIN { get { return kodKrajuNadaniaTIN; } set { kodKrajuNadaniaTIN = value; } }

        private string nrKontrahenta = "";
        public string NrKontrahenta { get { return nrKontrahenta; } set { nrKontrahenta = value; } }

        private string nazwaKontrahenta = "";
        public string NazwaKontrahenta { get { return nazwaKontrahenta; } set { nazwaKontrahenta = value; } }

        private string dowodSprzedazy = "";
        public string DowodSprzedazy { get { return dowodSprzedazy; } set { dowodSprzedazy = value; } }

        /// <summary>
        /// Dates start at the same fixed early value as DataSprzedazy, TerminPlatnosci and
        /// DataZaplaty rather than DateTime.MinValue, so an unset date equals that value.
        /// </summary>
        private DateTime dataWystawienia = new DateTime(1900, 1, 1);
        public DateTime DataWystawienia { get { return dataWystawienia; } set { dataWystawienia = value; } }

        private DateTime dataSprzedazy = new DateTime(1900, 1, 1);
        public DateTime DataSprzedazy { get { return dataSprzedazy; } set { dataSprzedazy = value; } }

        private string typDokumentu = "";
        public string TypDokumentu { get { return typDokumentu; } set { typDokumentu = value; } }

        /// <summary>
        /// The thirteen GTU_ properties are integer flags defaulting to zero; SetPropertyIntValue
        /// fills them from text such as "1" or "", giving 1 or 0.
        /// </summary>
        private int gTU_01 = 0;
        public int GTU_01 { get { return gTU_01; } set { gTU_01 = value; } }

        private int gTU_02 = 0;
        public int GTU_02 { get { return gTU_02; } set { gTU_02 = value; } }

        private int gTU_03 = 0;
        public int GTU_03 { get { return gTU_03; } set { gTU_03 = value; } }

        private int gTU_04 = 0;
        public int GTU_04 { get { return gTU_04; } set { gTU_04 = value; } }

        private int gTU_05 = 0;
        public int GTU_05 { get { return gTU_05; } set { gTU_05 = value; } }

        private int gTU_06 = 0;
        public int GTU_06 { get { return gTU_06; } set { gTU_06 = value; } }

        private int gTU_07 = 0;
        public int GTU_07 { get { return gTU_07; } set { gTU_07 = value; } }

        private int gTU_08 = 0;
        public int GTU_08 { get { return gTU_08; } set { gTU_08 = value; } }

        private int gTU_09 = 0;
        public int GTU_09 { get { return gTU_09; } set { gTU_09 = value; } }

        private int gTU_10 = 0;
        public int GTU_10 { get { return gTU_10; } set { gTU_10 = value; } }

        private int gTU_11 = 0;
        public int GTU_11 { get { return gTU_11; } set { gTU_11 = value; } }

        private int gTU_12 = 0;
        public int GTU_12 { get { return gTU_12; } set { gTU_12 = value; } }

        private int gTU_13 = 0;
        public int GTU_13 { get { return gTU_13; } set { gTU_13 = value; } }

        /// <summary>
        /// From here the public names leave the field spelling: field sW is exposed as IndicatorSw,
        /// so SetPropertyIntValue must be given "IndicatorSw", and a call with "SW" finds no
        /// property and changes nothing.
        /// </summary>
        private int sW = 0;
        public int IndicatorSw { get { return sW; } set { sW = value; } }

        private int eE = 0;
        public int IndicatorEe { get { return eE; } set { eE = value; } }

        private int tP = 0;
        public int IndicatorTp { get { return tP; } set { tP = value; } }

        private int tT_WNT = 0;
        public int IndicatorTtWnt { get { return tT_WNT; } set { tT_WNT = value; } }

        private int tT_D = 0;
        public int IndicatorTtD { get { return tT_D; } set { tT_D = value; } }

        private int mR_T = 0;
        public int IndicatorMrT { get { return mR_T; } set { mR_T = value; } }

        private int mR_UZ = 0;
        public int IndicatorMrUz { get { return mR_UZ; } set { mR_UZ = value; } }

        private int i_42 = 0;
        public int IndicatorI42 { get { return i_42; } set { i_42 = value; } }

        private int i_63 = 0;
        public int IndicatorI63 { get { return i_63; } set { i_63 = value; } }

        private int b_SPV = 0;
        public int IndicatorBSpv { get { return b_SPV; } set { b_SPV = value; } }

        private int b_SPV_DOSTAWA = 0;
        /// <summary>
        /// Unlike its neighbours, this property keeps the upper-case field spelling, as do
        /// B_MPV_PROWIZJA and WSTO_EE, so names passed to SetPropertyIntValue follow no single
        /// pattern.
        /// </summary>
        public int B_SPV_DOSTAWA { get { return b_SPV_DOSTAWA; } set { b_SPV_DOSTAWA = value; } }

        private int b_MPV_PROWIZJA = 0;
        public int B_MPV_PROWIZJA { get { return b_MPV_PROWIZJA; } set { b_MPV_PROWIZJA = value; } }

        private int mPP = 0;
        /// <summary>
        /// Field mPP is exposed here as SalesMppFlag; the purchase row has a field of the same name
        /// exposed as PurchaseMppFlag.
        /// </summary>
        public int SalesMppFlag { get { return mPP; } set { mPP = value; } }

        private int wSTO_EE = 0;
        public int WSTO_EE { get { return wSTO_EE; } set { wSTO_EE = value; } }

        private int iED = 0;
        public int IndicatorIed { get { return iED; } set { iED = value; } }

        private int korektaPodstawyOpodt = 0;
        public int KorektaPodstawyOpodt { get { return korektaPodstawyOpodt; } set { korektaPodstawyOpodt = value; } }

        private DateTime terminPlatnosci = new DateTime(1900, 1, 1);
        public DateTime TerminPlatnosci { get { return terminPlatnosci; } set { terminPlatnosci = value; } }

        private DateTime dataZaplaty = new DateTime(1900, 1, 1);
        public DateTime DataZaplaty { get { return dataZaplaty; } set { dataZaplaty = value; } }

        /// <summary>
        /// Amounts are decimal, so SetPropertyIntValue cannot fill them: its boxed int does not
        /// match the property type, SetValue throws, the outer catch swallows it and the amount
        /// keeps its value.
        /// </summary>
        private decimal k_10 = 0;
        public decimal AmountK10 { get { return k_10; } set { k_10 = value; } }

        private decimal k_11 = 0;
        public decimal AmountK11 { get { return k_11; } set { k_11 = value; } }

        private decimal k_12 = 0;
        public decimal AmountK12 { get { return k_12; } set { k_12 = value; } }

        private decimal k_13 = 0;
        public decimal AmountK13 { get { return k_13; } set { k_13 = value; } }

        private decimal k_14 = 0;
        public decimal AmountK14 { get { return k_14; } set { k_14 = value; } }

        private decimal k_15 = 0;
        public decimal AmountK15 { get { return k_15; } set { k_15 = value; } }

        private decimal k_16 = 0;
        public decimal AmountK16 { get { return k_16; } set { k_16 = value; } }

        private decimal k_17 = 0;
        public decimal AmountK17 { get { return k_17; } set { k_17 = value; } }

        private decimal k_18 = 0;
        public decimal AmountK18 { get { return k_18; } set { k_18 = value; } }

        private decimal k_19 = 0;
        public decimal AmountK19 { get { return k_19; } set { k_19 = value; } }

        private decimal k_20 = 0;
        public decimal AmountK20 { get { return k_20; } set { k_20 = value; } }

        private decimal k_21 = 0;
        public decimal AmountK21 { get { return k_21; } set { k_21 = value; } }

        private decimal k_22 = 0;
        public decimal AmountK22 { get { return k_22; } set { k_22 = value; } }

        private decimal k_23 = 0;
        public decimal AmountK23 { get { return k_23; } set { k_23 = value; } }

        private decimal k_24 = 0;
        public decimal AmountK24 { get { return k_24; } set { k_24 = value; } }

        private decimal k_25 = 0;
        public decimal AmountK25 { get { return k_25; } set { k_25 = value; } }

        private decimal k_26 = 0;
        public decimal AmountK26 { get { return k_26; } set { k_26 = value; } }

        private decimal k_27 = 0;
        public decimal AmountK27 { get { return k_27; } set { k_27 = value; } }

        private decimal k_28 = 0;
        public decimal AmountK28 { get { return k_28; } set { k_28 = value; } }

        private decimal k_29 = 0;
        public decimal AmountK29 { get { return k_29; } set { k_29 = value; } }

        private decimal k_30 = 0;
        public decimal AmountK30 { get { return k_30; } set { k_30 = value; } }

        private decimal k_31 = 0;
        public decimal AmountK31 { get { return k_31; } set { k_31 = value; } }

        private decimal k_32 = 0;
        public decimal AmountK32 { get { return k_32; } set { k_32 = value; } }

        private decimal k_33 = 0;
        public decimal AmountK33 { get { return k_33; } set { k_33 = value; } }

        private decimal k_34 = 0;
        public decimal AmountK34 { get { return k_34; } set { k_34 = value; } }

        private decimal k_35 = 0;
        public decimal AmountK35 { get { return k_35; } set { k_35 = value; } }

        private decimal k_36 = 0;
        public decimal AmountK36 { get { return k_36; } set { k_36 = value; } }

        private decimal sprzedazVAT_Marza = 0;
        public decimal SprzedazVAT_Marza { get { return sprzedazVAT_Marza; } set { sprzedazVAT_Marza = value; } }


        /// <summary>
        /// Produces one line of Name:value pairs separated by two spaces, for example
        /// "LpSprzedazy:1  KodKrajuNadaniaTIN:  NrKontrahenta:..."; pairs come in whatever order
        /// GetProperties returns.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            // Uses typeof of this class rather than GetType(), so a derived class would still
            // print only these properties.
            Type t = typeof(JpkVatSprzedazWiersz);

            System.Reflection.PropertyInfo[] pInfos = t.GetProperties();
            foreach (System.Reflection.PropertyInfo pInfo in pInfos)
            {
                // The separator goes before every pair except the first, so the line never starts
                // with spaces.
                if (ret != "") ret += "  ";
                object val = pInfo.GetValue(this, null);
                string value = "";
                // A null property prints as "Name:" with nothing after it instead of throwing;
                // dates and decimals go through ToString with the current culture, so the same row
                // can print differently under another culture.
                if (val == null) { value = ""; }
                else { value = val.ToString(); }

                ret += pInfo.Name + ":" + value;
            }
            return ret;
        }


        /// <summary>
        /// Sets a property chosen by its exact, case-sensitive public name to an integer from val:
        /// null, empty or whitespace gives 0, "12" gives 12, "abc" or "1.5" fails conversion and
        /// gives 0, and a double 2.5 becomes 2 because Convert.ToInt32 rounds halves to even.
        /// </summary>
        public static void SetPropertyIntValue(JpkVatSprzedazWiersz jpk, string field, object val)
        {
            // Any failure outside the conversion, such as an unknown name, a null jpk or a
            // property that is not int, is swallowed, leaving jpk unchanged and giving the caller
            // no sign.
            try
            {
                object ret = "";
                ret = val;

                Type t = typeof(JpkVatSprzedazWiersz);
                System.Reflection.PropertyInfo pInfo = t.GetProperty(field);

                // Null is tested before ToString so the blank check cannot throw; both cases write
                // 0 rather than leaving the old value.
                if (ret == null) pInfo.SetValue(jpk, 0, null);
                else if (ret.ToString().Trim() == "") pInfo.SetValue(jpk, 0, null);
                else
                {
                    int value = 0;
                    // A failed conversion falls back to 0 in its own catch, so bad text still
                    // overwrites the property with 0 instead of reaching the outer catch.
                    try { value = Convert.ToInt32(ret); }
                    catch (Exception) { value = 0; }
                    pInfo.SetValue(jpk, value, null);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
