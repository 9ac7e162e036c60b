/*
 * Parses NAV Online invoice XML of either data schema and passes each invoice to
 * InvoiceImporter.AddInvoice as plain values. ReadImportFile collects every InvoiceData element at
 * or under the root. For each one it walks the main invoice, the header, the customer and the
 * summary through Elem and Szoveg, which give null when any step is missing instead of throwing.
 * The two subclasses differ only in the namespace they pass in. That namespace is used only to
 * find InvoiceData, summaryByVatRate and summarySimplified; every other lookup matches by local
 * name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Konverter.Invoice.Importers
{
    /// <summary>
    /// NAV Online számla InvoiceData XML fájl (a 2.0 és a 3.0 adatséma közös része): a számla
    /// fejléce (vevő, teljesítés, fizetési mód és határidő) és az összesítés áfakulcsonként (egyszerűsített
    /// számlán adótartalmanként), forintban.
    /// A fájl egy InvoiceData elemet vagy több ilyet tartalmazó gyűjteményt tartalmazhat.
    /// </summary>
    public abstract class HufNavOnlineInvoiceImporter : InvoiceImporter
    {
        private readonly XNamespace ns;

        protected HufNavOnlineInvoiceImporter(XNamespace ns, string fileName, DateTime from, DateTime to, bool freeVersion) : base(fileName, from, to, freeVersion)
        {
            this.ns = ns;
        }

        public override void ReadImportFile()
        {
            // XDocument.Load throws on a missing file or malformed XML; the controller's catch
            // block reports it.
            var gyoker = XDocument.Load(fileName).Root;
            // DescendantsAndSelf finds both a root that is itself an InvoiceData element and
            // InvoiceData elements nested in a wrapper.
            var szamlak = gyoker.DescendantsAndSelf(ns + "InvoiceData").ToList();
            if (szamlak.Count == 0) { throw new FormatException("A fájl nem tartalmaz " + ns + "InvoiceData elemet."); }
            foreach (var adat in szamlak)
            {
                var szamla = Elem(adat, "invoiceMain", "invoice");
                var vevo = Elem(szamla, "invoiceHead", "customerInfo");
                var reszletek = Elem(szamla, "invoiceHead", "invoiceDetail");
                // The first child of customerAddress is taken whatever its address form; fields it
                // lacks then come out as null.
                var cim = Elem(vevo, "customerAddress")?.Elements().FirstOrDefault();
                var osszesites = Elem(szamla, "invoiceSummary", "summaryNormal");
                // The tax number is read directly under customerInfo, and if it is not there,
                // under customerVatData.
                var adoszam = Elem(vevo, "customerTaxNumber") ?? Elem(vevo, "customerVatData", "customerTaxNumber");
                // Only the payment date is optional; the issue and delivery dates go to Datum
                // unchecked, so a missing one throws.
                var hatarido = Szoveg(reszletek, "paymentDate");
                // The customer values follow the same order as in HufNavXmlImporter: name, tax
                // number, community VAT number, postal code, city, street, place type and house
                // number. Tax number parts are joined with dashes and missing parts are skipped,
                // e.g. taxpayerId 12345678, vatCode 2 and countyCode 41 give "12345678-2-41".
                // vatPercentage is a fraction, so 0.27 becomes 27. A rate with no vatPercentage
                // gives a null rate.
                AddInvoice(
                    Szoveg(adat, "invoiceNumber"),
                    Datum(Szoveg(adat, "invoiceIssueDate")),
                    Datum(Szoveg(reszletek, "invoiceDeliveryDate")),
                    hatarido == null ? (DateTime?)null : Datum(hatarido),
                    FizetesiModNeve(Szoveg(reszletek, "paymentMethod")),
                    new[] { Szoveg(vevo, "customerName"),
                        adoszam == null ? null : string.Join("-", new[] { "taxpayerId", "vatCode", "countyCode" }.Select(e => Szoveg(adoszam, e)).Where(e => e != null)),
                        Szoveg(vevo, "communityVatNumber") ?? Szoveg(vevo, "customerVatData", "communityVatNumber"),
                        Szoveg(cim, "postalCode"), Szoveg(cim, "city"), Szoveg(cim, "streetName") ?? Szoveg(cim, "additionalAddressDetail"),
                        Szoveg(cim, "publicPlaceCategory"), Szoveg(cim, "number") },
                    (osszesites?.Elements(ns + "summaryByVatRate") ?? Enumerable.Empty<XElement>()).Select(r => (
                        Szoveg(r, "vatRate", "vatPercentage") is string kulcs ? Szam(kulcs) * 100m : (decimal?)null,
                        Szam(Szoveg(r, "vatRateNetData", "vatRateNetAmountHUF")),
                        Szam(Szoveg(r, "vatRateVatData", "vatRateVatAmountHUF"))))
                    // Egyszerűsített számlán az összesítés adótartalmanként a bruttó összeget adja.
                    .Concat((Elem(szamla, "invoiceSummary")?.Elements(ns + "summarySimplified") ?? Enumerable.Empty<XElement>()).Select(r => EgyszerusitettRovat(
                        Szoveg(r, "vatRate", "vatContent") is string tartalom ? Szam(tartalom) : (decimal?)null, Szam(Szoveg(r, "vatContentGrossAmountHUF"))))),
                    Szam(Szoveg(szamla, "invoiceSummary", "summaryGrossData", "invoiceGrossAmountHUF")));
            }
        }

        /// <summary>A megadott nevű gyermekelemek láncán elért elem; a név a névtértől független
        /// (a 3.0 séma cím és adószám elemei a base névtérben vannak).</summary>
        private static XElement Elem(XElement szulo, params string[] nevek)
        {
            // Each step takes the first child with that local name; once the parent is null it
            // stays null, so a gap anywhere in the chain gives null.
            foreach (var nev in nevek) { szulo = szulo?.Elements().FirstOrDefault(e => e.Name.LocalName == nev); }
            return szulo;
        }

        private static string Szoveg(XElement szulo, params string[] nevek) => Elem(szulo, nevek)?.Value;

        /// <summary>
        /// Accepts only yyyy-MM-dd with surrounding whitespace; any other form throws
        /// FormatException and a null text throws NullReferenceException.
        /// </summary>
        private static DateTime Datum(string szoveg) => DateTime.ParseExact(szoveg.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    /// <summary>NAV Online számla 2.0 (http://schemas.nav.gov.hu/OSA/2.0/data).</summary>
    public class HufNavOnlineInvoiceV2Importer : HufNavOnlineInvoiceImporter
    {
        public HufNavOnlineInvoiceV2Importer(string fileName, DateTime from, DateTime to, bool freeVersion)
            : base("http://schemas.nav.gov.hu/OSA/2.0/data", fileName, from, to, freeVersion) { }
    }

    /// <summary>NAV Online számla 3.0 (http://schemas.nav.gov.hu/OSA/3.0/data).</summary>
    public class HufNavOnlineInvoiceV3Importer : HufNavOnlineInvoiceImporter
    {
        public HufNavOnlineInvoiceV3Importer(string fileName, DateTime from, DateTime to, bool freeVersion)
            : base("http://schemas.nav.gov.hu/OSA/3.0/data", fileName, from, to, freeVersion) { }
    }
}
