/*
 * Modal dialog that asks for the bank account's ledger number and a one-letter journal, then
 * writes posting files for the rows it is given. Each row produces one Felnf header record and two
 * Felnt line records with the same journal and serial number: one on the bank account and one on
 * the row's contra account. Both lists go to DbfFajlGeneralo, which writes them into the company
 * folder. The validation and closing handlers, the preparation step and the result display all
 * come from ExportForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Konverter.Common.View;
using Konverter.Bank.Importalok;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Common;
using Konverter.Entities;

namespace Konverter.Bank.View
{
    /// <summary>
    /// A banki tételek feladása: a bankszámla főkönyvi száma és naplója, a napló ellenőrzése, a régi
    /// feladási fájlok törlése, mentés, majd a FELNF és FELNT fájlok írása.
    /// </summary>
    public class BankFeladasForm : ExportForm
    {
        private readonly Ceg ceg;
        private readonly List<DataRow> tetelek;
        /// <summary>
        /// Eight characters, the same limit as the contra account column.
        /// </summary>
        private readonly TextBox tbxFokszam = new TextBox { Name = "tbxFokszam", MaxLength = 8 };
        /// <summary>
        /// One letter, uppercased as it is typed.
        /// </summary>
        private readonly TextBox tbxNaplo = new TextBox { Name = "tbxNaplo", MaxLength = 1, CharacterCasing = CharacterCasing.Upper };

        public BankFeladasForm(Ceg ceg, List<DataRow> tetelek)
        {
            this.ceg = ceg;
            this.tetelek = tetelek;
            Urlap.BeallitParbeszedablak(this, "Banki tételek feladása", 400, 170);

            tbxFokszam.Validating += TbxLedgerAccount_Validating;
            tbxNaplo.Validating += TbxNaplo_Validating;
            FormClosing += ExportForm_FormClosing;

            var mezok = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] {
                new Label { Text = "Bankszámla főkönyvi száma:", AutoSize = true }, tbxFokszam,
                new Label { Text = "Napló:", AutoSize = true }, tbxNaplo });
            Urlap.RogzitCellakat(mezok);
            var btnFeladas = new Button { Name = "btnFeladas", Text = "Feladás", AutoSize = true };
            btnFeladas.Click += BtnFeladas_Click;
            // With CausesValidation set to false, cancelling can close the dialog without passing
            // the field checks first.
            var btnMegse = new Button { Name = "btnMegse", Text = "Mégse", AutoSize = true, CausesValidation = false };
            btnMegse.Click += BtnMegse_Click;
            var gombok = Urlap.GombSor(btnMegse, btnFeladas);
            Controls.Add(mezok);
            Controls.Add(gombok);
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // Stops if any field's Validating handler cancels.
            if (!ValidateChildren()) { return; }
            var konyvtar = ceg.KonyvelesiAllomanyEleresiUtvonala;
            var naplo = tbxNaplo.Text;
            try
            {
                // A napló ellenőrzése is a try-ban fut: hiányzó naplótáblánál az olvasó üzenete jelenik meg.
                if (!ElokeszitFeladast(ceg, naplo)) { return; }

                Cursor = Cursors.WaitCursor;
                var nfs = new List<Felnf>();
                var nts = new List<Felnt>();
                // Serial numbers start at 1 and tie each header record to its two line records;
                // the third row gets 3 on all three.
                var sorszam = 1;
                foreach (var tetel in tetelek)
                {
                    // Field<DateTime> throws on a null date; the grid view passes only rows that
                    // have one.
                    var datum = tetel.Field<DateTime>(BankImportalo.DATE_COLUMN_NAME);
                    var osszeg = tetel.Field<decimal>(BankImportalo.AMOUNT_COLUMN_NAME);
                    var gyujto = tetel.Field<string>(BankImportalo.ACCOUNTING_COLLECTOR_COLUMN_NAME);
                    nfs.Add(new Felnf
                    {
                        Naplo = naplo, Sorszam = sorszam.ToString(), Bizev = datum.ToString("yy"), Honap = datum.ToString("MM"), Bizdat = datum.ToString("dd"),
                        Szoveg = Segedprogramok.SubText(tetel.Field<string>(BankImportalo.TEXT_COLUMN_NAME), ceg.Konyveloprogram), Teljdat = datum
                    });
                    // Jóváírásnál (pozitív összeg) a bankszámla tartozik, terhelésnél követel; az ellenszámla a másik oldalon áll.
                    nts.Add(new Felnt { Naplo = naplo, Sorszam = sorszam.ToString(), TK = osszeg >= 0 ? "T" : "K", Fokszam = tbxFokszam.Text.Trim(), Ossz = Math.Abs(osszeg), Gyujto = gyujto });
                    // For example, an amount of -5000 gives K on the bank account and T on the
                    // contra account, both for 5000. Zero counts as a credit and gets T on the
                    // bank account.
                    nts.Add(new Felnt { Naplo = naplo, Sorszam = sorszam.ToString(), TK = osszeg >= 0 ? "K" : "T", Fokszam = tetel.Field<string>(BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME).Trim(), Ossz = Math.Abs(osszeg), Gyujto = gyujto });
                    sorszam++;
                }
                // Files are written only after every record is built, so an error in any row stops
                // the process before anything is written.
                var dbfFajlGeneralo = new DbfFajlGeneralo(ceg.Konyveloprogram);
                dbfFajlGeneralo.GeneralFelnfDbf(konyvtar, nfs);
                dbfFajlGeneralo.GeneralFelntDbf(konyvtar, nts);

                MegjelenitFeladasEredmenyet(ceg, $"-könyvelési tételek: {nfs.Count} db");
                DialogResult = DialogResult.OK;
                // The dialog closes only on success; after an error it stays open so the user can
                // try again.
                BezarForm();
            }
            catch (Exception ex)
            {
                // The exception is logged, and its message is shown to the user.
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Hiba lépett fel a feladási fájlok létrehozása során! A hiba további részletei: " + ex.Message);
            }
            finally { Cursor = Cursors.Default; }
        }
    }
}
