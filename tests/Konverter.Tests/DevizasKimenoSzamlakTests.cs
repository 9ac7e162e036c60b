/*
 * Tests posting of foreign-currency outgoing invoices read from the tax authority's szamla XML.
 * Szamla and Xml build the input file, and BeolvasEsFelad drives the import control, the period
 * dialog, the rate grid and the export dialog for a new company. The asserts then read the written
 * DBF files back with Tabla and Szam. Other cases check that a modifying invoice type is rejected
 * without any files and that an unreadable CSV leaves the grid empty.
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
using Konverter.Common;
using Konverter.Common.View;
using Konverter.Entities;
using Konverter.Invoice.Controller;
using Konverter.Invoice.View;
using Xunit;
using static Konverter.Tests.BejovoNavSzamlakTests;

namespace Konverter.Tests
{
    public class DevizasKimenoSzamlakTests
    {
        /// <summary>Egy számla az adóhatósági XML-ben: tételei (kulcs, devizás nettó, forintos áfa, besorolási szám, előleg jelölés) és az áfarovatok.</summary>
        private static string Szamla(string szam, string tipus, string penznem, string vevoAdoszamok, decimal brutto, params (int kulcs, decimal netto, decimal afa, string besorszam, string eloleg)[] tetelek) =>
            $"<szamla><fejlec><szlasorszam>{szam}</szlasorszam><szlatipus>{tipus}</szlatipus><szladatum>2026-11-10</szladatum><teljdatum>2026-11-10</teljdatum></fejlec>" +
            $"<vevo><nev>Vevő {szam}</nev>{vevoAdoszamok}<cim><iranyitoszam>1111</iranyitoszam><telepules>Város</telepules></cim></vevo>" +
            string.Concat(tetelek.Select(t => FormattableString.Invariant($"<termek_szolgaltatas_tetelek><termeknev>x</termeknev>{(t.eloleg == null ? "" : $"<eloleg>{t.eloleg}</eloleg>")}<besorszam>{t.besorszam}</besorszam><menny>1</menny><mertekegys>db</mertekegys><nettoar>{t.netto}</nettoar><adokulcs>{t.kulcs}</adokulcs><adoertek>{t.afa}</adoertek></termek_szolgaltatas_tetelek>"))) +
            $"<nem_kotelezo><fiz_hatarido>2026-12-10</fiz_hatarido><fiz_mod>átutalás</fiz_mod><penznem>{penznem}</penznem></nem_kotelezo><osszesites>" +
            string.Concat(tetelek.GroupBy(t => t.kulcs).Select(g => FormattableString.Invariant($"<afarovat><nettoar>{g.Sum(t => t.netto)}</nettoar><adokulcs>{g.Key}</adokulcs><adoertek>{g.Sum(t => t.afa)}</adoertek></afarovat>"))) +
            FormattableString.Invariant($"<vegosszeg><bruttoarossz>{brutto}</bruttoarossz></vegosszeg></osszesites></szamla>");

        /// <summary>
        /// Wraps the invoices in a szamlak root; the return value is used as the file name typed
        /// into the import control.
        /// </summary>
        private static string Xml(params string[] szamlak) =>
            Fajlok.Szoveg("<?xml version=\"1.0\" encoding=\"UTF-8\"?><szamlak xmlns=\"http://schemas.nav.gov.hu/2013/szamla\">" + string.Concat(szamlak) + "</szamlak>", Encoding.UTF8, ".xml");

        /// <summary>
        /// Buyer element with a domestic tax number; D-1, D-4 and D-5 all use it.
        /// </summary>
        private const string Belfoldi = "<adoszam>12345678-2-41</adoszam>";

        /// <summary>
        /// WUJEGYKE cég; a főablak mellett a vezérlő és a devizás vezérlő közvetlenül (mint a KonverterForm a
        /// PLUS/MAX verzióban), beolvasás 2026. novemberre, az árfolyamok megadása a rácsban és feladás.
        /// </summary>
        private static (Ceg ceg, Ui ui) BeolvasEsFelad(string fajl, params (int sor, decimal arfolyam)[] arfolyamok)
        {
            Ceg ceg = null;
            var ui = Ui.Futtat(u =>
            {
                ceg = PenztargepTests.UjCegPenztargeppel("D");
                ceg.Konyveloprogram = KulsoProgramTipus.Wujegyke;
                KonverterContext.GetDb().SaveChanges();
                // The export form gets journal D and accounts 311, 911, 467 and 453. If it is
                // still visible after Feladás, it is closed with Mégse.
                u.Parbeszed = f =>
                {
                    if (f is InvoiceExportForm)
                    {
                        foreach (var (mezo, ertek) in new[] { ("tbxNaplo", "D"), ("tbxVevokFokszam", "311"), ("tbxArbevetelFokszam", "911"), ("tbxFizetendoAfaFokszam", "467"), ("tbxElolegFokszam", "453") })
                        {
                            Ui.Vezerlo<TextBox>(f, mezo).Text = ertek;
                        }
                        Ui.Vezerlo<Button>(f, "btnFeladas").PerformClick();
                        if (f.Visible) { Ui.Vezerlo<Button>(f, "btnMegse").PerformClick(); }
                        return true;
                    }
                    // The period is set to cover the month in which the test invoices were issued.
                    if (!(f is IdoszakMegadasaForm)) { return false; }
                    Ui.Vezerlo<DateTimePicker>(f, "dtpTol").Value = new DateTime(2026, 11, 1);
                    Ui.Vezerlo<DateTimePicker>(f, "dtpIg").Value = new DateTime(2026, 11, 30);
                    Ui.Vezerlo<Button>(f, "btnOk").PerformClick();
                    return true;
                };
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    Program.FoForm = foForm;
                    // The control is placed in the main form's table panel by hand, with a
                    // controller bound to the test company.
                    var vezerlo = new InvoiceImportUserControl("Devizás kimenő számlák adóhatósági XML fájlból", foForm);
                    vezerlo.SetController(new CurrencyNavXmlImporController(vezerlo, GlobalStrings.XML_FILE_FILTER, ceg));
                    foForm.TableLayoutPanel.Controls.Add(vezerlo, 0, 0);
                    foForm.Show();
                    Ui.Vezerlo<TextBox>(vezerlo, "tbxFajl").Text = fajl;
                    Ui.Vezerlo<Button>(vezerlo, "btnBeolvasas").PerformClick();
                    var szamlak = (DataTable)Ui.Vezerlo<DataGridView>(vezerlo, "dgvSzamlak").DataSource;
                    // Rates are written into the bound table by row index after reading and before
                    // posting; only rows 0 to 2 get a rate here.
                    foreach (var (sor, arfolyam) in arfolyamok) { szamlak.Rows[sor]["Arfolyam"] = arfolyam; }
                    Ui.Vezerlo<Button>(vezerlo, "btnFeladas").PerformClick();
                }
            });
            return (ceg, ui);
        }

        [Fact]
        public void DevizasSzamlak_KonyvelesiTetelekAGeneratorSzerint()
        {
            // D-2 has a community tax number, D-3 has no buyer tax number, D-4 is an advance
            // invoice (eloleg "1"), and D-5 deducts that advance with a −200 line marked "2".
            var fajl = Xml(
                Szamla("D-1", "1", "EUR", Belfoldi, 179.51m, (27, 100.01m, 10815m, "8471", null), (5, 50m, 1001m, "4901", null)),
                Szamla("D-2", "1", "EUR", "<kozadoszam>DE987654321</kozadoszam>", 1000m, (0, 1000m, 0m, "8471", null)),
                Szamla("D-3", "1", "USD", "", 500m, (0, 500m, 0m, "62.01.11", null)),
                Szamla("D-4", "1", "EUR", Belfoldi, 254m, (27, 200m, 21600m, "8471", "1")),
                Szamla("D-5", "1", "EUR", Belfoldi, 381m, (27, 500m, 54000m, "8471", null), (27, -200m, -21600m, "8471", "2")));
            var (ceg, _) = BeolvasEsFelad(fajl, (0, 400.5m), (1, 400m), (2, 360m));

            // Five invoices give three buyers: D-4 and D-5 share D-1's tax number, and D-3's buyer
            // without a tax number gets M0000001.
            Assert.Equal(new[] { "12345678", "98765432", "M0000001" }, Tabla(ceg, "felvevo.dbf").Select(r => r.Field<string>("vkod")));
            var felkulk = Tabla(ceg, "felkulk.dbf");
            // The HUF gross is the currency gross times the rate, rounded: 179.51 × 400.5 =
            // 71893.755 gives 71894, and 381 × 400 gives 152400.
            Assert.Equal(new[] { ("D-1", "EUR", 400.5m, 71894m), ("D-2", "EUR", 400m, 400000m), ("D-3", "USD", 360m, 180000m), ("D-4", "EUR", 400m, 101600m), ("D-5", "EUR", 400m, 152400m) },
                felkulk.Select(r => (r.Field<string>("azon"), r.Field<string>("penznem"), Szam(r, "arfolyam"), Szam(r, "vegoft"))));
            // 100.01 × 400.5 = 40054.005 gives a base of 40054, and 50 × 400.5 gives 20025; the
            // VAT is kept in HUF as given, 10815.
            Assert.Equal(("27", 100.01m, 40054m, 10815m, "05", 20025m), (felkulk[0].Field<string>("afakod1"), Szam(felkulk[0], "devalap1"), Szam(felkulk[0], "ftalap1"), Szam(felkulk[0], "ftafa1"), felkulk[0].Field<string>("afakod2"), Szam(felkulk[0], "ftalap2")));

            var felnt = Tabla(ceg, "felnt.dbf").GroupBy(r => r.Field<string>("sorszam")).ToDictionary(g => g.Key, g => g.Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"), r.Field<string>("afagykod"))).ToArray());
            // Az átváltási különbözet (-1 Ft) az első kulcs (27%) árbevételére kerül.
            Assert.Equal(new[] { ("T", "311", 71894m, ""), ("K", "911", 40053m, "07"), ("K", "467", 10815m, "07"), ("K", "911", 20025m, "05"), ("K", "467", 1001m, "05") }, felnt["1"]);
            // A 0% invoice has no VAT line and no collector code.
            Assert.Equal(new[] { ("T", "311", 400000m, ""), ("K", "911", 400000m, "") }, felnt["2"]);
            // Előleg: a kapott előleg és az áfa a 45-ös gyűjtőkóddal; végszámla: teljes árbevétel és áfa, majd az előleg visszavezetése.
            Assert.Equal(new[] { ("T", "311", 101600m, ""), ("K", "453", 80000m, "07"), ("K", "467", 21600m, "45") }, felnt["4"]);
            // 500 × 400 = 200000 of revenue and 54000 of VAT, then the advance is reversed with
            // −80000 and −21600, which totals 152400.
            Assert.Equal(new[] { ("T", "311", 152400m, ""), ("K", "911", 200000m, "07"), ("K", "467", 54000m, "07"), ("K", "453", -80000m, "07"), ("K", "467", -21600m, "07") }, felnt["5"]);
            foreach (var tetel in felnt.Values) { Assert.Equal(tetel.Where(t => t.Item1 == "T").Sum(t => t.Item3), tetel.Where(t => t.Item1 == "K").Sum(t => t.Item3)); }
            // The file has five rows, one for each invoice posted.
            Assert.Equal(5, Tabla(ceg, "felnf.dbf").Count);
        }

        [Fact]
        public void NemKezeltSzamlaTipus_UzenetEsNincsFajl()
        {
            // Type "3" is not handled, so no rates are entered and nothing is written.
            var (ceg, ui) = BeolvasEsFelad(Xml(Szamla("M-1", "3", "EUR", Belfoldi, 127m, (27, 100m, 10800m, "8471", null))));
            Assert.Contains("Nem kezelt számla típus: módosító számla", ui.Uzenetek.Last());
            Assert.Empty(Directory.GetFiles(ceg.KonyvelesiAllomanyEleresiUtvonala, "fel*.dbf"));
        }

        [Fact]
        public void SzamlazzHuCsv_NemOlvashatoBe()
        {
            // A CSV with only two columns cannot be read, so the period dialog is simply
            // confirmed.
            var ui = Ui.Futtat(u =>
            {
                var ceg = PenztargepTests.UjCegPenztargeppel("D");
                u.Parbeszed = f =>
                {
                    if (!(f is IdoszakMegadasaForm)) { return false; }
                    Ui.Vezerlo<Button>(f, "btnOk").PerformClick();
                    return true;
                };
                using (var foForm = new KonverterForm())
                {
                    var vezerlo = new InvoiceImportUserControl("Számlázz.hu", foForm);
                    vezerlo.SetController(new HufSzamlazzHuImportController(vezerlo, GlobalStrings.CSV_FILE_FILTER, ceg));
                    Ui.Vezerlo<TextBox>(vezerlo, "tbxFajl").Text = Fajlok.Szoveg("Számlaszám;Kelte\nSZ-1;2026.11.10\n", Encoding.UTF8);
                    Ui.Vezerlo<Button>(vezerlo, "btnBeolvasas").PerformClick();
                    // After the failed read the grid has no data source, and the single message
                    // starts with the failure text.
                    Assert.Null(Ui.Vezerlo<DataGridView>(vezerlo, "dgvSzamlak").DataSource);
                }
            });
            Assert.StartsWith("A CSV-fájl beolvasása sikertelen", ui.Uzenetek.Single());
        }
    }
}
