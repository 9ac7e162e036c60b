/*
 * Drives the outgoing-invoice import end to end through the real main window. Builders write
 * tax-authority or NAV Online invoice XML to temporary files. BeolvasEsFelad opens the import
 * control from a menu item, reads the files, flags rows to skip and posts them, and each test then
 * inspects the DBF tables the posting wrote into the company's ledger folder. Dialogs are answered
 * by a callback set on the Ui helper before the main window opens, and queued message-box answers
 * are used in order. KiegyenlitettTetelek is the balance check shared by the posting tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Common.View;
using Konverter.Entities;
using Konverter.Invoice.View;
using Xunit;
using static Konverter.Tests.BejovoNavSzamlakTests;

namespace Konverter.Tests
{
    public class KimenoSzamlakTests
    {
        /// <summary>
        /// DBF row layout used only to seed KISZ.DBF with an already recorded invoice number, held
        /// in a 10-character field named SZAMLA.
        /// </summary>
        internal class KimenoSzamlaRekord
        {
            [DbfMezo("SZAMLA", 'C', 10)] public string Szamla { get; set; }
        }

        /// <summary>Adóhatósági XML (2013/szamla) a megadott számlákkal: szám, kelte, fizetési mód, vevő neve és adószáma, áfarovatok (kulcs, nettó, áfa).</summary>
        private static string AdohatosagiXml(params (string szam, string kelte, string fizmod, string vevo, string adoszam, (int kulcs, decimal netto, decimal afa)[] rovatok)[] szamlak) =>
            Fajlok.Szoveg("<?xml version=\"1.0\" encoding=\"UTF-8\"?><szamlak xmlns=\"http://schemas.nav.gov.hu/2013/szamla\"><export_datuma>2026-12-01</export_datuma>" +
                string.Concat(szamlak.Select(s => $"<szamla><fejlec><szlasorszam>{s.szam}</szlasorszam><szlatipus>1</szlatipus><szladatum>{s.kelte}</szladatum><teljdatum>{s.kelte}</teljdatum></fejlec>" +
                    $"<szamlakibocsato><adoszam>11111111-2-41</adoszam><nev>Bolt Kft</nev></szamlakibocsato>" +
                    $"<vevo><nev>{s.vevo}</nev>{(s.adoszam.Length > 0 && char.IsLetter(s.adoszam[0]) ? $"<kozadoszam>{s.adoszam}</kozadoszam>" : $"<adoszam>{s.adoszam}</adoszam>")}<cim><iranyitoszam>1111</iranyitoszam><telepules>Budapest</telepules><kozterulet_neve>Fő</kozterulet_neve><kozterulet_jellege>utca</kozterulet_jellege><hazszam>1</hazszam></cim></vevo>" +
                    $"<nem_kotelezo><fiz_hatarido>2026-12-20</fiz_hatarido><fiz_mod>{s.fizmod}</fiz_mod><penznem>HUF</penznem></nem_kotelezo><osszesites>" +
                    string.Concat(s.rovatok.Select(r => $"<afarovat><nettoar>{r.netto}</nettoar><adokulcs>{r.kulcs}</adokulcs><adoertek>{r.afa}</adoertek><bruttoar>{r.netto + r.afa}</bruttoar></afarovat>")) +
                    $"<vegosszeg><bruttoarossz>{s.rovatok.Sum(r => r.netto + r.afa)}</bruttoarossz></vegosszeg></osszesites></szamla>")) + "</szamlak>", Encoding.UTF8, ".xml");

        /// <summary>
        /// NAV Online számla InvoiceData egy 27%-os számlával (vagy a megadott összesítéssel); a 3.0 séma a
        /// címet és az adószámot a base névtérben tartja.
        /// </summary>
        private static string OnlineSzamlaXml(string verzio, string szam, string kelte, string fizetesiMod, string osszesites = null)
        {
            // Version 3.0 keeps tax number and address elements in the base namespace, so each of
            // them gets the base: prefix; for any other version the prefix is empty and the
            // elements fall into the default data namespace.
            var b = verzio == "3.0" ? "base:" : "";
            // The buyer tax number is always taxpayer 22222222 with VAT code 2 and county code 13,
            // which the tests expect back as buyer code 22222222 and full tax number
            // 22222222-2-13.
            var adoszam = $"<{b}taxpayerId>22222222</{b}taxpayerId><{b}vatCode>2</{b}vatCode><{b}countyCode>13</{b}countyCode>";
            // Only 3.0 wraps the tax number in customerVatData with a DOMESTIC status; the other
            // version puts customerTaxNumber directly under customerInfo.
            var vevoAdoszam = verzio == "3.0" ? $"<customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber>{adoszam}</customerTaxNumber></customerVatData>" : $"<customerTaxNumber>{adoszam}</customerTaxNumber>";
            // The gross summary is always 12700, even when osszesites replaces the default 27%
            // block of 10000 net and 2700 VAT, so a caller's own summary has to add up to that
            // gross.
            return Fajlok.Szoveg($"<?xml version=\"1.0\" encoding=\"UTF-8\"?><InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/{verzio}/data\" xmlns:base=\"http://schemas.nav.gov.hu/OSA/3.0/base\">" +
                $"<invoiceNumber>{szam}</invoiceNumber><invoiceIssueDate>{kelte}</invoiceIssueDate><invoiceMain><invoice><invoiceHead>" +
                $"<customerInfo>{vevoAdoszam}<customerName>Online Vevő Zrt</customerName><customerAddress><{b}simpleAddress><{b}countryCode>HU</{b}countryCode><{b}postalCode>6720</{b}postalCode><{b}city>Szeged</{b}city><{b}additionalAddressDetail>Kárász utca 2.</{b}additionalAddressDetail></{b}simpleAddress></customerAddress></customerInfo>" +
                $"<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>{kelte}</invoiceDeliveryDate><currencyCode>HUF</currencyCode><exchangeRate>1</exchangeRate><paymentMethod>{fizetesiMod}</paymentMethod><paymentDate>2026-12-15</paymentDate></invoiceDetail>" +
                "</invoiceHead><invoiceSummary>" + (osszesites ?? "<summaryNormal><summaryByVatRate><vatRate><vatPercentage>0.27</vatPercentage></vatRate>" +
                "<vatRateNetData><vatRateNetAmount>10000</vatRateNetAmount><vatRateNetAmountHUF>10000</vatRateNetAmountHUF></vatRateNetData>" +
                "<vatRateVatData><vatRateVatAmount>2700</vatRateVatAmount><vatRateVatAmountHUF>2700</vatRateVatAmountHUF></vatRateVatData></summaryByVatRate>" +
                "<invoiceNetAmount>10000</invoiceNetAmount><invoiceVatAmount>2700</invoiceVatAmount></summaryNormal>") +
                "<summaryGrossData><invoiceGrossAmount>12700</invoiceGrossAmount><invoiceGrossAmountHUF>12700</invoiceGrossAmountHUF></summaryGrossData></invoiceSummary></invoice></invoiceMain></InvoiceData>", Encoding.UTF8, ".xml");
        }

        /// <summary>
        /// Handles only the period dialog: it sets the first and last day of the posting month,
        /// confirms, and reports the form as handled; any other form gets false.
        /// </summary>
        private static bool IdoszakNovember(Form f)
        {
            if (!(f is IdoszakMegadasaForm)) { return false; }
            Ui.Vezerlo<DateTimePicker>(f, "dtpTol").Value = new DateTime(2026, 11, 1);
            Ui.Vezerlo<DateTimePicker>(f, "dtpIg").Value = new DateTime(2026, 11, 30);
            Ui.Vezerlo<Button>(f, "btnOk").PerformClick();
            return true;
        }

        /// <summary>
        /// A főablakból a menüponttal megnyitott vezérlőben a fájlok beolvasása (2026. november), az
        /// utolsó fájl számlái közül a kijelöltek "nem kerül feladásra" jelölése és feladás a B naplóra.
        /// A megnyílt párbeszédablakok típusai a listába kerülnek.
        /// </summary>
        private static DataTable BeolvasEsFelad(Ui ui, string menupont, List<string> ablakok, string kezdoSorszam, int[] nemFeladott, params string[] fajlok)
        {
            // Every dialog the flow opens passes through this handler, and its type name is
            // recorded first, so tests can assert which windows appeared, including ones the
            // handler then declines.
            ui.Parbeszed = f =>
            {
                ablakok.Add(f.GetType().Name);
                // With the company picker open, the first listed company is chosen and entered.
                if (f is CegKivalasztasaForm)
                {
                    Ui.Vezerlo<ListBox>(f, "lbxCegek").SelectedIndex = 0;
                    Ui.Vezerlo<Button>(f, "btnBelepes").PerformClick();
                    return true;
                }
                // The posting dialog gets journal B and the account and VAT-collector codes the
                // tests later expect on the ledger rows; a start number is typed only when given,
                // otherwise the dialog keeps its own.
                if (f is InvoiceExportForm)
                {
                    if (kezdoSorszam != null) { Ui.Vezerlo<TextBox>(f, "tbxKezdoSorszam").Text = kezdoSorszam; }
                    foreach (var (mezo, ertek) in new[] { ("tbxNaplo", "B"), ("tbxVevokFokszam", "311"), ("tbxArbevetelFokszam", "911"), ("tbxFizetendoAfaFokszam", "467"), ("tbxAfaGyujto", "07") })
                    {
                        Ui.Vezerlo<TextBox>(f, mezo).Text = ertek;
                    }
                    Ui.Vezerlo<Button>(f, "btnFeladas").PerformClick();
                    // If posting was refused the dialog stays open, as with an occupied start
                    // number, so it is cancelled to let the flow go on.
                    if (f.Visible) { Ui.Vezerlo<Button>(f, "btnMegse").PerformClick(); }
                    return true;
                }
                // Any form that is neither picker nor posting dialog is passed to the period
                // handler, which returns false for forms it does not know.
                return IdoszakNovember(f);
            };
            // One No answer is queued for the first yes/no message box raised during the run.
            ui.Valaszok.Enqueue(DialogResult.No);
            using (var foForm = new KonverterForm())
            {
                Program.FoForm = foForm;
                foForm.Show();
                Ui.Menu(foForm, menupont).PerformClick();
                // Exactly one import control must be hosted after the menu click; Single fails the
                // test otherwise.
                var vezerlo = foForm.TableLayoutPanel.Controls.OfType<InvoiceImportUserControl>().Single();
                var racs = Ui.Vezerlo<DataGridView>(vezerlo, "dgvSzamlak");
                // Each file is read into the same grid in turn, so the rows flagged and posted are
                // those bound after the last read.
                foreach (var fajl in fajlok)
                {
                    Ui.Vezerlo<TextBox>(vezerlo, "tbxFajl").Text = fajl;
                    Ui.Vezerlo<Button>(vezerlo, "btnBeolvasas").PerformClick();
                }
                // The grid has no source when no file could be read, which is how a failed read
                // reaches the caller as a null result.
                var szamlak = (DataTable)racs.DataSource;
                // Indexes refer to the order of the grid's table; setting the not-export column
                // keeps those invoices out of the posting.
                foreach (var i in nemFeladott) { szamlak.Rows[i][Common.GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME] = true; }
                // Posting starts only when something was read.
                if (szamlak != null) { Ui.Vezerlo<Button>(vezerlo, "btnFeladas").PerformClick(); }
                Ui.Vezerlo<Button>(vezerlo, "btnBezaras").PerformClick();
                // Closing must remove the import control from the main layout and re-enable the
                // posting menu item.
                Assert.Empty(foForm.TableLayoutPanel.Controls.OfType<InvoiceImportUserControl>());
                Assert.True(Ui.Menu(foForm, "tsmiFeladas").Enabled);
                return szamlak;
            }
        }

        /// <summary>Számlánként a tartozik és a követel oldal összege egyezik.</summary>
        private static void KiegyenlitettTetelek(Ceg ceg)
        {
            // Rows of felnt.dbf are grouped by sorszam, one group per posted invoice; in each
            // group the T (tartozik) total must equal the K (követel) total, e.g. T 14800 against
            // K 10000 + 2700 + 2000 + 100.
            foreach (var tetel in Tabla(ceg, "felnt.dbf").GroupBy(r => r.Field<string>("sorszam")))
            {
                Assert.Equal(tetel.Where(r => r.Field<string>("tk") == "T").Sum(r => Szam(r, "ossz")), tetel.Where(r => r.Field<string>("tk") == "K").Sum(r => Szam(r, "ossz")));
            }
        }

        [Fact]
        public void AdohatosagiXml_IdoszakSzamlaiFeladhatok()
        {
            // Of four invoices the last is dated after the period the dialog sets and the third is
            // skipped by index 2, so only the first two are expected in the ledger.
            var fajl = AdohatosagiXml(
                ("A-1", "2026-11-03", "Átutalás", "Vevő Kft", "12345678-2-41", new[] { (27, 10000m, 2700m), (5, 2000m, 100m) }),
                ("A-2", "2026-11-10", "Készpénz", "Kis Bolt Bt", "87654321-1-13", new[] { (27, 1000m, 270m) }),
                ("A-3", "2026-11-12", "Átutalás", "Harmadik Kft", "11223344-2-02", new[] { (27, 500m, 135m) }),
                ("A-4", "2026-12-01", "Átutalás", "Vevő Kft", "12345678-2-41", new[] { (27, 3000m, 810m) }));
            var ablakok = new List<string>();
            // The company with journal B is created inside the UI run and returned so its ledger
            // folder can still be read after the window closes.
            var ceg = Ui.Futtat(ui => { var c = PenztargepTests.UjCegPenztargeppel("B"); BeolvasEsFelad(ui, "tsmiKimenoSzamlakAdohatosagiXmlFajlbol", ablakok, null, new[] { 2 }, fajl); return c; });

            // Reading a tax-authority export opens the standard version switch dialog, which the
            // handler declines but still records.
            Assert.Contains(nameof(SwitchStandardVersionForm), ablakok);
            // Buyer codes are the first eight digits of the tax numbers; the skipped third buyer
            // adds no row and the fourth invoice's buyer is the same as the first.
            Assert.Equal(new[] { "12345678", "87654321" }, Tabla(ceg, "felvevo.dbf").Select(r => r.Field<string>("vkod")));
            var felkisz = Tabla(ceg, "felkisz.dbf");
            // Invoice numbers are assigned from 1 in posting order; the transfer method is
            // expected as code 2 and cash as code 4.
            Assert.Equal(new[] { ("1", "A-1", "2"), ("2", "A-2", "4") }, felkisz.Select(r => (r.Field<string>("szamla"), r.Field<string>("azon"), r.Field<string>("fizmod"))));
            // Each VAT rate fills its own numbered slot: 27% as code 27, 5% as code 05, and the
            // total is 10000 + 2700 + 2000 + 100 = 14800.
            Assert.Equal(("27", 10000m, 2700m, "05", 2000m, 100m, 14800m), (felkisz[0].Field<string>("afakod1"), Szam(felkisz[0], "alap1"), Szam(felkisz[0], "afa1"),
                felkisz[0].Field<string>("afakod2"), Szam(felkisz[0], "alap2"), Szam(felkisz[0], "afa2"), Szam(felkisz[0], "vegossz")));
            // Issue and due dates are written as yyyyMMdd strings, the due date taken from the
            // XML's payment deadline.
            Assert.Equal(("20261110", "20261220"), (felkisz[1].Field<string>("kibdat"), felkisz[1].Field<string>("esedat")));
            Assert.Equal(new[] { "A-1", "A-2" }, Tabla(ceg, "felnf.dbf").Select(r => r.Field<string>("bizszam")));
            var felnt = Tabla(ceg, "felnt.dbf");
            // For invoice 1 account 311 is debited with the gross 14800, and each rate credits 911
            // with its net and 467 with its VAT, in rate order.
            Assert.Equal(new[] { ("T", "311", 14800m), ("K", "911", 10000m), ("K", "467", 2700m), ("K", "911", 2000m), ("K", "467", 100m) },
                felnt.Where(r => r.Field<string>("sorszam") == "1").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"))));
            KiegyenlitettTetelek(ceg);
        }

        [Fact]
        public void NavOnlineSzamla30Xml_Feladhato()
        {
            var ablakok = new List<string>();
            var ceg = Ui.Futtat(ui =>
            {
                var c = PenztargepTests.UjCegPenztargeppel("B");
                // The single 3.0 invoice is posted with nothing skipped; CASH is expected as
                // payment code 4.
                BeolvasEsFelad(ui, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0", ablakok, null, new int[0], OnlineSzamlaXml("3.0", "ON-30", "2026-11-20", "CASH"));
                return c;
            });
            var felkisz = Tabla(ceg, "felkisz.dbf").Single();
            Assert.Equal(("22222222", "ON-30", "4", "27", 10000m, 2700m, 12700m), (felkisz.Field<string>("vkod"), felkisz.Field<string>("azon"), felkisz.Field<string>("fizmod"),
                felkisz.Field<string>("afakod1"), Szam(felkisz, "alap1"), Szam(felkisz, "afa1"), Szam(felkisz, "vegossz")));
            var vevo = Tabla(ceg, "felvevo.dbf").Single();
            // The full tax number is rebuilt from taxpayer id, VAT code and county code, and the
            // base-namespace address parts land in postal code, city and street.
            Assert.Equal(("Online Vevő Zrt", "22222222-2-13", "6720", "Szeged", "Kárász utca 2."), (vevo.Field<string>("vnev"), vevo.Field<string>("adoszam"), vevo.Field<string>("irszam"), vevo.Field<string>("helyseg"), vevo.Field<string>("utca")));
            KiegyenlitettTetelek(ceg);
        }

        [Fact]
        public void NavOnlineSzamla30Xml_EgyszerusitettSzamlaAdotartalomSzerint()
        {
            var ceg = Ui.Futtat(ui =>
            {
                var c = PenztargepTests.UjCegPenztargeppel("B");
                // A simplified summary carries only a VAT content ratio and the gross total, with
                // no net or VAT amount.
                BeolvasEsFelad(ui, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0", new List<string>(), null, new int[0], OnlineSzamlaXml("3.0", "E-30", "2026-11-20", "CASH",
                    "<summarySimplified><vatRate><vatContent>0.2126</vatContent></vatRate><vatContentGrossAmount>12700</vatContentGrossAmount><vatContentGrossAmountHUF>12700</vatContentGrossAmountHUF></summarySimplified>"));
                return c;
            });
            var felkisz = Tabla(ceg, "felkisz.dbf").Single();
            // The expected split is 10000 net and 2700 VAT under code 27, which sums back to the
            // 12700 gross.
            Assert.Equal(("27", 10000m, 2700m, 12700m), (felkisz.Field<string>("afakod1"), Szam(felkisz, "alap1"), Szam(felkisz, "afa1"), Szam(felkisz, "vegossz")));
            // The three ledger rows balance: debit 12700 against credits 10000 and 2700.
            Assert.Equal(new[] { ("T", "311", 12700m), ("K", "911", 10000m), ("K", "467", 2700m) }, Tabla(ceg, "felnt.dbf").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"))));
        }

        /// <summary>
        /// A vevo.dbf-ben adószám szerint meglévő vevő az ottani kódot kapja; az azonos nyolc számjegyű
        /// közösségi adószámú és az ott már foglalt kódú magánszemély vevő a következő szabad kódot.
        /// </summary>
        [Fact]
        public void Vevokodok_KonyvelesbenMeglevoEsFoglaltKodok()
        {
            // The builder writes tax numbers that start with a letter as community tax numbers;
            // the first two share eight digits, the third buyer has none, the fourth is already in
            // VEVO.DBF and the fifth repeats the first.
            var fajl = AdohatosagiXml(
                ("K-1", "2026-11-03", "Átutalás", "Berlin GmbH", "DE123456789", new[] { (0, 1000m, 0m) }),
                ("K-2", "2026-11-04", "Átutalás", "München GmbH", "DE123456780", new[] { (0, 2000m, 0m) }),
                ("K-3", "2026-11-05", "Készpénz", "Kis Péter", "", new[] { (27, 100m, 27m) }),
                ("K-4", "2026-11-06", "Átutalás", "Törzsvevő Kft", "22223333-2-06", new[] { (27, 500m, 135m) }),
                ("K-5", "2026-11-07", "Átutalás", "Berlin GmbH", "DE123456789", new[] { (0, 3000m, 0m) }));
            var ceg = Ui.Futtat(ui =>
            {
                var c = PenztargepTests.UjCegPenztargeppel("B");
                // VEVO.DBF is seeded before reading, holding the fourth buyer's tax number under
                // code 200 plus a record with a code starting with M and no tax number.
                new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(c.KonyvelesiAllomanyEleresiUtvonala, "VEVO.DBF"), new[] {
                    new KimenoNavSzamlakTests.VevoRekord { Vkod = "200", Vnev = "Törzsvevő Kft", Adoszam = "22223333-2-06" }, new KimenoNavSzamlakTests.VevoRekord { Vkod = "M0000001", Vnev = "Régi Vevő" } });
                BeolvasEsFelad(ui, "tsmiKimenoSzamlakAdohatosagiXmlFajlbol", new List<string>(), null, new int[0], fajl);
                return c;
            });
            // Codes follow the eight digits and a clash moves on to the next number (12345678 to
            // 12345679); the buyer without a tax number gets 12345680 and is flagged as a private
            // person; the existing buyer keeps 200; the repeated buyer adds no row.
            Assert.Equal(new[] { ("12345678", "0"), ("12345679", "0"), ("12345680", "1"), ("200", "0") }, Tabla(ceg, "felvevo.dbf").Select(r => (r.Field<string>("vkod"), r.Field<string>("maganszem"))));
            // Each invoice carries its buyer's code, so the fifth invoice reuses 12345678.
            Assert.Equal(new[] { "12345678", "12345679", "12345680", "200", "12345678" }, Tabla(ceg, "felkisz.dbf").Select(r => r.Field<string>("vkod")));
        }

        [Fact]
        public void NavOnlineSzamla20Xml_HibasFajlUzenetUtanFeladhato()
        {
            var ablakok = new List<string>();
            // The content stops inside an element, so it is not well-formed XML.
            var hibas = Fajlok.Szoveg("<InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/2.0/data\"><invoiceNumber>X", Encoding.UTF8, ".xml");
            var ui = Ui.Futtat(u =>
            {
                PenztargepTests.UjCegPenztargeppel("B");
                // The read fails, the grid has no source, and the helper returns null without
                // posting.
                Assert.Null(BeolvasEsFelad(u, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0", ablakok, null, new int[0], hibas));
            });
            // The failure is reported in exactly one message.
            Assert.StartsWith("Az online számla XML-fájl beolvasása sikertelen", ui.Uzenetek.Single());

            // A fresh run with a valid 2.0 file posts normally after the failed read.
            var ceg = Ui.Futtat(u => { var c = PenztargepTests.UjCegPenztargeppel("B"); BeolvasEsFelad(u, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0", ablakok, null, new int[0], OnlineSzamlaXml("2.0", "ON-20", "2026-11-21", "TRANSFER")); return c; });
            var felkisz = Tabla(ceg, "felkisz.dbf").Single();
            // TRANSFER is expected as payment code 2.
            Assert.Equal(("22222222", "ON-20", "2", 10000m, 12700m), (felkisz.Field<string>("vkod"), felkisz.Field<string>("azon"), felkisz.Field<string>("fizmod"), Szam(felkisz, "alap1"), Szam(felkisz, "vegossz")));
            KiegyenlitettTetelek(ceg);
        }

        [Fact]
        public void KezdoSorszamFoglalt_FeladasNemTortenik()
        {
            var fajl = AdohatosagiXml(("A-1", "2026-11-03", "Átutalás", "Vevő Kft", "12345678-2-41", new[] { (27, 100m, 27m) }),
                ("A-2", "2026-11-04", "Átutalás", "Vevő Kft", "12345678-2-41", new[] { (27, 100m, 27m) }));
            Ceg ceg = null;
            var ui = Ui.Futtat(u =>
            {
                ceg = PenztargepTests.UjCegPenztargeppel("B");
                // KISZ.DBF is seeded with invoice number 6 in the right-aligned form produced by
                // JobbraIgazitAnalitikaSorszam.
                new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "KISZ.DBF"), new[] { new KimenoSzamlaRekord { Szamla = Segedprogramok.JobbraIgazitAnalitikaSorszam(6) } });
                // Start number 5 with two invoices asks for numbers 5 and 6.
                BeolvasEsFelad(u, "tsmiKimenoSzamlakAdohatosagiXmlFajlbol", new List<string>(), "5", new int[0], fajl);
            });
            // Only the overlapping number 6 is named as taken in the refusal message.
            Assert.Contains("a 6 - 6 tartományban már lettek rögzítve számlák", ui.Uzenetek.Single(m => m.StartsWith("A feladás nem végezhető el")));
            // A refused posting writes no felkisz.dbf at all.
            Assert.False(File.Exists(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felkisz.dbf")));
        }
    }
}
