/*
 * Describes how CsvHelper reads and writes Szamla records as fourteen CSV columns, each bound to a
 * Hungarian header name and a fixed position from 0 to 13. Several columns reach through
 * Szamla.Szallito, so the supplier's id, name, tax number and EU tax number sit in the same flat
 * row as the invoice amounts, currency, rate and dates.
 */
using Konverter.Caldarel;
using System;
using System.Linq;

namespace Konverter.Core.CsvClassMaps
{
    public class InvoiceClassMap:CsvHelper.Configuration.ClassMap<Szamla>
    {
        public InvoiceClassMap()
        {
            // The skip flag goes through YesNoConverter, so on writing it appears as igen or nem
            // instead of True or False.
            Map(m => m.KihagyasraJelolt, true)
                .Name("*")
                .Index(0)
                .TypeConverter<YesNoConverter>();
            Map(m => m.Szallito.Id, true)
                .Name("Partner kódja")
                .Index(1);
            Map(m => m.Szallito.Nev, true)
                .Name("Cég neve")
                .Index(2);
            Map(m => m.Szallito.FormazottAdoszam, true)
                .Name("Adószám")
                .Index(3);
            Map(m => m.SzamlaIranya, true)
                .Name("***")
                .Index(4);
            Map(m => m.SzamlaSorszam, true)
                .Name("Számlaszám")
                .Index(5);
            Map(m => m.NettoOsszeg, true)
                .Name("Nettó összesen")
                .Index(6);
            Map(m => m.AfaOsszeg, true)
                .Name("Áfa összesen")
                .Index(7);
            Map(m => m.BruttoOsszeg, true)
                .Name("Bruttó összesen")
                .Index(8);
            Map(m => m.Devizanem, true)
                .Name("Devizanem")
                .Index(9);
            Map(m => m.Arfolyam, true)
                .Name("Árfolyam")
                .Index(10);
            // Both dates are written and read with a four-digit year, then month and day,
            // separated by hyphens.
            Map(m => m.TeljesitesDatuma, true)
                .Name("Teljesítés")
                .Index(11)
                .TypeConverterOption
                    .Format("yyyy-MM-dd");
            Map(m => m.KibocsatasDatuma, true)
                .Name("Kibocsátás")
                .Index(12)
                .TypeConverterOption
                    .Format("yyyy-MM-dd");
            Map(m => m.Szallito.KozossegiAdoszam, true)
                .Name("EU-adószám")
                .Index(13);
        }   // InvoiceClassMap
    }
}
