/*
 * Tests company maintenance through the real forms: saving with CegForm, choosing a company in the
 * main window, and renaming and deleting from the company list. Each test starts from a new
 * database and then reads Cegek to check what the forms stored.
 */
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;
using Konverter.Entities;
using Konverter.Properties;
using Xunit;

namespace Konverter.Tests
{
    public class CegTests
    {
        /// <summary>
        /// konyveloprogram is the combo box index; index 1 is stored as Wujegyke, as the first test
        /// checks.
        /// </summary>
        internal static void KitoltCegForm(Form form, string kod, string nev, int konyveloprogram = 0)
        {
            Ui.Vezerlo<TextBox>(form, "tbxKod").Text = kod;
            Ui.Vezerlo<TextBox>(form, "tbxNev").Text = nev;
            Ui.Vezerlo<ComboBox>(form, "cbxKonyveloprogram").SelectedIndex = konyveloprogram;
        }

        /// <summary>
        /// The form is shown before it is filled, and the returned DialogResult tells whether
        /// saving succeeded; anything other than OK means the entry was rejected.
        /// </summary>
        private static DialogResult MentCeg(string kod, string nev, int konyveloprogram = 0, string jelszo = "")
        {
            using (var form = new CegForm(null))
            {
                form.Show();
                KitoltCegForm(form, kod, nev, konyveloprogram);
                Ui.Vezerlo<TextBox>(form, "tbxJelszo").Text = jelszo;
                Ui.Vezerlo<Button>(form, "btnMentes").PerformClick();
                return form.DialogResult;
            }
        }

        [Fact]
        public void CegRogzitese_KodNelkulVagyMeglevoKoddalElutasitja()
        {
            Ui.UjAdatbazis();
            Ui.Futtat(ui =>
            {
                Assert.Equal(DialogResult.OK, MentCeg("001", "Első Kft", 1, "titok"));
                // A second company with the same code "001" is refused, so only the first one is
                // stored.
                Assert.NotEqual(DialogResult.OK, MentCeg("001", "Másik Kft"));
                Assert.Contains("már szerepel", ui.Uzenetek.Last());
                // A code of only a space counts as missing.
                Assert.NotEqual(DialogResult.OK, MentCeg(" ", "Kód nélküli Kft"));
                Assert.Equal("Adja meg a cég kódját!", ui.Uzenetek.Last());
            });
            var ceg = KonverterContext.GetDb().Cegek.Single();
            Assert.Equal("Első Kft", ceg.Nev);
            Assert.Equal(KulsoProgramTipus.Wujegyke, ceg.Konyveloprogram);
            // The company gets 4541 as its supplier account without it being typed in.
            Assert.Equal("4541", ceg.SzallitokFokszam);
            Assert.NotEqual("titok", ceg.TechnikaiFelhJelszo);
            // The password is not stored as typed: after each 'Á' is mapped back to char 0,
            // EncryptOrDecrypt returns "titok".
            Assert.Equal("titok", Segedprogramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo.Replace('Á', (char)0)));
        }

        [Fact]
        public void CegKivalasztasa_AFoablakACegbeLepEsUjrakezdheto()
        {
            Ui.UjAdatbazis();
            Ui.Futtat(ui =>
            {
                MentCeg("001", "Első Kft");
                MentCeg("002", "Vállalkozó", 3);
                string valasztando = "001";
                // When valasztando is null the lambda does not handle the dialog, and the main
                // form ends up with no company selected.
                ui.Parbeszed = f =>
                {
                    if (!(f is CegKivalasztasaForm) || valasztando == null) { return false; }
                    var lista = Ui.Vezerlo<ListBox>(f, "lbxCegek");
                    lista.SelectedItem = lista.Items.Cast<Ceg>().Single(c => c.Id == valasztando);
                    Ui.Vezerlo<Button>(f, "btnBelepes").PerformClick();
                    return true;
                };
                using (var form = new KonverterForm())
                {
                    form.Show();
                    // The title adds "| code - name" after two spaces once a company is chosen.
                    Assert.Equal("Konverter " + Program.EV + " - FREE verzió  | 001 - Első Kft", form.Text);
                    Assert.True(Ui.Menu(form, "tsmiFeladas").Enabled);
                    Assert.True(Ui.Menu(form, "tsmiLekerdezesek").Enabled);
                    Assert.False(Ui.Menu(form, "tsmiBeallitasok").Enabled);

                    valasztando = "002";
                    Ui.Menu(form, "tsmiCegKivalasztasa").PerformClick();
                    Assert.Equal("Konverter " + Program.EV + " - FREE verzió  | 002 - Vállalkozó", form.Text);
                    // Company "002" was saved with program index 3, and for it the posting menu
                    // stays disabled.
                    Assert.False(Ui.Menu(form, "tsmiFeladas").Enabled);

                    valasztando = null;
                    Ui.Menu(form, "tsmiCegKivalasztasa").PerformClick();
                    Assert.Equal("Konverter " + Program.EV + " - FREE verzió", form.Text);
                    Assert.False(Ui.Menu(form, "tsmiFeladas").Enabled);
                    // With no company selected, the settings menu is enabled and the posting menu
                    // is disabled.
                    Assert.True(Ui.Menu(form, "tsmiBeallitasok").Enabled);
                }
            });
        }

        [Fact]
        public void CegModositasaEsTorlese_ACegListabanIsLatszik()
        {
            Ui.UjAdatbazis();
            Ui.Futtat(ui =>
            {
                MentCeg("001", "Első Kft");
                ui.Parbeszed = f =>
                {
                    if (!(f is CegForm)) { return false; }
                    // The code cannot be changed when a company is edited; only the name is
                    // changed.
                    Assert.False(Ui.Vezerlo<TextBox>(f, "tbxKod").Enabled);
                    Ui.Vezerlo<TextBox>(f, "tbxNev").Text = "Átnevezett Kft";
                    Ui.Vezerlo<Button>(f, "btnMentes").PerformClick();
                    return true;
                };
                using (var form = new CegKivalasztasaForm())
                {
                    form.Show();
                    var lista = Ui.Vezerlo<ListBox>(form, "lbxCegek");
                    lista.SelectedIndex = 0;
                    Ui.Vezerlo<Button>(form, "btnModositas").PerformClick();
                    Assert.Equal("001 - Átnevezett Kft", ((Ceg)lista.Items[0]).Info);

                    // The queued Yes confirms the deletion.
                    ui.Valaszok.Enqueue(DialogResult.Yes);
                    Ui.Vezerlo<Button>(form, "btnTorles").PerformClick();
                    Assert.Empty(lista.Items);
                }
            });
            Assert.Empty(KonverterContext.GetDb().Cegek);
        }
    }
}
