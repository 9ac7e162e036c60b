using System.Collections.Generic;
using System.Data;

namespace Konverter.Invoice
{
    /// <summary>
    /// A feladás adatai: a beolvasott tételek, a kezdő analitikai sorszám, a könyvelő programban már
    /// rögzített számlák és a feladás napló- és főkönyvi számai.
    /// </summary>
    public class InvoiceExportParameters
    {
        public DataTable ImportDataTable { get; set; }
        public decimal AnalyticsNumber { get; set; }
        public DataTable InvoiceFromAccountingSoftware { get; set; }
        /// <summary>A beolvasott számlák fizetési módjai (Configurations.PAYMENT_METHODS nevei).</summary>
        public List<string> MethodOfPayments { get; set; }
        /// <summary>A feladás naplója, a vevők, az árbevétel és a fizetendő áfa főkönyvi száma, az áfa-gyűjtőkód.</summary>
        public string Journal { get; set; }
        public string CustomersLedgerAccount { get; set; }
        public string RevenueLedgerAccount { get; set; }
        public string PayableVatLedgerAccount { get; set; }
        public string VatCollector { get; set; }
        /// <summary>A kapott előlegek főkönyvi száma (devizás számlák).</summary>
        public string AdvancesReceivedLedgerAccount { get; set; }
        /// <summary>Igaz, ha a tételek devizás számlák (CurrencyNavXmlImporter).</summary>
        public bool Currency { get; set; }
        public Entities.Ceg Company { get; set; }
        /// <summary>A cég könyvelési mappája, ide kerülnek a feladási fájlok.</summary>
        public string CompanyFolder => Company?.KonyvelesiAllomanyEleresiUtvonala;
    }
}
