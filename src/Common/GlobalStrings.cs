namespace Konverter.Common
{
    /// <summary>
    /// A program közös szöveges állandói.
    /// </summary>
    public static class GlobalStrings
    {
        public static readonly string XML_FILE_FILTER = "XML fájlok (*.xml)|*.xml";
        public static readonly string CSV_FILE_FILTER = "CSV fájlok (*.csv)|*.csv";
    }
}
