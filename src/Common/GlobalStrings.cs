/*
 * Holds shared strings as static readonly fields: file-dialog filters, grid column names, the
 * invoice-type and VAT-rate texts used for the foreign-currency outgoing invoices, and two values
 * taken from Allandok.
 */
namespace Konverter.Common
{
    /// <summary>
    /// A program közös szöveges állandói.
    /// </summary>
    public static class GlobalStrings
    {
        /// <summary>
        /// Filters use the file dialog format of a description, a vertical bar, then a wildcard
        /// pattern.
        /// </summary>
        public static readonly string XML_FILE_FILTER = "XML fájlok (*.xml)|*.xml";
        public static readonly string CSV_FILE_FILTER = "CSV fájlok (*.csv)|*.csv";
        public static readonly string IS_NOT_EXPORT_COLUMN_NAME = "NemKerulFeladasba";
        public static readonly string INVOICE_NUMBER_COLUMN_NAME = "Szamlaszam";
        /// <summary>
        /// Being static readonly rather than const, this field and HUF_CURRENCY take Allandok's
        /// values when the class is first initialised.
        /// </summary>
        public static readonly string SZAMLA_COLUMN_NAME = Allandok.Szamla;

        // A devizás kimenő számlák típusai (CurrencyExportFilesGenerator).
        public static readonly string NORMAL_INVOICE_TYPE = "normál számla";
        public static readonly string ADVANCE_INVOICE_TYPE = "előlegszámla";
        public static readonly string FINAL_INVOICE_TYPE = "végszámla";
        public static readonly string DOMESTIC_SALES_INVOICE_TYPE = "belföldi értékesítés";
        public static readonly string SALES_TO_MEMBER_STATE_INVOICE_TYPE = "Közösségen belüli termékértékesítés";
        public static readonly string SERVICE_DELIVERY_TO_MEMBER_STATE_INVOICE_TYPE = "Közösségen belüli szolgáltatásnyújtás";
        public static readonly string SALES_TO_3RD_COUNTRY_INVOICE_TYPE = "harmadik országba irányuló termékértékesítés";
        public static readonly string SERVICE_DELIVERY_TO_3RD_COUNTRY_INVOICE_TYPE = "harmadik országba irányuló szolgáltatásnyújtás";
        public static readonly string HUF_CURRENCY = Allandok.HUF;
        /// <summary>
        /// Rates are bare digit strings without a percent sign, so the 5% rate is "5", not "05".
        /// </summary>
        public static readonly string PCT_27_VAT_RATE = "27";
        public static readonly string PCT_18_VAT_RATE = "18";
        public static readonly string PCT_5_VAT_RATE = "5";
        public static readonly string PCT_0_VAT_RATE = "0";
    }
}
