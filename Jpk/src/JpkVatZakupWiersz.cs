/*
 * Holds one purchase row of a VAT record as get/set properties over private fields, with defaults
 * like the sales row: row number one, empty text, one fixed early date for both dates, and zero
 * for flags and decimal amounts. ToString lists every public property by reflection; unlike the
 * sales row, this type has no method that sets a property by name.
 */
using System;

namespace Jpk
{
    public class JpkVatZakupWiersz
    {
        /// <summary>
        /// The row number starts at one, matching LpSprzedazy on the sales row.
        /// </summary>
        private int lpZakupu = 1;
        public int LpZakupu { get { return lpZakupu; } set { lpZakupu = value; } }

        private string kodKrajuNadaniaTIN = "";
        public string KodKrajuNadaniaTIN { get { return kodKrajuNadaniaTIN; } set { kodKrajuNadaniaTIN = value; } }

        private string nrDostawcy = "";
        public string NrDostawcy { get { return nrDostawcy; } set { nrDostawcy = value; } }

        private string nazwaDostawcy = "";
        public string NazwaDostawcy { get { return nazwaDostawcy; } set { nazwaDostawcy = value; } }

        private string dowodZakupu = "";
        public string DowodZakupu { get { return dowodZakupu; } set { dowodZakupu = value; } }

        private DateTime dataZakupu = new DateTime(1900, 1, 1);
        public DateTime DataZakupu { get { return dataZakupu; } set { dataZakupu = value; } }

        private DateTime dataWplywu = new DateTime(1900, 1, 1);
        public DateTime DataWplywu { get { return dataWplywu; } set { dataWplywu = value; } }

        private string dokumentZakupu = "";
        public string DokumentZakupu { get { return dokumentZakupu; } set { dokumentZakupu = value; } }

        /// <summary>
        /// Fields mPP and iMP are exposed as PurchaseMppFlag and IndicatorImp, so the
        /// reflection-based output shows those names, not the field spelling.
        /// </summary>
        private int mPP = 0;
        public int PurchaseMppFlag { get { return mPP; } set { mPP = value; } }

        private int iMP = 0;
        public int IndicatorImp { get { return iMP; } set { iMP = value; } }

        /// <summary>
        /// Fields k_40 to k_47 surface as PurchaseAmountK40 to PurchaseAmountK47, while
        /// ZakupVAT_Marza keeps its field spelling.
        /// </summary>
        private decimal k_40 = 0;
        public decimal PurchaseAmountK40 { get { return k_40; } set { k_40 = value; } }

        private decimal k_41 = 0;
        public decimal PurchaseAmountK41 { get { return k_41; } set { k_41 = value; } }

        private decimal k_42 = 0;
        public decimal PurchaseAmountK42 { get { return k_42; } set { k_42 = value; } }

        private decimal k_43 = 0;
        public decimal PurchaseAmountK43 { get { return k_43; } set { k_43 = value; } }

        private decimal k_44 = 0;
        public decimal PurchaseAmountK44 { get { return k_44; } set { k_44 = value; } }

        private decimal k_45 = 0;
        public decimal PurchaseAmountK45 { get { return k_45; } set { k_45 = value; } }

        private decimal k_46 = 0;
        public decimal PurchaseAmountK46 { get { return k_46; } set { k_46 = value; } }

        private decimal k_47 = 0;
        public decimal PurchaseAmountK47 { get { return k_47; } set { k_47 = value; } }

        private decimal zakupVAT_Marza = 0;
        public decimal ZakupVAT_Marza { get { return zakupVAT_Marza; } set { zakupVAT_Marza = value; } }

        /// <summary>
        /// Builds the same two-space-separated Name:value line as the sales row, for example
        /// "LpZakupu:1  KodKrajuNadaniaTIN:  ...", printing null as an empty value and formatting
        /// dates and decimals with the current culture.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            Type t = typeof(JpkVatZakupWiersz);

            System.Reflection.PropertyInfo[] pInfos = t.GetProperties();
            foreach (System.Reflection.PropertyInfo pInfo in pInfos)
            {
                if (ret != "") ret += "  ";
                object val = pInfo.GetValue(this, null);
                string value = "";
                if (val == null) { value = ""; }
                else { value = val.ToString(); }

                ret += pInfo.Name + ":" + value;
            }
            return ret;
        }
    }
}
