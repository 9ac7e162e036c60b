/*
 * Lays out SzamlaXmlAdat as an eight-column CSV row with Hungarian headers at positions 0 to 7.
 * Only the listed members take part, so the stored XML body, status, company and transaction
 * fields are left out of the file.
 */
using CsvHelper.Configuration;
using Konverter.Caldarel;
using System;
using System.Linq;

namespace Konverter.Core.CsvClassMaps
{
    public class InvoiceXmlDataClassMap : ClassMap<SzamlaXmlAdat>
    {
        public InvoiceXmlDataClassMap()
        {
            Map(m => m.InvoiceNumber, true)
                .Name("Számlaszám")
                .Index(0);
            Map(m => m.TaxNumber, true)
                .Name("Adószám")
                .Index(1);
            Map(m => m.Name, true)
                .Name("Név")
                .Index(2);
            // The delivery and issue dates share the year-month-day, hyphen-separated format also
            // used in InvoiceClassMap.
            Map(m => m.DeliveryDate, true)
                .Name("Teljesítés dátuma")
                .Index(3)
                .TypeConverterOption
                    .Format("yyyy-MM-dd");
            Map(m => m.IssueDate, true)
                .Name("Kibocsátás dátuma")
                .Index(4)
                .TypeConverterOption
                    .Format("yyyy-MM-dd");
            Map(m => m.GrossAmount, true)
                .Name("Bruttó összeg")
                .Index(5);
            Map(m => m.Currency, true)
                .Name("Devizanem")
                .Index(6);
            Map(m => m.XmlVersion, true)
                .Name("XML verzió")
                .Index(7);
        }   // InvoiceXmlDataClassMap
    }
}
