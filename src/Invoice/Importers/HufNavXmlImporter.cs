/*
 * Reads the older data-supply XML format. It first requires the root to be szamlak in the schema
 * namespace, then passes each szamla's header, customer, optional payment data and summary to
 * AddInvoice. When AddInvoice returns a row, KiegeszitSort lets a subclass fill more columns from
 * the same element. A null result skips that step. Required elements are read without null checks,
 * so a missing one throws and the whole read fails.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Konverter.Invoice.Importers
{
    /// <summary>
    /// Az adóhatósági ellenőrzési adatszolgáltatás XML fájlja (23/2014. NGM rendelet,
    /// http://schemas.nav.gov.hu/2013/szamla): szamlak/szamla elemek fejléccel, vevővel, a nem
    /// kötelező adatokkal (fizetési mód, határidő) és az összesítéssel (áfarovatok, végösszeg).
    /// </summary>
    public class HufNavXmlImporter : InvoiceImporter
    {
        /// <summary>
        /// Protected so that subclasses reading extra columns in KiegeszitSort use the same
        /// namespace.
        /// </summary>
        protected static readonly XNamespace ns = "http://schemas.nav.gov.hu/2013/szamla";

        public HufNavXmlImporter(string fileName, DateTime from, DateTime to, bool freeVersion) : base(fileName, from, to, freeVersion) { }

        public override void ReadImportFile()
        {
            var gyoker = XDocument.Load(fileName).Root;
            // A file of another XML type is rejected before any invoice is added.
            if (gyoker.Name != ns + "szamlak") { throw new FormatException("A fájl gyökéreleme nem " + ns + "szamlak."); }
            foreach (var szamla in gyoker.Elements(ns + "szamla"))
            {
                var fejlec = szamla.Element(ns + "fejlec");
                var vevo = szamla.Element(ns + "vevo");
                // vevo is required, while cim may be absent; then all address fields are null
                // through the null-conditional reads.
                var cim = vevo.Element(ns + "cim");
                var nemKotelezo = szamla.Element(ns + "nem_kotelezo");
                var osszesites = szamla.Element(ns + "osszesites");
                // The deadline sits in the optional block; a missing or blank value becomes a null
                // date.
                var hatarido = (string)nemKotelezo?.Element(ns + "fiz_hatarido");
                // Each afarovat gives a (rate, net, VAT) tuple. The rate is passed on as read from
                // the file, and a missing vegosszeg or bruttoarossz throws.
                var sor = AddInvoice(
                    (string)fejlec.Element(ns + "szlasorszam"),
                    Datum((string)fejlec.Element(ns + "szladatum")),
                    Datum((string)fejlec.Element(ns + "teljdatum")),
                    string.IsNullOrWhiteSpace(hatarido) ? (DateTime?)null : Datum(hatarido),
                    FizetesiModNeve((string)nemKotelezo?.Element(ns + "fiz_mod")),
                    new[] { "nev", "adoszam", "kozadoszam" }.Select(e => (string)vevo.Element(ns + e))
                        .Concat(new[] { "iranyitoszam", "telepules", "kozterulet_neve", "kozterulet_jellege", "hazszam" }.Select(e => (string)cim?.Element(ns + e))).ToArray(),
                    osszesites.Elements(ns + "afarovat").Select(r => ((decimal?)Szam((string)r.Element(ns + "adokulcs")), Szam((string)r.Element(ns + "nettoar")), Szam((string)r.Element(ns + "adoertek")))),
                    Szam((string)osszesites.Element(ns + "vegosszeg").Element(ns + "bruttoarossz")));
                // A null row means no invoice was added, so there is nothing to complete.
                if (sor != null) { KiegeszitSort(sor, szamla); }
            }
        }

        /// <summary>A felvett számla sorának további oszlopai a leszármazott beolvasónak.</summary>
        protected virtual void KiegeszitSort(DataRow sor, XElement szamla) { }

        /// <summary>
        /// Accepts only yyyy-MM-dd with surrounding whitespace; anything else throws
        /// FormatException.
        /// </summary>
        private static DateTime Datum(string szoveg) => DateTime.ParseExact(szoveg.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
