/*
 * Builds a registration request from the owner's name, tax number and chosen program edition, and
 * loads the licence file returned for it. KeszitKerelem validates and encrypts the request, and it
 * is written to a .reg file chosen by the user; no network is involved. A licence is accepted only
 * when Program.BetoltLicenc succeeds. It is then copied into the application data folder, and the
 * main form passed to the constructor is switched to the registered state before this form closes.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Common.View
{
    /// <summary>
    /// Regisztrációs kérelem készítése (RSA-val titkosított RegisztraciosAdat) és a kapott licencfájl betöltése.
    /// </summary>
    public class RegisztracioForm : Form
    {
        /// <summary>
        /// Main form whose owner label, registration menu item and title are updated after a
        /// licence loads.
        /// </summary>
        private readonly KonverterForm foForm;
        private readonly TextBox tbxNev = new TextBox { Name = "tbxNev", MaxLength = 40, Width = 300 };
        /// <summary>
        /// Thirteen characters fit a tax number typed with hyphens, such as 12345678-1-12.
        /// </summary>
        private readonly TextBox tbxAdoszam = new TextBox { Name = "tbxAdoszam", MaxLength = 13, Width = 120 };
        private readonly ComboBox cbxProgramverzio = new ComboBox { Name = "cbxProgramverzio", DropDownStyle = ComboBoxStyle.DropDownList };

        public RegisztracioForm(KonverterForm foForm)
        {
            this.foForm = foForm;
            Urlap.BeallitParbeszedablak(this, "Regisztráció", 480, 230);

            cbxProgramverzio.Items.AddRange(new object[] { ProgramVerzio.STANDARD, ProgramVerzio.PLUS, ProgramVerzio.MAX });
            // With the DropDownList style and an item preselected, SelectedItem is never null, so
            // the cast in KeszitKerelem always finds a ProgramVerzio.
            cbxProgramverzio.SelectedIndex = 0;

            var mezok = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] {
                new Label { Text = "Tulajdonos neve:", AutoSize = true }, tbxNev,
                new Label { Text = "Adószám:", AutoSize = true }, tbxAdoszam,
                new Label { Text = "Programverzió:", AutoSize = true }, cbxProgramverzio });

            var btnKerelem = new Button { Name = "btnKerelem", Text = "Regisztrációs kérelem mentése...", AutoSize = true };
            btnKerelem.Click += BtnKerelem_Click;
            var btnLicenc = new Button { Name = "btnLicenc", Text = "Licencfájl betöltése...", AutoSize = true };
            btnLicenc.Click += BtnLicenc_Click;
            var btnBezar = new Button { Text = "Bezárás", AutoSize = true, DialogResult = DialogResult.Cancel };
            var gombok = Urlap.GombSor(btnBezar, btnLicenc, btnKerelem);
            Controls.Add(mezok);
            Controls.Add(gombok);
            CancelButton = btnBezar;
        }

        /// <summary>
        /// A regisztrációs kérelem: a tulajdonos, az év, a gép azonosítója és a kért verzió RSA-val titkosítva.
        /// Hibás adatoknál üzenetet ad és null a válasz.
        /// </summary>
        internal byte[] KeszitKerelem()
        {
            // Hyphens are stripped before validation, so 12345678-1-12 becomes 12345678112 and
            // passes the eleven-digit check; inner spaces are not removed and make the check fail.
            var adoszam = tbxAdoszam.Text.Replace("-", "").Trim();
            if (string.IsNullOrWhiteSpace(tbxNev.Text))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Adja meg a tulajdonos nevét!");
                return null;
            }
            if (!Regex.IsMatch(adoszam, @"^\d{11}$"))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Az adószám 11 számjegyből áll (12345678-1-12)!");
                return null;
            }
            var regisztraciosAdat = new RegisztraciosAdat
            {
                CegNev = tbxNev.Text.Trim(),
                Adoszam = adoszam,
                Ev = Program.EV,
                UniqueHWID = Segedprogramok.HardverAzonosito(),
                ProgramVersion = (ProgramVerzio)cbxProgramverzio.SelectedItem
            };
            // Program.RegisztraciosAdatBajtjai turns the filled RegisztraciosAdat into bytes, and
            // only that byte array is encrypted.
            return RSA.Encrypt(Program.RegisztraciosAdatBajtjai(regisztraciosAdat));
        }

        private void BtnKerelem_Click(object sender, EventArgs e)
        {
            var kerelem = KeszitKerelem();
            // A null request means a validation message has already been shown.
            if (kerelem == null) { return; }
            using (var saveFileDialog = new SaveFileDialog { Filter = "Regisztrációs kérelem (*.reg)|*.reg", FileName = "konverter" + Program.EV + "_regisztracio.reg" })
            {
                // Cancelling the dialog writes nothing and skips the confirmation message; an
                // existing file of the same name is overwritten.
                if (saveFileDialog.ShowDialog() != DialogResult.OK) { return; }
                File.WriteAllBytes(saveFileDialog.FileName, kerelem);
            }
            Segedprogramok.MegjelenitInformationMsgBox("A regisztrációs kérelem elkészült. Küldje el a fájlt a forgalmazónak, a válaszként kapott licencfájlt pedig töltse be ebben az ablakban!");
        }

        private void BtnLicenc_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog { Filter = "Licencfájl (*.dat)|*.dat" })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK) { BetoltLicencFajl(openFileDialog.FileName); }
            }
        }

        /// <summary>
        /// Csak az erre a gépre és évre szóló licencet fogadja el; ekkor a program adatai közé másolja.
        /// </summary>
        internal void BetoltLicencFajl(string fajlnev)
        {
            if (!Program.BetoltLicenc(fajlnev))
            {
                Segedprogramok.MegjelenitErrorMsgBox("A licencfájl nem olvasható be, vagy nem erre a számítógépre és évre szól! A program FREE verzióként működik tovább.");
                return;
            }
            var licencFajl = Path.Combine(Segedprogramok.GetApplicationDataStoreFolderPath(), Configurations.LICENC_FILE_NAME);
            // Copying is skipped when the chosen file already is the stored licence, because
            // File.Copy cannot copy a file onto itself; otherwise the stored copy is replaced.
            if (!string.Equals(Path.GetFullPath(fajlnev), licencFajl)) { File.Copy(fajlnev, licencFajl, true); }
            // The owner's name is read only after BetoltLicenc has returned true.
            foForm.LblRegisztraltFelhasznalo.Text = "Regisztrált felhasználó: " + Program.programTulajdonos.Nev;
            foForm.TsmiRegisztracio.Visible = false;
            foForm.BeallitFormText();
            Segedprogramok.MegjelenitInformationMsgBox("A regisztráció sikeres!");
            Close();
        }
    }
}
