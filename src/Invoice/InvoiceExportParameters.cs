using System.Data;

namespace Konverter.Invoice
{
    /// <summary>
    /// A feladás adatai: a beolvasott tételek, a kezdő analitikai sorszám és a könyvelő programban már
    /// rögzített számlák.
    /// </summary>
    public class InvoiceExportParameters
    {
        public DataTable ImportDataTable { get; set; }
        public decimal AnalyticsNumber { get; set; }
        public DataTable InvoiceFromAccountingSoftware { get; set; }
    }
}
