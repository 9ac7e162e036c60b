/*
 * Modal dialog that collects the posting parameters and runs the sales-invoice export. The
 * constructor enables fields by mode (currency or forint, analytics-only company), proposes the
 * next analytics number from the accounting program's existing sales invoices, and fills the
 * ledger accounts from the company settings. The Feladás click validates the fields and copies
 * them into the shared InvoiceExportParameters. It then checks the number range, builds the
 * currency content, and prepares the target through ElokeszitFeladast. After that it writes the
 * files with the currency or forint generator and shows the counts. Every early return leaves the
 * dialog open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Common;
using Konverter.Common.View;
using Konverter.Entities;
using Konverter.Invoice.CurrencyExportFilesGenerators;

namespace Konverter.Invoice.View
{
    /// <summary>
    /// A forintos kimenő számlák feladása: kezdő analitikai sorszám, napló, a vevők, az árbevétel és
    /// a fizetendő áfa főkönyvi száma, áfa-gyűjtőkód; a sorszámok és a napló ellenőrzése a könyvelő
    /// program tábláiban, a régi feladási fájlok törlése, mentés, majd a feladási fájlok írása.
    /// </summary>
    public class InvoiceExportForm : ExportForm
    {
        private readonly InvoiceExportParameters exportParameters;
        private readonly Ceg ceg;
        /// <summary>
        /// MaxLength caps typed input; the Validating handlers wired below check the content.
        /// </summary>
        private readonly TextBox tbxKezdoSorszam = new TextBox { Name = "tbxKezdoSorszam", MaxLength = 8 };
        /// <summary>
        /// The journal is a single character, shown and stored in upper case.
        /// </summary>
        private readonly TextBox tbxNaplo = new TextBox { Name = "tbxNaplo", MaxLength = 1, CharacterCasing = CharacterCasing.Upper };
        private readonly TextBox tbxVevokFokszam = new TextBox { Name = "tbxVevokFokszam", MaxLength = 8 };
        private readonly TextBox tbxArbevetelFokszam = new TextBox { Name = "tbxArbevetelFokszam", MaxLength = 8 };
        private readonly TextBox tbxFizetendoAfaFokszam = new TextBox { Name = "tbxFizetendoAfaFokszam", MaxLength = 8 };
        private readonly TextBox tbxAfaGyujto = new TextBox { Name = "tbxAfaGyujto", MaxLength = 2 };
        private readonly TextBox tbxElolegFokszam = new TextBox { Name = "tbxElolegFokszam", MaxLength = 8 };

        public InvoiceExportForm(InvoiceExportParameters exportParameters, Ceg ceg)
        {
            this.exportParameters = exportParameters;
            this.ceg = ceg;
            Urlap.BeallitParbeszedablak(this, "Kimenő számlák feladása", 420, 310);

            // The handlers come from ExportForm and are only wired up here.
            tbxKezdoSorszam.KeyPress += TextBox_KeyPress;
            tbxKezdoSorszam.Validating += TbxKezdoSzamlaSorszam_Validating;
            tbxNaplo.Validating += TbxNaplo_Validating;
            foreach (var fokszam in new[] { tbxVevokFokszam, tbxArbevetelFokszam, tbxFizetendoAfaFokszam, tbxElolegFokszam }) { fokszam.Validating += TbxLedgerAccount_Validating; }
            tbxAfaGyujto.Validating += TbxVatCollector_Validating;
            FormClosing += ExportForm_FormClosing;

            // Csak analitikába történő feladásnál nincs könyvelési tétel, így napló és főkönyvi szám sem kell.
            // A devizás számlák mindig könyvelésbe is kerülnek; az áfa-gyűjtőkódjuk áfakulcsonként adott, kapott előleg is lehet.
            foreach (var mezo in new[] { tbxNaplo, tbxVevokFokszam, tbxArbevetelFokszam, tbxFizetendoAfaFokszam, tbxAfaGyujto }) { mezo.Enabled = exportParameters.Currency || !ceg.KimenoSzamlakCsakAnalitikaba; }
            // Result: in currency mode the journal and the three ledger fields are enabled and the
            // VAT collector is not. In forint mode all five are enabled unless the company posts
            // to analytics only. The advances field is enabled only in currency mode.
            tbxAfaGyujto.Enabled &= !exportParameters.Currency;
            tbxElolegFokszam.Enabled = exportParameters.Currency;
            // Reads the existing sales invoices from the currency or forint table, depending on
            // the mode; Szamla values that do not parse as numbers count as 0.
            var kimenoSzamlak = new DbfOlvaso().BeolvasKimenoSzamlakDbf(ceg.KonyvelesiAllomanyEleresiUtvonala, exportParameters.Currency).AsEnumerable().Select(r => decimal.TryParse(r.Field<string>(Allandok.Szamla), out var sorszam) ? sorszam : 0m);
            // Example: highest existing number 1041 proposes 1042; an empty table proposes 1.
            tbxKezdoSorszam.Text = (kimenoSzamlak.DefaultIfEmpty(0m).Max() + 1).ToString();
            // Defaults come from the company settings; the advances account starts empty and must
            // be typed in.
            tbxVevokFokszam.Text = ceg.BelfoldiVevokFokszam;
            tbxArbevetelFokszam.Text = ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam;
            tbxFizetendoAfaFokszam.Text = ceg.FizetendoAfaFokszam;

            var mezok = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] {
                new Label { Text = "Kezdő analitikai sorszám:", AutoSize = true }, tbxKezdoSorszam,
                new Label { Text = "Napló:", AutoSize = true }, tbxNaplo,
                new Label { Text = "Vevők főkönyvi száma:", AutoSize = true }, tbxVevokFokszam,
                new Label { Text = "Árbevétel főkönyvi száma:", AutoSize = true }, tbxArbevetelFokszam,
                new Label { Text = "Fizetendő áfa főkönyvi száma:", AutoSize = true }, tbxFizetendoAfaFokszam,
                new Label { Text = "Áfa-gyűjtőkód:", AutoSize = true }, tbxAfaGyujto,
                new Label { Text = "Kapott előlegek főkönyvi száma:", AutoSize = true }, tbxElolegFokszam });
            Urlap.RogzitCellakat(mezok);
            var btnFeladas = new Button { Name = "btnFeladas", Text = "Feladás", AutoSize = true };
            btnFeladas.Click += BtnFeladas_Click;
            // With CausesValidation off, Mégse works even while another field holds an invalid
            // value.
            var btnMegse = new Button { Name = "btnMegse", Text = "Mégse", AutoSize = true, CausesValidation = false };
            btnMegse.Click += BtnMegse_Click;
            Controls.Add(mezok);
            Controls.Add(Urlap.GombSor(btnMegse, btnFeladas));
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // ValidateChildren runs every Validating handler; if any rejects its field, nothing is
            // copied or written.
            if (!ValidateChildren()) { return; }
            var konyvtar = ceg.KonyvelesiAllomanyEleresiUtvonala;
            // decimal.Parse relies on the starting number's validator having accepted the text.
            exportParameters.AnalyticsNumber = decimal.Parse(tbxKezdoSorszam.Text);
            exportParameters.Journal = tbxNaplo.Text;
            exportParameters.CustomersLedgerAccount = tbxVevokFokszam.Text.Trim();
            exportParameters.RevenueLedgerAccount = tbxArbevetelFokszam.Text.Trim();
            exportParameters.PayableVatLedgerAccount = tbxFizetendoAfaFokszam.Text.Trim();
            exportParameters.VatCollector = tbxAfaGyujto.Text.Trim();
            exportParameters.AdvancesReceivedLedgerAccount = tbxElolegFokszam.Text.Trim();
            // Set here because the generators read the accounting program and the paths from the
            // company in the parameters.
            exportParameters.Company = ceg;
            try
            {
                // Read again at click time, so the range check sees the table as it is now and not
                // as it was when the form opened.
                exportParameters.InvoiceFromAccountingSoftware = new DbfOlvaso().BeolvasKimenoSzamlakDbf(konyvtar, exportParameters.Currency);
                if (!IsUsableAnalitycsNumberRange(exportParameters)) { return; }
                // A devizás tételek (és a hiányzó árfolyam hibája) a régi feladási fájlok törlése előtt készülnek el.
                var devizas = exportParameters.Currency ? new CompanyCurrencyExportFilesGenerator(exportParameters) : null;
                // Forint mode skips this; its content is built only after the old files are
                // prepared.
                devizas?.GenerateExportFilesContent();
                // The journal is passed as null for an analytics-only forint export, since that
                // produces no posting entries.
                if (!ElokeszitFeladast(ceg, ceg.KimenoSzamlakCsakAnalitikaba && !exportParameters.Currency ? null : exportParameters.Journal)) { return; }

                // The finally block restores the cursor on every exit, including the returns
                // below.
                Cursor = Cursors.WaitCursor;
                if (devizas != null)
                {
                    // All four currency files are written from the lists filled above; FELNT comes
                    // from the base class.
                    devizas.CreateFelvevoDbfFile();
                    devizas.CreateFelkulkDbfFile();
                    devizas.CreateFelnfDbfFile();
                    devizas.CreateFelntDbfFile();
                    MegjelenitFeladasEredmenyet(ceg, $"-vevők: {devizas.GetFelvevoListCount()} db\n-számlák: {devizas.GetFelkulkListCount()} db\n-könyvelési tételek: {devizas.GetFelnfListCount()} db");
                    DialogResult = DialogResult.OK;
                    BezarForm();
                    return;
                }
                // The forint generator builds and writes its own files in one pass, after the
                // preparation step.
                var feladas = new HufExportFilesGenerator(exportParameters, ceg);
                feladas.GenerateExportFilesContent();
                feladas.CreateExportFiles();
                MegjelenitFeladasEredmenyet(ceg, $"-vevők: {feladas.FelvevoList.Count} db\n-számlák: {feladas.FelkiszList.Count} db\n-könyvelési tételek: {feladas.FelnfList.Count} db");
                DialogResult = DialogResult.OK;
                BezarForm();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the fields kept, so the user can correct the cause
                // and try again.
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Hiba lépett fel a feladási fájlok létrehozása során! A hiba további részletei: " + ex.Message);
            }
            finally { Cursor = Cursors.Default; }
        }
    }
}
