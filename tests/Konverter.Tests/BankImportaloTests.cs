/*
 * Unit tests for the bank statement importers, run with no user interface. Each test builds a
 * small file in one bank's layout with the Fajlok helpers and runs the matching importer over the
 * November 2026 window. It then compares the first eight columns of every resulting row with
 * literal arrays. From the assertions, those columns are: an exclusion flag, the date, partner
 * name, account number, közlemény, amount, the combined text and an empty string. One test checks
 * BankiFeltetel matching directly, with no file.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Konverter.Bank;
using Konverter.Bank.Importalok;
using Xunit;

namespace Konverter.Tests
{
    public class BankImportaloTests
    {
        /// <summary>
        /// Every dated row in these files falls inside this window, so the row counts asserted here
        /// come from each format's own rules rather than from date filtering.
        /// </summary>
        private static readonly DateTime Tol = new DateTime(2026, 11, 1), Ig = new DateTime(2026, 11, 30);

        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one. Without
        /// hu-HU, comma decimals such as "-1234,5" would not be read as the tests expect.
        /// </summary>
        public BankImportaloTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("hu-HU");
        }

        /// <summary>
        /// Reads the file with BeolvasImportFajl, then calls Importal. Only the first eight columns
        /// are kept, so any further columns are ignored. Dates become yyyy-MM-dd strings and
        /// decimals become doubles, so rows compare with literals like 250d. Rows without a date
        /// keep DBNull.
        /// </summary>
        private static object[][] Sorok(BankImportalo importalo)
        {
            importalo.BeolvasImportFajl();
            return importalo.Importal().AsEnumerable().Select(r => r.ItemArray.Take(8).Select(e => e is DateTime d ? d.ToString("yyyy-MM-dd") : e is decimal m ? (object)(double)m : e).ToArray()).ToArray();
        }

        [Fact]
        public void BankiFeltetel_OszlopMuveletEsIranySzerintIlleszkedik()
        {
            // Partner, közlemény, account number and combined "közlemény;partner" text stay fixed,
            // so only the condition and the amount vary. The amount's sign decides whether
            // Terheles or Jovarias applies.
            bool Illeszkedik(BankiFeltetelOszlopTipus oszlop, MuveletTipus muvelet, TranzakcioTipus irany, string ertek, decimal osszeg) =>
                new BankiFeltetel { ColumnType = oszlop, Action = muvelet, TransactionType = irany, Value = ertek }
                    .Illeszkedik("Vevő Kft", "Munkabér november", "11773016-01234567", "Munkabér november;Vevő Kft", osszeg);

            // A negative amount matches only a Terheles condition, and "munkabér" matches
            // "Munkabér" because the comparison ignores case.
            Assert.True(Illeszkedik(BankiFeltetelOszlopTipus.KOZLEMENY, MuveletTipus.Tartalmazza, TranzakcioTipus.Terheles, "munkabér", -10));
            Assert.False(Illeszkedik(BankiFeltetelOszlopTipus.KOZLEMENY, MuveletTipus.Tartalmazza, TranzakcioTipus.Jovarias, "munkabér", -10));
            // Egyenlo needs the whole value, Kezdete its start and Vege its end. So "vevő" is a
            // start of "Vevő Kft" but not an end of it.
            Assert.True(Illeszkedik(BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Egyenlo, TranzakcioTipus.Jovarias, "VEVŐ KFT", 10));
            Assert.False(Illeszkedik(BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Egyenlo, TranzakcioTipus.Jovarias, "Vevő", 10));
            Assert.True(Illeszkedik(BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Kezdete, TranzakcioTipus.Jovarias, "vevő", 10));
            Assert.False(Illeszkedik(BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Vege, TranzakcioTipus.Jovarias, "vevő", 10));
            // SZOVEG is checked against the combined "Munkabér november;Vevő Kft" text, so its end
            // ";vevő kft" matches.
            Assert.True(Illeszkedik(BankiFeltetelOszlopTipus.SZOVEG, MuveletTipus.Vege, TranzakcioTipus.Jovarias, ";vevő kft", 10));
            // The account written without its hyphen still matches "11773016-01234567", while an
            // empty value gives no match.
            Assert.True(Illeszkedik(BankiFeltetelOszlopTipus.BANKSZAMLASZAM, MuveletTipus.Tartalmazza, TranzakcioTipus.Jovarias, "1177301601234567", 10));
            Assert.False(Illeszkedik(BankiFeltetelOszlopTipus.BANKSZAMLASZAM, MuveletTipus.Tartalmazza, TranzakcioTipus.Jovarias, "", 10));
        }

        [Fact]
        public void Erste2_TranzakcioTipusaPotoljaAzUresSzovegetEsDemobanOtTetel()
        {
            // A header and seven data rows in code page 852. The first row has an empty partner
            // and közlemény.
            var fajl = Fajlok.Szoveg("Könyvelés dátuma;Partner neve;Partner számlaszáma;Közlemény;Összeg;Tranzakció típusa\n" +
                "2026.11.02;;;;-1234,5;Számlavezetési díj\n" +
                string.Concat(Enumerable.Range(3, 6).Select(n => $"2026.11.{n:00};Partner {n};;Számla {n};100;Átutalás\n")), Encoding.GetEncoding(852));
            // DemoUzemmod caps the result, so the seven input rows give five.
            var importalo = new Erste2CsvImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke) { KarakterKodolas = Encoding.GetEncoding(852), DemoUzemmod = true };
            var sorok = Sorok(importalo);
            Assert.Equal(5, sorok.Length);
            // -1234,5 becomes -1235, so halves are rounded away from zero. 20000,5 later gives
            // 20001 the same way. The empty közlemény and text are filled from the Tranzakció
            // típusa column.
            Assert.Equal(new object[] { false, "2026-11-02", "", "", "Számlavezetési díj", -1235d, "Számlavezetési díj", "" }, sorok[0]);
            Assert.Equal("Számla 3;Partner 3", sorok[1][6]);
        }

        [Fact]
        public void KinizsiBank_CsakForintosTetelekEsATranzakcioNeveCsakASzovegbe()
        {
            // The EUR row is left out: only HUF rows are imported.
            var fajl = Fajlok.Szoveg("Dátum;Partner;Ellenszámla;Közlemény;Dnem;Összeg;Tranzakció neve\n" +
                "2026.11.04;;;;HUF;-350;Kártyadíj őszi\n" +
                "2026.11.05;Külföldi;;;EUR;-10;Átutalás\n", Encoding.GetEncoding(1250));
            var sorok = Sorok(new KinizsiBankCsvImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            // The transaction name goes only into the combined text. The közlemény column stays
            // empty.
            Assert.Equal(new object[] { false, "2026-11-04", "", "", "", -350d, "Kártyadíj őszi", "" }, sorok.Single());
        }

        [Fact]
        public void KHElectra_AzOsszegElojeleValasztjaAPartnert()
        {
            // A headerless file with quoted fields and yyyyMMdd dates. A positive amount takes the
            // partner from the seventh and eighth fields, and a negative one from the ninth and
            // tenth.
            var fajl = Fajlok.Szoveg("\"20261103\";x;x;2500;HUF;x;Fizető Kft;\"11773016-01234567\";Nem ez;\"1\";befizetés\n" +
                "\"\";x;x;-99,5;HUF;x;Nem ez;\"2\";Kapó Bt;\"10918001-00000012\";kifizetés\n", Encoding.GetEncoding(1250));
            var sorok = Sorok(new KHElectraCsvImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            // The row with an empty date is flagged, holds DBNull and comes first, although it is
            // second in the file. -99,5 rounds to -100.
            Assert.Equal(new object[] { true, DBNull.Value, "Kapó Bt", "10918001-00000012", "kifizetés", -100d, "kifizetés;Kapó Bt", "" }, sorok[0]);
            Assert.Equal(new object[] { false, "2026-11-03", "Fizető Kft", "11773016-01234567", "befizetés", 2500d, "befizetés;Fizető Kft", "" }, sorok[1]);
        }

        [Fact]
        public void OtpDirekt_EbElotagNelkulEsATizenharmadikMezoATartalekSzoveg()
        {
            // Amount in the third field and date in the fifth. The first row has no partner or
            // közlemény, so its thirteenth field supplies the text. The account "117-0001" is
            // passed through unchanged.
            var fajl = Fajlok.Szoveg("x;x;-4500;HUF;20261106;x;x;117-0001;\"\";\"\";x;x;Havi zárlati díj\n" +
                "x;x;12000,4;HUF;20261107;x;x;11773016-01234567;\"Vevő Kft\";\"EB Számla 7\";x;x;\n", Encoding.UTF8);
            var sorok = Sorok(new OtpCsvImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            Assert.Equal(new object[] { false, "2026-11-06", "", "117-0001", "", -4500d, "Havi zárlati díj", "" }, sorok[0]);
            // The leading "EB " is dropped from "EB Számla 7", and 12000,4 rounds down to 12000.
            Assert.Equal(new object[] { false, "2026-11-07", "Vevő Kft", "11773016-01234567", "Számla 7", 12000d, "Számla 7;Vevő Kft", "" }, sorok[1]);

            // A dotted date in the fifth field makes the importer throw a plain Exception with
            // this message, instead of skipping the row.
            var hibas = Fajlok.Szoveg("x;x;1;HUF;2026.11.06;x;x;x;x;x;x;x;x\n", Encoding.UTF8);
            Assert.Equal("Hibás banki fájl formátum!", Assert.Throws<Exception>(() => Sorok(new OtpCsvImportalo(hibas, Tol, Ig, KulsoProgramTipus.Ujegyke))).Message);
        }

        [Fact]
        public void GranitBank_SpreadsheetMlCellakSorrendSzerint()
        {
            // Builds one SpreadsheetML row from string cells, in the order given.
            string Sor(params string[] cellak) => "<Row>" + string.Concat(cellak.Select(c => $"<Cell><Data ss:Type=\"String\">{c}</Data></Cell>")) + "</Row>";
            // Only the first row is a header. Cells are read by position: the amount (point
            // decimal) second, currency third, date fifth, type seventh, partner and account
            // eighth and ninth, közlemény twelfth.
            var fajl = Fajlok.Szoveg("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                "<Worksheet ss:Name=\"Kivonat\"><Table>" + Sor("fejléc") +
                Sor("1", "1500.6", "HUF", "", "2026.11.08", "", "Jóváírás", "Befizető Kft", "11773016-01234567", "x", "x", "Díj") +
                Sor("2", "-300", "HUF", "", "2026.11.09", "", "Bankköltség", "x", "x", "", "", "") +
                Sor("3", "-10", "EUR", "", "2026.11.09", "", "Átutalás", "x", "x", "Külföld", "x", "x") +
                "</Table></Worksheet></Workbook>", Encoding.UTF8, ".xml");
            var sorok = Sorok(new GranitBankXmlImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            // "1500.6" is read with a point decimal even under hu-HU, giving 1501.
            Assert.Equal(new object[] { false, "2026-11-08", "Befizető Kft", "11773016-01234567", "Díj", 1501d, "Díj;Befizető Kft", "" }, sorok[0]);
            // A Bankköltség row keeps no partner, account or közlemény, even though cells hold
            // "x". Its text is the type itself. The EUR row is dropped, which leaves two rows.
            Assert.Equal(new object[] { false, "2026-11-09", "", "", "", -300d, "Bankköltség", "" }, sorok[1]);
            Assert.Equal(2, sorok.Length);
        }

        [Fact]
        public void Cib_ALeirasElsoSoraValasztjaATetelTipust()
        {
            // A header row, three dated items, two summary rows and a fully empty row.
            var fajl = Fajlok.Xls("Számlakivonat", 8,
                new object[] { "Könyvelési dátum", "Leírás", "Összeg", "Egyenleg" },
                new object[] { new DateTime(2026, 11, 10), "Bejövő giro jóváírás\n11773016-01234567\nVevő Kft\nKözlemény: EB Számla 10", 20000.5, 1 },
                new object[] { new DateTime(2026, 11, 11), "JUTALÉK\nnovember", -800, 1 },
                new object[] { new DateTime(2026, 11, 12), "Ismeretlen művelet\nx", -5, 1 },
                new object[] { "Összesen", "x", 0, 1 },
                new object[] { "Záró egyenleg", null, 5, 1 },
                new object[] { null, null, null, null });
            var sorok = Sorok(new CibXlsImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            // Rows that are not a handled item type get the text "Nem kezelt tételtípus!" and the
            // flag. Undated ones come first, in file order: the Összesen row, the Záró egyenleg
            // row, then the empty row.
            Assert.Equal(new object[] { true, DBNull.Value, "x", "", "", 0d, "Nem kezelt tételtípus!", "" }, sorok[0]);
            Assert.Equal(new object[] { true, DBNull.Value, "", "", "", 5d, "Nem kezelt tételtípus!", "" }, sorok[1]);
            Assert.Equal(new object[] { true, DBNull.Value, "", "", "", 0d, "Nem kezelt tételtípus!", "" }, sorok[2]);
            // For an incoming giro credit, the second description line gives the account and the
            // third the partner. The közlemény follows "Közlemény: " with "EB " removed.
            Assert.Equal(new object[] { false, "2026-11-10", "Vevő Kft", "11773016-01234567", "Számla 10", 20001d, "Számla 10;Vevő Kft", "" }, sorok[3]);
            // A JUTALÉK row keeps the whole description as partner and gets "Bankköltség" as
            // közlemény and text.
            Assert.Equal(new object[] { false, "2026-11-11", "JUTALÉK\nnovember", "", "Bankköltség", -800d, "Bankköltség", "" }, sorok[4]);
            // The unknown dated row keeps its date and sorts after the known items, but still
            // carries the "Nem kezelt tételtípus!" text.
            Assert.Equal("Nem kezelt tételtípus!", sorok[5][6]);
        }

        [Fact]
        public void KHEbank_ForintosTetelekEsADatumNelkuliForintosTetelIs()
        {
            var fajl = Fajlok.Xls("Tételek", 0,
                new object[] { "Könyvelés dátuma", "Összeg devizaneme", "Partner elnevezése", "Partner számla", "Közlemény", "Összeg" },
                new object[] { new DateTime(2026, 11, 13), "HUF", "Vevő Kft", "11773016-01234567", "Számla 13", 9999.5 },
                new object[] { null, "HUF", "Függő", null, "zárolás", -100 },
                new object[] { new DateTime(2026, 11, 14), "EUR", "Külföld", null, null, -1 });
            var sorok = Sorok(new KHXlsImportalo(fajl, Tol, Ig, KulsoProgramTipus.Wujegyke));
            // The dateless HUF row is kept, flagged and placed first. The EUR row is dropped, and
            // 9999.5 rounds to 10000.
            Assert.Equal(new object[] { true, DBNull.Value, "Függő", "", "zárolás", -100d, "zárolás;Függő", "" }, sorok[0]);
            Assert.Equal(new object[] { false, "2026-11-13", "Vevő Kft", "11773016-01234567", "Számla 13", 10000d, "Számla 13;Vevő Kft", "" }, sorok[1]);
            Assert.Equal(2, sorok.Length);
        }

        [Fact]
        public void UniCreditCam_Camt053SzamlankentKonyveltTetelek()
        {
            // Builds one camt.053 Ntry. The partner sits under the Dbtr or Cdtr tag given, with
            // its IBAN under the matching Acct tag.
            string Ntry(string osszeg, string ccy, string jel, string sts, string datum, string partner, string nev, string szamla, string kozlemeny) =>
                $"<Ntry><Amt Ccy=\"{ccy}\">{osszeg}</Amt><CdtDbtInd>{jel}</CdtDbtInd><Sts>{sts}</Sts><BookgDt>{datum}</BookgDt>" +
                $"<NtryDtls><TxDtls><RltdPties><{partner}><Nm>{nev}</Nm></{partner}><{partner}Acct><Id><IBAN>{szamla}</IBAN></Id></{partner}Acct></RltdPties>" +
                $"<RmtInf><Ustrd>{kozlemeny}</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>";
            // Two statements. The first holds a booked credit, a booked debit dated with DtTm and
            // a pending (PDNG) debit. The second statement belongs to another account.
            var fajl = Fajlok.Szoveg("<?xml version=\"1.0\"?><Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"><BkToCstmrStmt>" +
                "<Stmt><Acct><Id><IBAN>HU11111111111111111111111111</IBAN></Id></Acct>" +
                Ntry("250.40", "HUF", "CRDT", "BOOK", "<Dt>2026-11-15</Dt>", "Dbtr", "Vevő Kft", "HU22", "Számla 15") +
                Ntry("100.00", "HUF", "DBIT", "BOOK", "<DtTm>2026-11-16T10:20:00</DtTm>", "Cdtr", "Szállító Bt", "HU33", "Díj") +
                Ntry("50.00", "HUF", "DBIT", "PDNG", "<Dt>2026-11-17</Dt>", "Cdtr", "Függő", "HU44", "x") +
                "</Stmt><Stmt><Acct><Id><IBAN>HU99</IBAN></Id></Acct>" +
                Ntry("1.00", "HUF", "CRDT", "BOOK", "<Dt>2026-11-15</Dt>", "Dbtr", "Másik számla", "HU55", "x") +
                "</Stmt></BkToCstmrStmt></Document>", Encoding.UTF8, ".cam");
            var importalo = new UniCreditCamImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke);
            importalo.BeolvasImportFajl();
            // After reading, Bankszamlaszamok gives each statement's own IBAN in file order. The
            // selected one then limits the import to that statement.
            Assert.Equal(new[] { "HU11111111111111111111111111", "HU99" }, importalo.Bankszamlaszamok());
            importalo.KivalasztottBankszamlaszam = "HU11111111111111111111111111";
            // Sorok reads the file again, and the selection made above still applies.
            var sorok = Sorok(importalo);
            // CRDT stays positive and 250.40 rounds to 250. DBIT turns negative, and the DtTm
            // timestamp is reduced to its date. The PDNG entry and the other account's entry are
            // not imported.
            Assert.Equal(new object[] { false, "2026-11-15", "Vevő Kft", "HU22", "Számla 15", 250d, "Számla 15;Vevő Kft", "" }, sorok[0]);
            Assert.Equal(new object[] { false, "2026-11-16", "Szállító Bt", "HU33", "Díj", -100d, "Díj;Szállító Bt", "" }, sorok[1]);
            Assert.Equal(2, sorok.Length);
        }

        [Fact]
        public void OberbankSta_Mt940TetelekTagoltEsTagolatlanReszletekkel()
        {
            // Two MT940 statements. The first is in HUF with a tagged :86: line that wraps, an
            // untagged one and a reversal (RC). The second is in EUR.
            var fajl = Fajlok.Szoveg(":20:STARTUMS\r\n:25:HU12345678\r\n:28C:00001/001\r\n:60F:C261031HUF1000,00\r\n" +
                ":61:2611181118C12500,50NTRFNONREF\r\n:86:166?00Gutschrift?20Számla?21 18?31HU98765?32Vevő \r\n?33Kft\r\n" +
                ":61:2611191119D300,00NCHGNONREF\r\n:86:Kontoführung november\r\n" +
                ":61:2611201120RC50,00NTRFNONREF\r\n:86:?00Storno\r\n:62F:C261120HUF13150,50\r\n-\r\n" +
                ":20:X\r\n:25:EUR-SZAMLA\r\n:60F:C261031EUR10,00\r\n:61:2611181118C5,00NTRF\r\n:86:euró\r\n-\r\n", Encoding.GetEncoding(1250), ".sta");
            var sorok = Sorok(new OberbankStaImportalo(fajl, Tol, Ig, KulsoProgramTipus.Ujegyke));
            // ?20 and ?21 are joined into "Számla 18". ?31 gives the account, and ?32 with ?33
            // give "Vevő Kft" across the line break. 12500,50 rounds to 12501.
            Assert.Equal(new object[] { false, "2026-11-18", "Vevő Kft", "HU98765", "Számla 18", 12501d, "Számla 18;Vevő Kft", "" }, sorok[0]);
            // An untagged :86: line becomes the közlemény. With no partner, the combined text ends
            // in a bare ";".
            Assert.Equal(new object[] { false, "2026-11-19", "", "", "Kontoführung november", -300d, "Kontoführung november;", "" }, sorok[1]);
            // The RC mark gives a negative amount. A :86: holding only ?00 fills the text but not
            // the közlemény.
            Assert.Equal(new object[] { false, "2026-11-20", "", "", "", -50d, "Storno", "" }, sorok[2]);
            // The EUR statement contributes no row.
            Assert.Equal(3, sorok.Length);
        }
    }
}
