/*
 * Builds the currency sales-invoice posting records in memory and then writes them as DBF files
 * through DbfFajlGeneralo, for the company's accounting program. GenerateExportFilesContent walks
 * the imported rows that are not excluded. For each invoice it registers the customer through
 * HufExportFilesGenerator.HozzaadVevot, adds one FELKULK analytics row and one FELNF posting
 * header, and lets the base class append the FELNT lines, which then get the same serial. The
 * Create…DbfFile methods only write the filled lists, so they must run after
 * GenerateExportFilesContent. The count methods give the list sizes for the result message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Konverter.Caldarel.Model;
using Konverter.Common;
using Konverter.Invoice.Importers;

namespace Konverter.Invoice.CurrencyExportFilesGenerators
{
    /// <summary>
    /// A devizás kimenő számlák feladási fájljai a cég könyvelő programjának: a vevők (FELVEVO), a
    /// számlák devizás analitikája (FELKULK) és számlánként egy könyvelési tétel (FELNF) a
    /// CurrencyExportFilesGenerator FELNT soraival.
    /// </summary>
    public class CompanyCurrencyExportFilesGenerator : CurrencyExportFilesGenerator
    {
        /// <summary>
        /// Filled by HozzaadVevot, which receives this list on every call.
        /// </summary>
        private readonly List<Felvevo> felvevoList = new List<Felvevo>();
        private readonly List<Felkulk> felkulkList = new List<Felkulk>();
        private readonly List<Felnf> felnfList = new List<Felnf>();
        private readonly DbfFajlGeneralo dbfFajlGeneralo;

        public CompanyCurrencyExportFilesGenerator(InvoiceExportParameters exportParameters) : base(exportParameters)
        {
            // The first analytics number from the export form; it is raised by one for each
            // exported invoice.
            analyticsNumber = exportParameters.AnalyticsNumber;
            dbfFajlGeneralo = new DbfFajlGeneralo(exportParameters.Company.Konyveloprogram);
        }

        /// <summary>Az árfolyam nélküli számla (a rácsban kell megadni) megállítja a feladást.</summary>
        public override void GenerateExportFilesContent()
        {
            // Posting serial within this export, starting at 1 and shared by an invoice's FELNF
            // header and its FELNT lines.
            var sorszam = 1;
            var vevok = new HufExportFilesGenerator(exportParameters, exportParameters.Company);
            // Rows ticked in the not-exported column are skipped; the others are wrapped so that
            // their currency and forint amounts can be read.
            foreach (var item in exportParameters.ImportDataTable.AsEnumerable().Where(r => !r.Field<bool>(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME)).Select(r => new CurrencyInvoiceImportDataTableRow(r)))
            {
                var szamla = item.Row;
                var szamlaszam = szamla.Field<string>(GlobalStrings.INVOICE_NUMBER_COLUMN_NAME);
                // A zero or negative rate stops the whole run. The export form calls this method
                // before it deletes the old files, so nothing is written or removed.
                if (item.ExchangeRate <= 0) { throw new Exception($"A(z) {szamlaszam} számlához adja meg az árfolyamot!"); }
                var vevo = vevok.HozzaadVevot(szamla, felvevoList);
                // Indices of the VAT rates the invoice uses. Rovat(j) gives the j-th used rate's
                // code, currency net, forint net and VAT, or an empty code and zeros past the end.
                // Example: an invoice with only 27% and 0% items gives [0, 3], so slots 1 and 2
                // hold those rates and slots 3 and 4 stay empty.
                var kulcsok = Enumerable.Range(0, InvoiceImporter.Afakulcsok.Length).Where(i => item.Netto(i) != 0 || item.Afa(i) != 0).ToList();
                (string kod, decimal deviza, decimal forint, decimal afa) Rovat(int j) => j < kulcsok.Count
                    ? (InvoiceImporter.Afakulcsok[kulcsok[j]].afaKod, item.Netto(kulcsok[j]), item.Huf(item.Netto(kulcsok[j])), item.Afa(kulcsok[j])) : (string.Empty, 0m, 0m, 0m);
                // The completion date also gives the FELNF document year (two digits), month, day
                // and VAT date.
                var teljesites = szamla.Field<DateTime>(InvoiceImporter.TELJESITES);
                // Arfegys is 1 because the rate is applied per one currency unit, matching the
                // plain multiplication in Huf.
                felkulkList.Add(new Felkulk
                {
                    Szamla = Segedprogramok.JobbraIgazitAnalitikaSorszam(analyticsNumber), Vkod = vevo.Vkod, Vnev = vevo.Vnev, Azon = szamlaszam,
                    Teljdat = teljesites, Kibdat = szamla.Field<DateTime>(InvoiceImporter.KELTE), Esedat = szamla.Field<DateTime>(InvoiceImporter.HATARIDO),
                    Fizmod = HufExportFilesGenerator.FizetesiModKod(szamla.Field<string>(InvoiceImporter.FIZETESI_MOD)), Bankkod = "MNB", Penznem = item.Currency, Arfolyam = item.ExchangeRate, Arfegys = 1,
                    Afakod1 = Rovat(0).kod, Afakod2 = Rovat(1).kod, Afakod3 = Rovat(2).kod, Afakod4 = Rovat(3).kod,
                    Devalap1 = Rovat(0).deviza, Devalap2 = Rovat(1).deviza, Devalap3 = Rovat(2).deviza, Devalap4 = Rovat(3).deviza,
                    Ftalap1 = Rovat(0).forint, Ftalap2 = Rovat(1).forint, Ftalap3 = Rovat(2).forint, Ftalap4 = Rovat(3).forint,
                    Ftafa1 = Rovat(0).afa, Ftafa2 = Rovat(1).afa, Ftafa3 = Rovat(2).afa, Ftafa4 = Rovat(3).afa,
                    Vegossz = item.GrossTotal, Vegoft = item.GrossTotalHuf
                });
                // Bizev, Honap and Bizdat are the completion date formatted as yy, MM and dd
                // strings.
                felnfList.Add(new Felnf
                {
                    Naplo = exportParameters.Journal, Sorszam = sorszam.ToString(), Bizev = teljesites.ToString("yy"), Honap = teljesites.ToString("MM"), Bizdat = teljesites.ToString("dd"),
                    Bizszam = szamlaszam, Szoveg = Segedprogramok.SubText(analyticsNumber + " " + vevo.Vnev, exportParameters.Company.Konyveloprogram),
                    Teljdat = teljesites, Afakotd = teljesites, Nfvsz = Segedprogramok.GeneralNfvsz(vevo.Vkod, true)
                });
                // The base class appends this invoice's FELNT lines to felntList with no serial
                // set yet.
                GenerateFelntDbfContent(item);
                // Only the lines just added still have a null serial, so they get this invoice's
                // serial, and earlier invoices' lines keep theirs.
                foreach (var felnt in felntList.Where(f => f.Sorszam == null)) { felnt.Sorszam = sorszam.ToString(); }
                sorszam++;
                analyticsNumber++;
            }
        }

        /// <summary>
        /// Writes into the base class's path; the list is empty unless GenerateExportFilesContent
        /// has run.
        /// </summary>
        public override void CreateFelvevoDbfFile() => dbfFajlGeneralo.GeneralFelvevoDbf(path, felvevoList);

        public override void CreateFelkulkDbfFile() => dbfFajlGeneralo.GeneralFelkulkDbf(path, felkulkList);

        public override void CreateFelnfDbfFile() => dbfFajlGeneralo.GeneralFelnfDbf(path, felnfList);

        public override int GetFelvevoListCount() => felvevoList.Count;

        public override int GetFelkulkListCount() => felkulkList.Count;

        public override int GetFelnfListCount() => felnfList.Count;
    }
}
