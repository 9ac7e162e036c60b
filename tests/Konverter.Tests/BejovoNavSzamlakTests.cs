/*
 * Tests the processing of incoming invoices downloaded from the NAV Online Invoice system, from
 * stored invoice XML through to the DBF files written for the accounting program. The fixtures
 * build a company folder that holds supplier and sequence DBF tables and add invoice XML to the
 * database. The tests then open the processing window, post the invoices and read the written
 * fel*.dbf files back. SzamlaXml, CegSzamlakkal, Tabla and Szam are shared with other test classes
 * through a static import; Tabla returns DBF rows and Szam turns their string fields into
 * invariant decimals. The later tests cover simplified invoices, single-entry bookkeeping and the
 * account assignment generator called directly.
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
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.View;
using Konverter.Entities;
using Xunit;

namespace Konverter.Tests
{
    public class BejovoNavSzamlakTests
    {
        /// <summary>
        /// Row layout written to SZALL.DBF; each property's DbfMezo attribute gives a column name,
        /// the type code 'C' and a width.
        /// </summary>
        internal class SzallRekord
        {
            [DbfMezo("VSZ", 'C', 8)] public string Vsz { get; set; }
            [DbfMezo("VSZNEV", 'C', 50)] public string Vsznev { get; set; }
            [DbfMezo("ADOSZAM", 'C', 13)] public string Adoszam { get; set; }
            [DbfMezo("FOKSZAM", 'C', 8)] public string Fokszam { get; set; }
            [DbfMezo("FOKSZAM2", 'C', 8)] public string Fokszam2 { get; set; }
        }

        /// <summary>
        /// Row layout of SORSZAM.DBF, pairing a counter name in MEZO with its current value in
        /// SORSZAM.
        /// </summary>
        internal class SorszamRekord
        {
            [DbfMezo("MEZO", 'C', 10)] public string Mezo { get; set; }
            [DbfMezo("SORSZAM", 'C', 10)] public string Sorszam { get; set; }
        }

        /// <summary>Bejövő számla InvoiceData 3.0 XML-je a cégnek: szállító, fizetési mód, pénznem és árfolyam, áfarovatok (kulcs, nettó, áfa devizában és forintban).</summary>
        internal static string SzamlaXml(string szam, string szallito, string fizetesiMod, string penznem, decimal arfolyam, decimal bruttoHuf, params (decimal kulcs, decimal netto, decimal afa, decimal nettoHuf, decimal afaHuf)[] rovatok) =>
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/3.0/data\" xmlns:base=\"http://schemas.nav.gov.hu/OSA/3.0/base\">" +
            $"<invoiceNumber>{szam}</invoiceNumber><invoiceIssueDate>2026-11-10</invoiceIssueDate><completenessIndicator>false</completenessIndicator><invoiceMain><invoice><invoiceHead>" +
            $"<supplierInfo><supplierTaxNumber><base:taxpayerId>{szallito}</base:taxpayerId><base:vatCode>2</base:vatCode><base:countyCode>41</base:countyCode></supplierTaxNumber><supplierName>Szállító {szallito}</supplierName>" +
            "<supplierAddress><base:detailedAddress><base:countryCode>HU</base:countryCode><base:postalCode>1111</base:postalCode><base:city>Budapest</base:city><base:streetName>Fő</base:streetName><base:publicPlaceCategory>utca</base:publicPlaceCategory><base:number>1</base:number></base:detailedAddress></supplierAddress></supplierInfo>" +
            "<customerInfo><customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>12345678</base:taxpayerId></customerTaxNumber></customerVatData><customerName>Bolt Kft</customerName></customerInfo>" +
            $"<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>2026-11-09</invoiceDeliveryDate><currencyCode>{penznem}</currencyCode><exchangeRate>{arfolyam}</exchangeRate><paymentMethod>{fizetesiMod}</paymentMethod><paymentDate>2026-11-25</paymentDate><invoiceAppearance>ELECTRONIC</invoiceAppearance></invoiceDetail>" +
            "</invoiceHead><invoiceSummary><summaryNormal>" +
            string.Concat(rovatok.Select(r => $"<summaryByVatRate><vatRate><vatPercentage>{(r.kulcs / 100m).ToString(CultureInfo.InvariantCulture)}</vatPercentage></vatRate><vatRateNetData><vatRateNetAmount>{r.netto}</vatRateNetAmount><vatRateNetAmountHUF>{r.nettoHuf}</vatRateNetAmountHUF></vatRateNetData>" +
                $"<vatRateVatData><vatRateVatAmount>{r.afa}</vatRateVatAmount><vatRateVatAmountHUF>{r.afaHuf}</vatRateVatAmountHUF></vatRateVatData></summaryByVatRate>")) +
            $"<invoiceNetAmount>0</invoiceNetAmount><invoiceVatAmount>0</invoiceVatAmount></summaryNormal><summaryGrossData><invoiceGrossAmount>0</invoiceGrossAmount><invoiceGrossAmountHUF>{bruttoHuf}</invoiceGrossAmountHUF></summaryGrossData></invoiceSummary></invoice></invoiceMain></InvoiceData>";

        /// <summary>Egy cég a könyvelő program szállító-, sorszám- és naplótáblájával, és a letöltött (tárolt) számlái.</summary>
        internal static Ceg CegSzamlakkal(KulsoProgramTipus konyveloprogram, params (string szam, string xml)[] szamlak) => CegSzamlakkal(konyveloprogram, new[] {
                new SzallRekord { Vsz = "SZ001", Vsznev = "Első Szállító Kft", Adoszam = "87654321-2-41", Fokszam = "4541", Fokszam2 = "5211" },
                new SzallRekord { Vsz = "SZ002", Vsznev = "Kis Bolt Bt", Adoszam = "11112222-1-13" },
                new SzallRekord { Vsz = "SZ003", Vsznev = "Euro GmbH", Adoszam = "33334444-2-42" } }, szamlak);

        /// <summary>
        /// Writes SZALL.DBF and SORSZAM.DBF with the Ujegyke generator whatever program the company
        /// uses, then adds every invoice and saves once. SORSZAM is seeded with besz = 100 and
        /// kulbesz = 7, which is why the posting test expects forint invoices numbered 101 and 102
        /// and the foreign-currency invoice numbered 8.
        /// </summary>
        internal static Ceg CegSzamlakkal(KulsoProgramTipus konyveloprogram, SzallRekord[] szallitok, params (string szam, string xml)[] szamlak)
        {
            // The three letters are the same journal codes that Felad later types into the posting
            // form.
            var ceg = PenztargepTests.UjCegPenztargeppel("S", "P", "D");
            ceg.Konyveloprogram = konyveloprogram;
            var generalo = new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke);
            generalo.Ir(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "SZALL.DBF"), szallitok);
            generalo.Ir(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "SORSZAM.DBF"), new[] { new SorszamRekord { Mezo = "besz", Sorszam = "100" }, new SorszamRekord { Mezo = "kulbesz", Sorszam = "7" } });
            foreach (var (szam, xml) in szamlak)
            {
                // Every record gets the same partner tax number and the currency HUF, so the
                // supplier, currency and amounts the tests check come from the XML bytes; the EUR
                // invoice in the posting test still comes out in EUR. TranzakcioAzonosito stays
                // unique because it is built from the invoice number.
                KonverterContext.GetDb().BejovoSzamlaCaldarelAdatok.Add(new BejovoSzamlaCaldarelAdat
                {
                    SzamlaSorszam = szam, PartnerAdoszam = "00000000", KibocsatasDatuma = new DateTime(2026, 11, 10), Devizanem = "HUF", Xml = Encoding.UTF8.GetBytes(xml),
                    XmlVerzio = LetoltottXmlVerzio.NAV30, TranzakcioAzonosito = "T" + szam, Ceg = ceg
                });
            }
            // One save after the loop stores all invoices together with the company link.
            KonverterContext.GetDb().SaveChanges();
            return ceg;
        }

        /// <summary>
        /// Reads a whole DBF from the company's accounting folder; names are given in lower case,
        /// such as "felnt.dbf".
        /// </summary>
        internal static List<DataRow> Tabla(Ceg ceg, string fajl) =>
            new DbfOlvaso().BeolvasDbf(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, fajl)).AsEnumerable().ToList();

        /// <summary>
        /// DBF numbers come back as strings, so invariant parsing is needed for values such as
        /// "400.5"; a null field makes decimal.Parse throw.
        /// </summary>
        internal static decimal Szam(DataRow sor, string mezo) => decimal.Parse(sor.Field<string>(mezo), CultureInfo.InvariantCulture);

        /// <summary>A NAV számlák feldolgozási ablaka a főablakban, ahogy a KonverterForm megnyitja (a MAX verzió menüpontja mögött).</summary>
        internal static SzamlakFeldolgozasaView NavAblak(KonverterForm foForm, Ceg ceg, bool kimeno)
        {
            // Same order as the main form uses: the table panel is kept in ElmentettControl and
            // removed, and only then is the form made an MDI container.
            Program.FoForm = foForm;
            foForm.Show();
            foForm.ElmentettControl = foForm.TableLayoutPanel;
            foForm.Controls.Remove(foForm.TableLayoutPanel);
            foForm.IsMdiContainer = true;
            var view = new SzamlakFeldolgozasaView((kimeno ? "Kimenő" : "Bejövő") + " számlák NAV Online számla rendszerből");
            // The model is built for the company and the direction, and the returned view gives
            // the tests access to its grids.
            new SzamlakFeldolgozasaPresenter(view, new SzamlakFeldolgozasaModel(ceg, kimeno), foForm).MegjelenitView();
            return view;
        }

        /// <summary>A feladás ablakában a naplók megadása és a Feladás gomb.</summary>
        internal static void Felad(BejovoSzamlakFeladasaForm feladas, string szallitoNaplo)
        {
            // The cash and currency journals are always "P" and "D"; only the supplier journal
            // varies, which lets a test post once with an unknown code and once with "S".
            Ui.Vezerlo<TextBox>(feladas, "tbxSzallitoNaplo").Text = szallitoNaplo;
            Ui.Vezerlo<TextBox>(feladas, "tbxPenztarNaplo").Text = "P";
            Ui.Vezerlo<TextBox>(feladas, "tbxDevizasSzallitoNaplo").Text = "D";
            Ui.Vezerlo<Button>(feladas, "btnFeladas").PerformClick();
        }

        [Fact]
        public void BejovoNavSzamlak_KontirozasEsFeladas()
        {
            Ceg ceg = null;
            var ui = Ui.Futtat(u =>
            {
                // H-1 is a transfer with a 27% and a 5% rate row, H-2 is paid in cash, and E-1 is
                // in EUR at rate 400, so 100 + 27 EUR become 40000 + 10800 = 50800 HUF.
                ceg = CegSzamlakkal(KulsoProgramTipus.Wujegyke,
                    ("H-1", SzamlaXml("H-1", "87654321", "TRANSFER", "HUF", 1m, 14800m, (27m, 10000m, 2700m, 10000m, 2700m), (5m, 2000m, 100m, 2000m, 100m))),
                    ("H-2", SzamlaXml("H-2", "11112222", "CASH", "HUF", 1m, 1270m, (27m, 1000m, 270m, 1000m, 270m))),
                    ("E-1", SzamlaXml("E-1", "33334444", "TRANSFER", "EUR", 400m, 50800m, (27m, 100m, 27m, 40000m, 10800m))));
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, false);

                    var szamlak = Ui.Vezerlo<DataGridView>(view, "dgvSzamlak");
                    // The grid order is not part of the check, so the numbers are sorted before
                    // the comparison.
                    Assert.Equal(new[] { "E-1", "H-1", "H-2" }, szamlak.Rows.Cast<DataGridViewRow>().Select(r => ((Szamla)r.DataBoundItem).Sorszam).OrderBy(s => s));
                    // Making a cell of H-1 current switches the detail grids to that invoice.
                    szamlak.CurrentCell = szamlak.Rows.Cast<DataGridViewRow>().Single(r => ((Szamla)r.DataBoundItem).Sorszam == "H-1").Cells[1];
                    // Expected rows: supplier account 4541 for the gross 14800, then for each rate
                    // the net on 5211 and the VAT on 46611, giving 10000 and 2700 at 27% and 2000
                    // and 100 at 5%.
                    Assert.Equal(new[] { "4541", "5211", "46611", "5211", "46611" }, Ui.Vezerlo<DataGridView>(view, "dgvKontirozas").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FokonyviSzam"].Value));
                    // Rates are shown as two-digit text, so 5% appears as "05".
                    Assert.Equal(new[] { "27", "05" }, Ui.Vezerlo<DataGridView>(view, "dgvAnalitika").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["AfaKulcs"].Value));

                    Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
                    var feladas = Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single();
                    // The first forint sequence number is the seeded besz value 100 plus one.
                    Assert.Equal("101", Ui.Vezerlo<TextBox>(feladas, "tbxForintosBejovoSzamlaKezdoSorszam").Text);
                    // "X" is not one of the company's journals, so posting is refused with a
                    // message and no fel*.dbf file is written at all.
                    Felad(feladas, "X");
                    Assert.Contains("nincs rögzítve a könyvelőprogramban", u.Uzenetek.Last());
                    Assert.Empty(Directory.GetFiles(ceg.KonyvelesiAllomanyEleresiUtvonala, "fel*.dbf"));

                    Felad(feladas, "S");
                    Assert.Contains("könyvelési tételek: 4 db", u.Uzenetek.Last());
                    // After Mégse closes the posting form, pending events are processed and the
                    // list is expected to be empty, since every invoice was posted.
                    Ui.Vezerlo<Button>(feladas, "btnMegse").PerformClick();
                    Application.DoEvents();
                    Assert.Equal(0, szamlak.Rows.Count);
                }
            });
            // All three suppliers are exported, including the two that have no ledger accounts in
            // SZALL.DBF.
            Assert.Equal(new[] { "SZ001", "SZ002", "SZ003" }, Tabla(ceg, "felszall.dbf").Select(r => r.Field<string>("vsz")).OrderBy(v => v));
            var felbesz = Tabla(ceg, "felbesz.dbf").OrderBy(r => r.Field<string>("szallszam")).ToList();
            // TRANSFER ends up as fizmod "2" and CASH as "4"; H-2 has a single rate row, so its
            // second base and VAT are zero.
            Assert.Equal(new[] { ("H-1", "2", 10000m, 2700m, 2000m, 100m, 14800m), ("H-2", "4", 1000m, 270m, 0m, 0m, 1270m) },
                felbesz.Select(r => (r.Field<string>("szallszam"), r.Field<string>("fizmod"), Szam(r, "alap1"), Szam(r, "afa1"), Szam(r, "alap2"), Szam(r, "afa2"), Szam(r, "vegossz"))));
            // Numbers follow the supplier invoice order after sorting by szallszam: H-1 gets 101
            // and H-2 gets 102.
            Assert.Equal(new[] { "101", "102" }, felbesz.Select(r => r.Field<string>("szamla")));
            var felkulb = Tabla(ceg, "felkulb.dbf").Single();
            // The EUR invoice gets number 8 from kulbesz and keeps its EUR base and VAT, while
            // vegoft holds the HUF gross 50800.
            Assert.Equal(("8", "EUR", 400m, 100m, 27m, 50800m), (felkulb.Field<string>("szamla"), felkulb.Field<string>("penznem"), Szam(felkulb, "arfolyam"), Szam(felkulb, "devalap1"), Szam(felkulb, "devafa1"), Szam(felkulb, "vegoft")));
            var felnt = Tabla(ceg, "felnt.dbf");
            // An entry is identified by journal plus sequence number; in each one the debit (T)
            // total must equal the credit (K) total.
            foreach (var tetel in felnt.GroupBy(r => r.Field<string>("naplo") + r.Field<string>("sorszam")))
            {
                Assert.Equal(tetel.Where(r => r.Field<string>("tk") == "T").Sum(r => Szam(r, "ossz")), tetel.Where(r => r.Field<string>("tk") == "K").Sum(r => Szam(r, "ossz")));
            }
            Assert.Equal(new[] { ("K", "4541", 14800m, ""), ("T", "5211", 10000m, "66"), ("T", "46611", 2700m, "66"), ("T", "5211", 2000m, "64"), ("T", "46611", 100m, "64") },
                felnt.Where(r => r.Field<string>("naplo") == "S" && r.Field<string>("sorszam") == "1").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"), r.Field<string>("afagykod"))));
            Assert.Equal(new[] { "4543", "5", "46611" }, felnt.Where(r => r.Field<string>("naplo") == "D").Select(r => r.Field<string>("fokszam")));
            // The cash invoice H-2 also gets an entry in journal P that credits 3811 and debits
            // the supplier account 4541.
            Assert.Equal(new[] { ("K", "3811"), ("T", "4541") }, felnt.Where(r => r.Field<string>("naplo") == "P").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"))));
            // The context is reset so that the states are read from the database and not from
            // tracked objects.
            KonverterContext.GetDb().Reset();
            Assert.All(KonverterContext.GetDb().BejovoSzamlaCaldarelAdatok.ToList(), c => Assert.Equal(CaldarelAdatAllapot.Feldolgozott, c.Allapot));
        }

        /// <summary>Egyszerűsített számla: adótartalmanként a bruttóból az áfa (bruttó × adótartalom) és a nettó, kiegyenlített könyvelési tétellel.</summary>
        [Fact]
        public void EgyszerusitettSzamla_AdotartalomSzerintFeladhato()
        {
            Ceg ceg = null;
            Ui.Futtat(u =>
            {
                // The greedy regex swaps the whole summaryNormal block, including its zero invoice
                // totals, for a simplified summary with a tax content of 0.2126 on the gross
                // 12700; the XML is on one line, so .* reaches the closing tag.
                var xml = System.Text.RegularExpressions.Regex.Replace(SzamlaXml("E-1", "87654321", "TRANSFER", "HUF", 1m, 12700m), "<summaryNormal>.*</summaryNormal>",
                    "<summarySimplified><vatRate><vatContent>0.2126</vatContent></vatRate><vatContentGrossAmount>12700</vatContentGrossAmount><vatContentGrossAmountHUF>12700</vatContentGrossAmountHUF></summarySimplified>");
                ceg = CegSzamlakkal(KulsoProgramTipus.Wujegyke, ("E-1", xml));
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, false);
                    var szamla = (Szamla)Ui.Vezerlo<DataGridView>(view, "dgvSzamlak").Rows[0].DataBoundItem;
                    // 12700 × 0.2126 = 2700.02, which gives a VAT of 2700, a net of 12700 − 2700 =
                    // 10000 and the rate 2700 / 10000 = 27%.
                    Assert.Equal((12700m, "27", 10000m, 2700m), (szamla.BruttoOsszesen, szamla.Analitika[0].AfaKulcs, szamla.Analitika[0].NettoHuf, szamla.Analitika[0].AfaHuf));
                    Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
                    Felad(Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single(), "S");
                }
            });
            // There is only one entry, and it balances: 12700 = 10000 + 2700.
            Assert.Equal(new[] { ("K", "4541", 12700m), ("T", "5211", 10000m), ("T", "46611", 2700m) }, Tabla(ceg, "felnt.dbf").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"))));
        }

        [Fact]
        public void EgyszeresKonyvvitel_CsakSzallitokEsSzamlak()
        {
            Ceg ceg = null;
            Ui.Futtat(u =>
            {
                // Ujegysz is a single-entry program, so no ledger entries are expected.
                ceg = CegSzamlakkal(KulsoProgramTipus.Ujegysz, ("H-1", SzamlaXml("H-1", "87654321", "TRANSFER", "HUF", 1m, 1270m, (27m, 1000m, 270m, 1000m, 270m))));
                u.Valaszok.Enqueue(DialogResult.No);
                // No window is shown here; the model loads the invoices first, so that
                // LetrehozFeladasModel has an invoice to post.
                Program.FoForm = new KonverterForm();
                var model = new SzamlakFeldolgozasaModel(ceg, false);
                model.BetoltSzamlak();
                using (var feladas = new BejovoSzamlakFeladasaForm())
                {
                    new FeladasPresenter(feladas, model.LetrehozFeladasModel()).MegjelenitView();
                    // With no ledger entries to post, the supplier journal box is disabled and
                    // posting works without it.
                    Assert.False(Ui.Vezerlo<TextBox>(feladas, "tbxSzallitoNaplo").Enabled);
                    Ui.Vezerlo<Button>(feladas, "btnFeladas").PerformClick();
                }
            });
            // Only the invoice and supplier files are written; no felnt.dbf is written.
            Assert.Equal(new[] { "felbesz.dbf", "felszall.dbf" }, Directory.GetFiles(ceg.KonyvelesiAllomanyEleresiUtvonala, "fel*.dbf").Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal("H-1", Tabla(ceg, "felbesz.dbf").Single().Field<string>("szallszam"));
        }

        /// <summary>
        /// Builds an incoming invoice in memory without XML. The supplier has accounts 4541 and
        /// 5211, and each rate row gets the collector code "66" for "27", "64" for "05" and an
        /// empty code otherwise.
        /// </summary>
        private static Szamla KontirozandoSzamla(decimal bruttoHuf, params (string kulcs, decimal netto, decimal afa)[] rovatok)
        {
            var szamla = new Szamla { UgyletIrany = Szamla.UgyletIranyaEnum.Bejovo, BruttoOsszesen = bruttoHuf, Szallito = new Partner { FokonyviSzamla = "4541", Ellenszamla = "5211" } };
            foreach (var (kulcs, netto, afa) in rovatok)
            {
                szamla.Analitika.Tetelek.Add(new Analitika.Tetel { AfaKulcs = kulcs, NettoHuf = netto, AfaHuf = afa, LevonhatoAfaGyujto = kulcs == "27" ? "66" : kulcs == "05" ? "64" : "" });
            }
            return szamla;
        }

        /// <summary>
        /// Projects each generated line to a tuple so whole assignments can be compared in one
        /// assertion.
        /// </summary>
        private static (TK, string, decimal, string, string)[] Sorok(Szamla szamla) =>
            szamla.Kontirozas.Tetelek.Select(t => (t.TK, t.FokonyviSzam, t.Osszeg, t.AfaIrany, t.AfaGyujto)).ToArray();

        [Fact]
        public void BejovoKontirozas_KulcsokKerekitesEsAlanyiMentesseg()
        {
            // Only the fields the generator reads are set, with 8699 as the rounding account.
            var ceg = new Ceg { LevonhatoAfaFokszam = "46611", RoundingDefferenceGLA = "8699", SzallitokFokszam = "454" };
            // Net 1000 plus VAT 270 is 1270 against a gross of 1271, so the 1 Ft difference is
            // booked as a debit on 8699 with no VAT direction.
            var szamla = KontirozandoSzamla(1271m, ("27", 1000m, 270m));
            SzamlaGeneralo.GeneralBejovoKontirozas(szamla, ceg);
            Assert.Equal(new[] { (TK.K, "4541", 1271m, (string)null, (string)null), (TK.T, "5211", 1000m, "LA", "66"), (TK.T, "46611", 270m, "LF", "66"), (TK.T, "8699", 1m, null, null) }, Sorok(szamla));

            // Here the rows total 1280 against 1290, and the 10 Ft gap is not sent to the rounding
            // account: the balance stays at −10. The fourth line is the 0% net on 5211 with an
            // empty direction.
            szamla = KontirozandoSzamla(1290m, ("27", 1000m, 270m), ("0", 10m, 0m));
            SzamlaGeneralo.GeneralBejovoKontirozas(szamla, ceg);
            Assert.Equal(-10m, szamla.Kontirozas.Egyenleg);
            Assert.Equal(("5211", ""), (szamla.Kontirozas[3].FokonyviSzam, szamla.Kontirozas[3].AfaIrany));

            // Under MENTES no VAT is deducted, so the whole gross 1270 goes on 5211 with an empty
            // direction and collector code, and there is no VAT line.
            ceg.AfaElszamolasMod = AfaElszamolasMod.MENTES;
            szamla = KontirozandoSzamla(1270m, ("27", 1000m, 270m));
            SzamlaGeneralo.GeneralBejovoKontirozas(szamla, ceg);
            Assert.Equal(new[] { (TK.K, "4541", 1270m, (string)null, (string)null), (TK.T, "5211", 1270m, "", "") }, Sorok(szamla));
        }
    }
}
