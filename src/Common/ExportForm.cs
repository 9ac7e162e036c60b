/*
 * Base form for export dialogs. It provides shared input handlers that mark bad fields through one
 * ErrorProvider, the steps that prepare an export, and the final result message. ElokeszitFeladast
 * runs the journal check, then the optional removal of old export files, then CreateBackup, and
 * stops at the first step that returns false. IsUsableAnalitycsNumberRange checks that the invoice
 * numbers an export would use are still free. While ExportForm_FormClosing is attached, the form
 * cannot close; BezarForm, which BtnMegse_Click calls, removes it and then closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Konverter.Bank;
using Konverter.Core;

namespace Konverter.Common
{
    public class ExportForm : Form
    {
        /// <summary>
        /// The field is set in the static initialiser, so GetCurrentMethod's DeclaringType is
        /// ExportForm itself; derived forms log under this one logger name.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected ErrorProvider errorProvider;
        protected List<TextBox> textBoxList;

        public ExportForm()
        {
            errorProvider = new ErrorProvider();
            textBoxList = new List<TextBox>();
        }

        /// <summary>
        /// The numbers checked run from AnalyticsNumber up to, but not including, AnalyticsNumber
        /// plus the count of import rows whose not-export flag is FALSE. Each number is looked up
        /// as text in the invoice column of the accounting data. For example, a start of 100 with
        /// three rows to export checks 100, 101 and 102; if 101 is taken, the message names the
        /// range 101 - 102 and the method returns false. With no rows to export, the loop never
        /// runs and the result is true.
        /// </summary>
        protected bool IsUsableAnalitycsNumberRange(Invoice.InvoiceExportParameters exportParameters)
        {
            for (decimal i = exportParameters.AnalyticsNumber, n = exportParameters.AnalyticsNumber + exportParameters.ImportDataTable.Select($"{GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME} = FALSE").Length; i < n; i++)
            {
                if (exportParameters.InvoiceFromAccountingSoftware.Select($"{GlobalStrings.SZAMLA_COLUMN_NAME} = '{i}'").Length > 0)
                {
                    Segedprogramok.MegjelenitErrorMsgBox($"A feladás nem végezhető el, mert a {i} - {n - 1} tartományban már lettek rögzítve számlák a könyvelő programban! Módosítsa a kezdő sorszámot!");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A feladás előkészítése: a napló ellenőrzése a könyvelő programban (null naplónál elmarad), a
        /// régi feladási fájlok törlése a felhasználó engedélyével és a mentés. Hamis, ha nem folytatható.
        /// </summary>
        protected bool ElokeszitFeladast(Entities.Ceg ceg, string naplo)
        {
            // Because of the short-circuit &&, the model and reader are built only for a non-null
            // naplo. A true result stops the export and shows the message returned through the out
            // parameter.
            if (naplo != null && new Caldarel.Model.FeladasModel(ceg, new Caldarel.DbfOlvaso()).VannakRogzitetlenNaplokKonyvelesben(out var hibauzenet, new[] { naplo }))
            {
                Segedprogramok.MegjelenitWarningMsgBox(hibauzenet);
                return false;
            }
            var konyvtar = ceg.KonyvelesiAllomanyEleresiUtvonala;
            if (Segedprogramok.TartalmazFeladasiFajlt(konyvtar))
            {
                // Declining keeps the old files and stops the export. Accepting deletes them
                // before the backup question, so a backup taken next does not contain them.
                if (Segedprogramok.MegjelenitQuestionMsgBox("A cég könyvtára tartalmaz feladási fájlokat. Felülírja őket?") == DialogResult.No) { return false; }
                Segedprogramok.TorolFeladasiFajlokat(konyvtar);
            }
            // The overall result is CreateBackup's, so declining the backup still lets the export
            // continue.
            return CreateBackup(ceg.CegKodjaKonyvelesben, konyvtar);
        }

        /// <summary>
        /// A feladás végén: a könyvelő program átvételi menüpontja és az átadott tételek száma.
        /// </summary>
        protected static void MegjelenitFeladasEredmenyet(Entities.Ceg ceg, string atadottTetelek)
        {
            // UjegykeFelhasznalo is tested first, so it wins when both flags are set; with neither
            // flag set, the third menu text is used.
            var menupont = ceg.UjegykeFelhasznalo ? "8 Egyéb funkciók - C Átvétel külső prg." : ceg.WujegykeFelhasznalo ? "Egyéb funkciók - Átvétel külső programból" : "6 Egyéb funkciók - 7 Átvétel külső programból";
            Segedprogramok.MegjelenitInformationMsgBox($"A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: {menupont}\n\nÁtadott tételek:\n{atadottTetelek}");
        }

        /// <summary>
        /// Returns true when the user declines the backup or cancels the folder dialog, so the
        /// export goes on without a backup. Any exception inside the try is logged and shown, and
        /// the method returns false.
        /// </summary>
        protected bool CreateBackup(string companyNumber, string companyDirectory)
        {
            try
            {
                if (Segedprogramok.MegjelenitQuestionMsgBox("Készítsen mentést a program a könyvelési állományról?\nMentés előtt lépjen ki mindenki a könyvelő programban a cégből!") == DialogResult.No)
                    return true;

                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    // The archive is named from the company number, an underscore and the current
                    // local time as yyyyMMdd_HHmmss, so backups taken in different seconds get
                    // different names.
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        Segedprogramok.Backup(companyDirectory, $@"{folderBrowserDialog.SelectedPath}\{companyNumber}_{DateTime.Now:yyyyMMdd_HHmmss}.zip");
                    return true;
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);

                Segedprogramok.MegjelenitErrorMsgBox("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei:" + "\n" + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Suppresses every key that is neither a control character, such as Backspace, nor a
        /// digit. Pasted text does not raise KeyPress, and char.IsDigit also accepts digits of
        /// other scripts.
        /// </summary>
        protected void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        protected void TbxKezdoSzamlaSorszam_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tbxKezdoSzamlaSorszam = sender as TextBox;
            // Accepts one to eight digits with no leading zero, i.e. 1 to 99999999; empty text, 0
            // and 012 all fail. Unlike the handlers below, it ignores Enabled. Setting e.Cancel to
            // true keeps the focus in the box.
            if (new System.Text.RegularExpressions.Regex("^[1-9][0-9]{0,7}$").IsMatch(tbxKezdoSzamlaSorszam.Text))
            {
                errorProvider.SetError(tbxKezdoSzamlaSorszam, "");
                e.Cancel = false;
            }
            else
            {
                errorProvider.SetError(tbxKezdoSzamlaSorszam, "A kezdő számlasorszám nem megfelelő!");
                e.Cancel = true;
            }
        }

        protected void TbxNaplo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBoxNaplo = sender as TextBox;
            // A disabled box always passes and has any earlier error mark cleared.
            if (textBoxNaplo.Enabled && !Segedprogramok.ErvenyesNaplokod(textBoxNaplo.Text))
            {
                errorProvider.SetError(textBoxNaplo, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
                e.Cancel = true;
            }
            else
            {
                errorProvider.SetError(textBoxNaplo, "");
                e.Cancel = false;
            }
        }

        protected void TbxLedgerAccount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBoxLedgerAccount = sender as TextBox;
            // Whitespace-only text counts as empty; the VAT collector handler below applies the
            // same rule.
            if (textBoxLedgerAccount.Enabled && string.IsNullOrWhiteSpace(textBoxLedgerAccount.Text))
            {
                errorProvider.SetError(textBoxLedgerAccount, "Adjon meg egy főkönyvi számot!");
                e.Cancel = true;
            }
            else
            {
                errorProvider.SetError(textBoxLedgerAccount, "");
                e.Cancel = false;
            }
        }

        protected void TbxVatCollector_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBoxVatCollector = sender as TextBox;
            if (textBoxVatCollector.Enabled && string.IsNullOrWhiteSpace(textBoxVatCollector.Text))
            {
                errorProvider.SetError(textBoxVatCollector, "Az áfa-gyűjtő megadása kötelező!");
                e.Cancel = true;
            }
            else
            {
                errorProvider.SetError(textBoxVatCollector, "");
                e.Cancel = false;
            }
        }

        protected void BtnMegse_Click(object sender, EventArgs e)
        {
            BezarForm();
        }

        /// <summary>
        /// The closing handler is detached first because it always cancels closing; without this
        /// step the form could never close. Mono also validates the fields on closing and cancels it
        /// while one fails, so the close is let through whatever the fields hold.
        /// </summary>
        protected void BezarForm()
        {
            log.Info($"{GetType().Name} bezárása");
            FormClosing -= ExportForm_FormClosing;
            // Handlers run in the order they were added, so this one, added last, sets Cancel back
            // to false after any other FormClosing handler that is still attached.
            FormClosing += (sender, e) => e.Cancel = false;
            Close();
        }

        /// <summary>
        /// While attached, every close attempt is cancelled, including the title-bar button.
        /// </summary>
        protected void ExportForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) => e.Cancel = true;
    }
}
