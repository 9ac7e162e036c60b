/*
 * Drives the cash register flow end to end through real forms. A company with one cash register is
 * saved through the company form, next to a journal table in its accounting folder. A one-sheet
 * PTGADAT workbook is then built, and the control reads it for November 2026 and posts it, writing
 * felnf.dbf and felnt.dbf into that folder. Dialogs and message boxes are answered through the Ui
 * harness, and the tests assert on the messages it records. Separate tests cover the rejection
 * cases, 5-forint rounding and the journal check of FeladasModel.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Common.View;
using Konverter.Entities;
using Xunit;

namespace Konverter.Tests
{
    public class PenztargepTests
    {
        /// <summary>
        /// Single-column record used to write the journal table, so each test controls which
        /// journal codes count as recorded in the accounting program.
        /// </summary>
        internal class NaploRekord
        {
            [DbfMezo("NAPLO", 'C', 1)] public string Naplo { get; set; }
        }

        /// <summary>Egy cég a cégadatok ablakán rögzítve, egy pénztárgéppel és a könyvelés naplótáblájával.</summary>
        internal static Ceg UjCegPenztargeppel(params string[] konyveltNaplok)
        {
            // Starts from a fresh database so that Cegek.Single below finds exactly this company.
            Ui.UjAdatbazis();
            // A unique temp folder per call keeps tests from sharing the journal table or the
            // posting files later written there.
            var konyvtar = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_ceg_" + Guid.NewGuid().ToString("N"))).FullName;
            new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(konyvtar, "NAPLO.DBF"), konyveltNaplok.Select(n => new NaploRekord { Naplo = n }));
            using (var form = new CegForm(null))
            {
                form.Show();
                CegTests.KitoltCegForm(form, "001", "Bolt Kft");
                Ui.Vezerlo<TextBox>(form, "tbxKonyvtar").Text = konyvtar;
                var racs = Ui.Vezerlo<DataGridView>(form, "dgvPenztargepek");
                ((TabControl)racs.Parent.Parent).SelectedTab = (TabPage)racs.Parent;
                Ui.Vezerlo<Button>(form, "btnUjPenztargep").PerformClick();
                // Every account column of row 0 is filled, and these are the accounts later
                // expected in felnt: 3811 cash, 9699 rounding gain, 3891 bank card, 9115/4675 for
                // 5% and 9127/4677 for 27%. Journal P and collector PT1 appear on every posted
                // line.
                var fokszamok = new[] { ("ApSzam", "A12345678"), ("Naplo", "P"), ("Gyujto", "PT1"), ("PenztarFokszam", "3811"), ("KerekitesVesztesegFokszam", "8699"),
                    ("KerekitesNyeresegFokszam", "9699"), ("BankkartyaFokszam", "3891"), ("UtalvanyFokszam", "3892"), ("EgyebFokszam", "3893"), ("Arbevetel5Fokszam", "9115"),
                    ("Arbevetel18Fokszam", "9118"), ("Arbevetel27Fokszam", "9127"), ("ArbevetelAjtFokszam", "9131"), ("ArbevetelTamFokszam", "9132"),
                    ("Afa5Fokszam", "4675"), ("Afa18Fokszam", "4678"), ("Afak27Fokszam", "4677") };
                foreach (var (oszlop, ertek) in fokszamok) { racs.Rows[0].Cells[oszlop].Value = ertek; }
                Ui.Vezerlo<Button>(form, "btnMentes").PerformClick();
                // OK shows that the save passed the form's validation.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The context is reset before reading back, and Single throws if the save left
            // anything other than exactly one company.
            KonverterContext.GetDb().Reset();
            return KonverterContext.GetDb().Cegek.Single();
        }

        /// <summary>PTGADAT .xls: egy "OPG Adat" munkalap a fejléccel és a megadott napokkal (A00: 5%, C00: 27%).</summary>
        private static string PtgadatXls(params (string apSzam, string datum, double zaras, double forgalom, double a00, double c00)[] napok)
        {
            // Header row first, then one row per day. Each row array must line up with the header
            // columns; B00 is null and D00 and E00 are left off.
            return Fajlok.Xls("OPG Adat", 0, new[] { new object[] { "AP szám", "Dátum", "Zárás sorszám", "Napi forgalom", "A00", "B00", "C00", "D00", "E00" } }
                .Concat(napok.Select(n => new object[] { n.apSzam, n.datum, n.zaras, n.forgalom, n.a00, null, n.c00 })).ToArray());
        }

        /// <summary>A vezérlő a fájllal (Tallózás) és a 2026. novemberi időszakkal beolvasva.</summary>
        private static PenztargepUserControl Beolvas(Ui ui, KonverterForm foForm, Ceg ceg, string fajl)
        {
            // Answers only the period dialog, fixing it to 1 to 30 November 2026; any other form
            // gets false.
            ui.Parbeszed = f =>
            {
                if (!(f is IdoszakMegadasaForm)) { return false; }
                Ui.Vezerlo<DateTimePicker>(f, "dtpTol").Value = new DateTime(2026, 11, 1);
                Ui.Vezerlo<DateTimePicker>(f, "dtpIg").Value = new DateTime(2026, 11, 30);
                Ui.Vezerlo<Button>(f, "btnOk").PerformClick();
                return true;
            };
            var vezerlo = new PenztargepUserControl(foForm, ceg);
            foForm.TableLayoutPanel.Controls.Clear();
            foForm.TableLayoutPanel.Controls.Add(vezerlo, 0, 0);
            foForm.Show();
            // The private file name is set by reflection instead of through the browse dialog. The
            // read button is enabled by hand because PerformClick does nothing on a disabled
            // button.
            typeof(PenztargepUserControl).GetField("fajlNev", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vezerlo, fajl);
            Ui.Vezerlo<Button>(vezerlo, "btnBeolvas").Enabled = true;
            Ui.Vezerlo<Button>(vezerlo, "btnBeolvas").PerformClick();
            return vezerlo;
        }

        /// <summary>
        /// Two November days are read and posted, with a card amount entered on the first day, and
        /// the test checks the resulting header and line tables.
        /// </summary>
        [Fact]
        public void PenztargepForgalom_KetNapFeladasaKiegyenlitettTetelekkel()
        {
            var ceg = Ui.Futtat(ui => UjCegPenztargeppel("P"));
            var fajl = PtgadatXls(("A12345678", "2026-11-02", 101, 10003, 1050, 8953), ("A12345678", "2026-11-03", 102, 2540, 0, 2540), ("A12345678", "2026-12-01", 103, 500, 0, 500));
            Ui.Futtat(ui =>
            {
                using (var foForm = new KonverterForm())
                {
                    var vezerlo = Beolvas(ui, foForm, ceg, fajl);
                    var racs = Ui.Vezerlo<DataGridView>(vezerlo, "dgvPtgadat");
                    // The 2026-12-01 row falls outside the November period, so only two days
                    // remain in the grid.
                    Assert.Equal(2, racs.Rows.Count);
                    racs.Rows[0].Cells["bankkartyaOszlop"].Value = 3000m;
                    // Cash is derived from the row: turnover 10003 minus card 3000 is 7003, which
                    // rounds to the nearest 5 as 7005.
                    Assert.Equal(7005m, racs.Rows[0].Cells["keszpenzOszlop"].Value);

                    // Queues No as the reply to the message box asked during posting.
                    ui.Valaszok.Enqueue(DialogResult.No);
                    Ui.Vezerlo<Button>(vezerlo, "btnFeladas").PerformClick();
                    Assert.StartsWith("A feladási fájlok elkészültek.", ui.Uzenetek.Last());
                    Assert.EndsWith("könyvelési tételek: 2 db", ui.Uzenetek.Last());
                }
            });

            var olvaso = new DbfOlvaso();
            var felnf = olvaso.BeolvasDbf(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnf.dbf")).AsEnumerable().ToList();
            // One header per day, numbered from 1, with the closing number of that day as the
            // document number.
            Assert.Equal(new[] { "1", "2" }, felnf.Select(r => r.Field<string>("sorszam").Trim()));
            Assert.Equal(new[] { "101", "102" }, felnf.Select(r => r.Field<string>("bizszam")));
            Assert.All(felnf, r => Assert.Equal("P", r.Field<string>("naplo")));
            Assert.Equal("Napi zárás A12345678", felnf[0].Field<string>("szoveg"));
            Assert.Equal("20261102", felnf[0].Field<string>("teljdat"));

            var felnt = olvaso.BeolvasDbf(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnt.dbf")).AsEnumerable()
                .Select(r => (sorszam: r.Field<string>("sorszam").Trim(), tk: r.Field<string>("tk"), fokszam: r.Field<string>("fokszam"), osszeg: decimal.Parse(r.Field<string>("ossz")),
                              alapafa: r.Field<string>("alapafa"), afakod: r.Field<string>("afakod"), afagykod: r.Field<string>("afagykod"), gyujto: r.Field<string>("gyujto"))).ToList();
            // Each day must balance. On day 1 the debit is 7005, and the credits are 2 + (-3000) +
            // 1000 + 50 + 7050 + 1903 = 7005.
            foreach (var nap in felnt.GroupBy(t => t.sorszam))
            {
                Assert.Equal(nap.Where(t => t.tk == "T").Sum(t => t.osszeg), nap.Where(t => t.tk == "K").Sum(t => t.osszeg));
            }
            Assert.All(felnt, t => Assert.Equal("PT1", t.gyujto));
            // The 5% gross 1050 splits into 1000 net and 50 VAT, and the 27% gross 8953 into 7050
            // and 1903. The +2 rounding difference goes to gain account 9699, and the card amount
            // is a negative credit on 3891.
            Assert.Equal(new[]
            {
                ("1", "T", "3811", 7005m, "", "", ""), ("1", "K", "9699", 2m, "", "", ""), ("1", "K", "3891", -3000m, "", "", ""),
                ("1", "K", "9115", 1000m, "FA", "05", "05"), ("1", "K", "4675", 50m, "FF", "05", "05"),
                ("1", "K", "9127", 7050m, "FA", "27", "07"), ("1", "K", "4677", 1903m, "FF", "27", "07"),
                ("2", "T", "3811", 2540m, "", "", ""), ("2", "K", "9127", 2000m, "FA", "27", "07"), ("2", "K", "4677", 540m, "FF", "27", "07"),
            }, felnt.Select(t => (t.sorszam, t.tk, t.fokszam, t.osszeg, t.alapafa, t.afakod, t.afagykod)));
        }

        /// <summary>
        /// The journal table holds only X while the register posts to P, so the second read fails
        /// the journal check. Together with the unknown AP number in the first read, the folder
        /// must end up without posting files.
        /// </summary>
        [Fact]
        public void PenztargepForgalom_IsmeretlenApSzamVagyHianyzoNaploEseten_NemKeszulFajl()
        {
            var ceg = Ui.Futtat(ui => UjCegPenztargeppel("X"));
            var ismeretlen = PtgadatXls(("B99999999", "2026-11-02", 1, 1000, 0, 1000));
            var ismert = PtgadatXls(("A12345678", "2026-11-02", 1, 1000, 0, 1000));
            Ui.Futtat(ui =>
            {
                using (var foForm = new KonverterForm())
                {
                    var vezerlo = Beolvas(ui, foForm, ceg, ismeretlen);
                    Assert.Equal("A(z) B99999999 sorszámú pénztárgép még nem szerepel a törzsben!", ui.Uzenetek.Last());
                    // An unknown AP number leaves posting disabled.
                    Assert.False(Ui.Vezerlo<Button>(vezerlo, "btnFeladas").Enabled);

                    vezerlo = Beolvas(ui, foForm, ceg, ismert);
                    Ui.Vezerlo<Button>(vezerlo, "btnFeladas").PerformClick();
                    Assert.StartsWith("Az alábbi napló nincs rögzítve a könyvelőprogramban:\nP", ui.Uzenetek.Last());
                }
            });
            Assert.False(Segedprogramok.TartalmazFeladasiFajlt(ceg.KonyvelesiAllomanyEleresiUtvonala));
        }

        /// <summary>
        /// The difference is the amount rounded to the nearest 5 minus the original: 1003 becomes
        /// 1005, giving +2; 1007 becomes 1005, giving -2; and -1003 becomes -1005, giving -2.
        /// </summary>
        [Theory]
        [InlineData(1000, 0)]
        [InlineData(1001, -1)]
        [InlineData(1002, -2)]
        [InlineData(1003, 2)]
        [InlineData(1007, -2)]
        [InlineData(1008, 2)]
        [InlineData(-1003, -2)]
        public void Kerekites5Forintra(decimal osszeg, decimal kulonbozet)
        {
            Assert.Equal(kulonbozet, Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(osszeg));
        }

        /// <summary>
        /// Under Ujegyke the journal table is read and the missing codes are listed
        /// comma-separated. After the same company switches to Ujegysz, B is no longer reported.
        /// </summary>
        [Fact]
        public void NaploEllenorzes_AHianyzoNaplokatSoroljaFelEsUjegyszNelNemVizsgal()
        {
            var konyvtar = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_naplo_" + Guid.NewGuid().ToString("N"))).FullName;
            new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(konyvtar, "naplo.dbf"), new[] { new NaploRekord { Naplo = "A" } });
            var ceg = new Ceg { Konyveloprogram = KulsoProgramTipus.Ujegyke, KonyvelesiAllomanyEleresiUtvonala = konyvtar };
            var model = new FeladasModel(ceg, new DbfOlvaso());

            // When all requested journals are present, the result is false and the message is
            // empty.
            Assert.False(model.VannakRogzitetlenNaplokKonyvelesben(out var uzenet, new[] { "A" }));
            Assert.Equal(string.Empty, uzenet);
            Assert.True(model.VannakRogzitetlenNaplokKonyvelesben(out uzenet, new[] { "A", "B", "C" }));
            Assert.StartsWith("Az alábbi naplók nincsenek rögzítve a könyvelőprogramban:\nB, C", uzenet);

            ceg.Konyveloprogram = KulsoProgramTipus.Ujegysz;
            Assert.False(model.VannakRogzitetlenNaplokKonyvelesben(out uzenet, new[] { "B" }));
        }
    }
}
