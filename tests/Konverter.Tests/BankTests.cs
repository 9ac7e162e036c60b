/*
 * End-to-end Windows Forms tests of the bank workflow. Matching rules are saved in
 * BankiFeltetelekForm, statements are read through the import dialog opened from
 * BankFeldolgozasaView, and BankFeladasForm writes felnt.dbf and felnf.dbf into the company's
 * bookkeeping folder. Each scenario runs inside Ui.Futtat. Its Parbeszed callback handles forms
 * that open modally, and DialogResult values queued in Valaszok are used by the prompts in order.
 * The first test depends on the order of its two Futtat blocks, because the rules saved in the
 * first assign counter accounts during the import in the second.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Konverter.Bank;
using Konverter.Bank.View;
using Konverter.Caldarel;
using Konverter.Common.View;
using Konverter.Entities;
using Xunit;

namespace Konverter.Tests
{
    public class BankTests
    {
        public BankTests()
        {
            // A bankok fájljai magyar számokat és dátumokat tartalmaznak; a program magyar gépen fut.
            CultureInfo.CurrentCulture = new CultureInfo("hu-HU");
        }

        /// <summary>A beolvasó nézetben a formátum, az időszak (2026. november) és a fájl kiválasztása, majd importálás.</summary>
        private static void Beolvas(BankFeldolgozasaView nezet, string formatum, string fajl)
        {
            // The main view is disabled while the import dialog is open and enabled again after
            // importing. The asserts check both states.
            Ui.Vezerlo<Button>(nezet, "btnBeolvasas").PerformClick();
            var beolvaso = Application.OpenForms.OfType<BankiTetelekBeolvasasaView>().Single();
            Assert.False(nezet.Enabled);
            Ui.Vezerlo<RadioButton>(beolvaso, formatum).Checked = true;
            Ui.Vezerlo<DateTimePicker>(beolvaso, "dtpTol").Value = new DateTime(2026, 11, 1);
            Ui.Vezerlo<DateTimePicker>(beolvaso, "dtpIg").Value = new DateTime(2026, 11, 30);
            // The path goes straight into the list box, so no file dialog is opened.
            Ui.Vezerlo<ListBox>(beolvaso, "lbxFileNames").Items.Add(fajl);
            Ui.Vezerlo<Button>(beolvaso, "btnImportalas").PerformClick();
            Assert.True(nezet.Enabled);
        }

        /// <summary>
        /// The grid's DataSource is a DataTable, so its rows carry columns such as Ellenszamla,
        /// NemKerulFeladasba and Szoveg.
        /// </summary>
        private static DataRow[] Tetelek(BankFeldolgozasaView nezet) => ((DataTable)Ui.Vezerlo<DataGridView>(nezet, "dgvBankiTetelek").DataSource).Rows.Cast<DataRow>().ToArray();

        /// <summary>
        /// Returns a Parbeszed handler that ignores every form except BankFeladasForm by returning
        /// false. It fills in the ledger account and journal, then clicks posting. It can also be
        /// called directly on an open form.
        /// </summary>
        private static Func<Form, bool> Feladas(string fokszam, string naplo) => f =>
        {
            if (!(f is BankFeladasForm)) { return false; }
            Ui.Vezerlo<TextBox>(f, "tbxFokszam").Text = fokszam;
            Ui.Vezerlo<TextBox>(f, "tbxNaplo").Text = naplo;
            Ui.Vezerlo<Button>(f, "btnFeladas").PerformClick();
            return true;
        };

        /// <summary>
        /// Reads back felnt.dbf: sorszam is trimmed and ossz is parsed with the invariant culture,
        /// giving tuples such as ("1", "T", "384", 125000m).
        /// </summary>
        private static (string sorszam, string tk, string fokszam, decimal osszeg)[] FelntSorok(Ceg ceg) =>
            new DbfOlvaso().BeolvasDbf(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnt.dbf")).AsEnumerable()
                .Select(r => (r.Field<string>("sorszam").Trim(), r.Field<string>("tk"), r.Field<string>("fokszam"), decimal.Parse(r.Field<string>("ossz"), CultureInfo.InvariantCulture))).ToArray();

        [Fact]
        public void BankiTetelek_BeolvasasFeltetelekkelEsFeladas()
        {
            // Comma-separated rows: a credit, a rent debit, a row with no date, and an October row
            // that falls outside the window.
            var erste = Fajlok.Szoveg("Tranzakció dátuma,Partner neve,Partner számlaszáma,Közlemény,Tranzakció devizaneme,Tranzakció összege\n" +
                             "2026.11.03,Vevő Kft,11773016-01234567,Számla 12,HUF,125000\n" +
                             "2026.11.05,Bérbeadó Zrt,10918001-00000012-34560001,bérleti díj november,HUF,-80000\n" +
                             ",Ismeretlen,,dátum nélkül,HUF,1000\n" +
                             "2026.10.30,Vevő Kft,11773016-01234567,előző hónap,HUF,5000\n", Encoding.UTF8);
            // The first row is a -15000 debit from Szolgáltató Bt that no saved rule matches. The
            // second is a 42000 credit from Vevő Kft.
            var khElectra = Fajlok.Szoveg("20261110;x;x;-15000;HUF;x;;;Szolgáltató Bt;\"11600006-00000000-11111111\";előfizetés\n" +
                                 "20261112;x;x;42000;HUF;x;Vevő Kft;\"11773016-01234567\";;;Számla 13\n", Encoding.GetEncoding(1250));
            Ceg ceg = null;
            Ui.Futtat(ui =>
            {
                ceg = PenztargepTests.UjCegPenztargeppel("B");
                using (var form = new BankiFeltetelekForm(ceg))
                {
                    form.Show();
                    var racs = Ui.Vezerlo<DataGridView>(form, "dgvFeltetelek");
                    // Two rules: a partner name starting with "vevő kft" on credits gives 311, and
                    // a közlemény containing "bérleti díj" on debits gives 5211. Each btnUj click
                    // adds a row at the end of the grid, whose cells are addressed by
                    // BankiFeltetel property names.
                    foreach (var (oszlop, muvelet, irany, ertek, fokszam) in new[] {
                        (BankiFeltetelOszlopTipus.PARTNER_NEVE, MuveletTipus.Kezdete, TranzakcioTipus.Jovarias, "vevő kft", "311"),
                        (BankiFeltetelOszlopTipus.KOZLEMENY, MuveletTipus.Tartalmazza, TranzakcioTipus.Terheles, "bérleti díj", "5211") })
                    {
                        Ui.Vezerlo<Button>(form, "btnUj").PerformClick();
                        var sor = racs.Rows[racs.Rows.Count - 1];
                        sor.Cells[nameof(BankiFeltetel.ColumnType)].Value = oszlop;
                        sor.Cells[nameof(BankiFeltetel.Action)].Value = muvelet;
                        sor.Cells[nameof(BankiFeltetel.TransactionType)].Value = irany;
                        sor.Cells[nameof(BankiFeltetel.Value)].Value = ertek;
                        sor.Cells[nameof(BankiFeltetel.LedgerAccount)].Value = fokszam;
                    }
                    // Only the rent rule gets replacement text, and it later appears as that
                    // item's Szoveg.
                    racs.Rows[racs.Rows.Count - 1].Cells[nameof(BankiFeltetel.ReplacementText)].Value = "Bérleti díj";
                    Ui.Vezerlo<Button>(form, "btnMentes").PerformClick();
                }
            });
            // The sample rules stay in the database alongside the two new ones.
            Assert.Equal(Core.Configurations.MintaBankiFeltetelek().Count + 2, KonverterContext.GetDb().BankiFeltetelek.Count());

            Ui.Futtat(ui =>
            {
                // Logs in by choosing the first company in the selection form that opens at
                // start-up.
                ui.Parbeszed = f =>
                {
                    if (!(f is CegKivalasztasaForm)) { return false; }
                    Ui.Vezerlo<ListBox>(f, "lbxCegek").SelectedIndex = 0;
                    Ui.Vezerlo<Button>(f, "btnBelepes").PerformClick();
                    return true;
                };
                using (var foForm = new KonverterForm())
                {
                    Program.FoForm = foForm;
                    foForm.Show();
                    Ui.Menu(foForm, "tsmiBankiTetelek").PerformClick();
                    var nezet = (BankFeldolgozasaView)foForm.MdiChildren.Single();

                    Beolvas(nezet, "rbtnErste1", erste);
                    var tetelek = Tetelek(nezet);
                    // The October row is absent. The dateless row comes first, with no counter
                    // account, flagged as excluded from posting and shown with a light grey
                    // background.
                    Assert.Equal(new[] { "", "311", "5211" }, tetelek.Select(r => r.Field<string>("Ellenszamla")));
                    Assert.True(tetelek[0].Field<bool>("NemKerulFeladasba"));
                    Assert.Equal("Bérleti díj", tetelek[2].Field<string>("Szoveg"));
                    Assert.Equal(System.Drawing.Color.LightGray, Ui.Vezerlo<DataGridView>(nezet, "dgvBankiTetelek").Rows[0].DefaultCellStyle.BackColor);

                    // The answer No is used by the prompt shown during this posting. Only the two
                    // dated items are posted, as the "2 db" message shows.
                    ui.Parbeszed = Feladas("384", "B");
                    ui.Valaszok.Enqueue(DialogResult.No);
                    Ui.Vezerlo<Button>(nezet, "btnFeladas").PerformClick();
                    Assert.EndsWith("könyvelési tételek: 2 db", ui.Uzenetek.Last());
                    // Each bank item gives two lines with one sorszam. On the credit, account 384
                    // is on side T and 311 on K. On the debit, the sides swap.
                    Assert.Equal(new[] { ("1", "T", "384", 125000m), ("1", "K", "311", 125000m), ("2", "K", "384", 80000m), ("2", "T", "5211", 80000m) }, FelntSorok(ceg));

                    // The KHElectra import replaces the grid. Because its first row has no counter
                    // account, posting is refused with a message listing the date, partner and
                    // amount.
                    Beolvas(nezet, "rbtnKhElectra", khElectra);
                    Ui.Vezerlo<Button>(nezet, "btnFeladas").PerformClick();
                    Assert.StartsWith("Az alábbi tételekhez nincs ellenszámla megadva", ui.Uzenetek.Last());
                    Assert.Contains("2026.11.10. Szolgáltató Bt -15", ui.Uzenetek.Last());

                    // After the account is entered by hand, two answers are queued, Yes then No,
                    // for this posting's prompts.
                    Ui.Vezerlo<DataGridView>(nezet, "dgvBankiTetelek").Rows[0].Cells["Ellenszamla"].Value = "5291";
                    ui.Valaszok.Enqueue(DialogResult.Yes);
                    ui.Valaszok.Enqueue(DialogResult.No);
                    Ui.Vezerlo<Button>(nezet, "btnFeladas").PerformClick();
                    // felnt.dbf now holds only the new posting, numbered again from 1, so each
                    // posting rewrites the file.
                    Assert.Equal(new[] { ("1", "K", "384", 15000m), ("1", "T", "5291", 15000m), ("2", "T", "384", 42000m), ("2", "K", "311", 42000m) }, FelntSorok(ceg));

                    // Closing the only child view returns the main form to its non-MDI layout and
                    // enables the tsmiFeladas menu again.
                    nezet.Close();
                    Assert.False(foForm.IsMdiContainer);
                    Assert.Contains(foForm.TableLayoutPanel, foForm.Controls.Cast<Control>());
                    Assert.True(Ui.Menu(foForm, "tsmiFeladas").Enabled);
                }
            });
            var felnf = new DbfOlvaso().BeolvasDbf(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "felnf.dbf")).AsEnumerable().ToList();
            // felnf.dbf keeps the second posting's dates as yyyyMMdd strings and the combined
            // "közlemény;partner" text.
            Assert.Equal(new[] { "20261110", "20261112" }, felnf.Select(r => r.Field<string>("teljdat")));
            Assert.Equal("Számla 13;Vevő Kft", felnf[1].Field<string>("szoveg"));
        }

        [Fact]
        public void BankiTetelekFeladasa_UresMezokkel_MegseBezarja()
        {
            Ui.Futtat(ui =>
            {
                var ceg = PenztargepTests.UjCegPenztargeppel("B");
                ui.Parbeszed = f =>
                {
                    // Az egérkattintás előbb a gombra viszi a fókuszt.
                    var megse = Ui.Vezerlo<Button>(f, "btnMegse");
                    // The button is selected before the click so focus moves as it would with a
                    // mouse. The later ActiveControl check relies on this.
                    megse.Select();
                    megse.PerformClick();
                    return true;
                };
                // An empty row list: cancelling with blank fields must still close the form and
                // write no file.
                using (var form = new BankFeladasForm(ceg, new System.Collections.Generic.List<DataRow>()))
                {
                    form.ShowDialog();
                    Assert.False(form.Visible);
                    Assert.Same(Ui.Vezerlo<Button>(form, "btnMegse"), form.ActiveControl);
                }
                Assert.Empty(Directory.GetFiles(ceg.KonyvelesiAllomanyEleresiUtvonala, "fel*.dbf"));
            });
        }

        [Fact]
        public void BankiTetelekFeladasa_NaplotablaNelkul_UzenetEsNincsFajl()
        {
            // Futtat returns the ui object, so the messages can be checked after the scenario
            // ends.
            var ui = Ui.Futtat(u =>
            {
                var ceg = PenztargepTests.UjCegPenztargeppel("B");
                // Without the journal table, posting shows a "(naplo.dbf) nem található" message
                // and creates no fel*.dbf file.
                File.Delete(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "NAPLO.DBF"));
                using (var form = new BankFeladasForm(ceg, new System.Collections.Generic.List<DataRow>()))
                {
                    form.Show();
                    Feladas("384", "B")(form);
                    Assert.Empty(Directory.GetFiles(ceg.KonyvelesiAllomanyEleresiUtvonala, "fel*.dbf"));
                }
            });
            Assert.Contains("(naplo.dbf) nem található", ui.Uzenetek.Single());
        }
    }
}
