namespace Konverter.Common
{
    /// <summary>
    /// A program közös szöveges állandói.
    /// </summary>
    public static class GlobalStrings
    {
        public static readonly string XML_FILE_FILTER = "XML fájlok (*.xml)|*.xml";
        public static readonly string CSV_FILE_FILTER = "CSV fájlok (*.csv)|*.csv";
        public static readonly string IS_NOT_EXPORT_COLUMN_NAME = "NemKerulFeladasba";
        public static readonly string INVOICE_NUMBER_COLUMN_NAME = "Szamlaszam";
        public static readonly string SZAMLA_COLUMN_NAME = Allandok.Szamla;
    }
}
