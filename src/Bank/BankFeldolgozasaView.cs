/*
 * Shows a company's bank items in a grid inside the main window. FillBankImportDataGridView
 * receives a read DataTable, applies the company's conditions to it, binds it, and sets headers,
 * editable columns and formatting. After every binding, rows without a date are greyed and locked.
 * When the conditions dialog closes with OK, the conditions are applied again to the table already
 * bound. Posting keeps the rows that are not excluded and have a date, refuses if any lacks a
 * contra account or the company folder is missing, and otherwise passes the rows to
 * BankFeladasForm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Konverter.Bank.Importalok;
using Konverter.Bank.View;
using Konverter.Common.View;
using Konverter.Entities;

namespace Konverter.Bank
{
    /// <summary>
    /// Banki tételek feldolgozása a főablakban (MDI gyermekablak): beolvasás, a cég banki feltételei,
    /// a tételek áttekintése és feladása a könyvelő programba.
    /// </summary>
    public class BankFeldolgozasaView : Form
    {
        /// <summary>
        /// The company whose conditions, accounting program and folder every step here reads; the
        /// same instance is handed to the read, conditions and posting dialogs.
        /// </summary>
        private readonly Ceg ceg;
        private readonly DataGridView dgvBankiTetelek = new DataGridView { Name = "dgvBankiTetelek", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly Button btnFeladas = new Button { Name = "btnFeladas", Text = "Feladás", AutoSize = true };

        /// <summary>
        /// Az oszlopok fejlécei; a Ellenszámla és a Nem kerül feladásba szerkeszthető.
        /// </summary>
        private static readonly (string oszlop, string fejlec)[] Oszlopok =
        {
            (BankImportalo.IS_NOT_EXPORT_COLUMN_NAME, "Nem kerül feladásba"), (BankImportalo.DATE_COLUMN_NAME, "Dátum"),
            (BankImportalo.PARTNER_NAME_COLUMN_NAME, "Partner neve"), (BankImportalo.BANK_ACCOUNT_NUMBER_COLUMN_NAME, "Bankszámlaszám"),
            (BankImportalo.NARRATIVE_COLUMN_NAME, "Közlemény"), (BankImportalo.AMOUNT_COLUMN_NAME, "Összeg"),
            (BankImportalo.TEXT_COLUMN_NAME, "Szöveg"), (BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME, "Ellenszámla"),
            (BankImportalo.ACCOUNTING_COLLECTOR_COLUMN_NAME, "Gyűjtő"),
        };

        /// <summary>
        /// The window opens as a maximized MDI child of the main form, and closing it calls
        /// VisszaallitFoablak on that form.
        /// </summary>
        public BankFeldolgozasaView(KonverterForm foForm, Ceg ceg)
        {
            this.ceg = ceg;
            Text = "Banki tételek - " + ceg.Info;
            MdiParent = foForm;
            WindowState = FormWindowState.Maximized;
            FormClosed += (s, e) => foForm.VisszaallitFoablak();

            var btnBeolvasas = new Button { Name = "btnBeolvasas", Text = "Beolvasás...", AutoSize = true };
            // The read dialog opens modelessly with this view as its owner, so this view stays
            // usable while it is open.
            btnBeolvasas.Click += (s, e) => new BankiTetelekBeolvasasaView(this, ceg).Show(this);
            var btnFeltetelek = new Button { Name = "btnFeltetelek", Text = "Banki feltételek...", AutoSize = true };
            btnFeltetelek.Click += BtnFeltetelek_Click;
            btnFeladas.Click += BtnFeladas_Click;
            var btnBezaras = new Button { Name = "btnBezaras", Text = "Bezárás", AutoSize = true };
            btnBezaras.Click += (s, e) => Close();
            var gombok = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            gombok.Controls.AddRange(new Control[] { btnBeolvasas, btnFeltetelek, btnFeladas, btnBezaras });

            // DataBindingComplete fires each time the grid finishes binding its rows, so the grey
            // and read-only styling is restored whenever the rows are rebuilt.
            dgvBankiTetelek.DataBindingComplete += (s, e) => BeallitSorokat();
            Urlap.KorlatozBevitelHosszat(dgvBankiTetelek);
            Controls.Add(dgvBankiTetelek);
            // The top-docked panel is added after the fill-docked grid; WinForms docks the last
            // added control first, so the panel takes the top strip and the grid fills the rest.
            Controls.Add(gombok);
            // Posting stays disabled until SetControlsState(true) is called.
            SetControlsState(false);
        }

        /// <summary>
        /// A beolvasott tételek megjelenítése; a cég banki feltételei kitöltik az ellenszámlát és a szöveget.
        /// </summary>
        public void FillBankImportDataGridView(DataTable dt)
        {
            // Conditions run on the DataTable before binding, so the grid shows contra accounts
            // and texts already filled in.
            AlkalmazFeltetelek(dt);
            dgvBankiTetelek.DataSource = dt;
            // Every column named in Oszlopok must exist in the table; a missing name makes
            // Columns[...] return null and the header assignment throw.
            foreach (var (oszlop, fejlec) in Oszlopok)
            {
                var gridOszlop = dgvBankiTetelek.Columns[oszlop];
                gridOszlop.HeaderText = fejlec;
                // Only the exclusion flag and the contra account stay editable; every other listed
                // column, the text included, becomes read-only.
                gridOszlop.ReadOnly = oszlop != BankImportalo.IS_NOT_EXPORT_COLUMN_NAME && oszlop != BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME;
            }
            // N0 shows amounts as whole numbers with group separators and no decimal places.
            dgvBankiTetelek.Columns[BankImportalo.AMOUNT_COLUMN_NAME].DefaultCellStyle.Format = "N0";
            // Az ellenszámla a FELNT 8 karakteres FOKSZAM mezőjébe kerül.
            ((DataGridViewTextBoxColumn)dgvBankiTetelek.Columns[BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME]).MaxInputLength = 8;
            // The styling is applied here as well, after the columns are configured, in addition
            // to the DataBindingComplete handler.
            BeallitSorokat();
        }

        /// <summary>
        /// Only the posting button depends on whether items exist; reading and editing conditions
        /// stay available.
        /// </summary>
        public void SetControlsState(bool vannakTetelek)
        {
            btnFeladas.Enabled = vannakTetelek;
        }

        /// <summary>
        /// A dátum nélküli tételek szürkék, és nem adhatók fel.
        /// </summary>
        private void BeallitSorokat()
        {
            // Each bound item is cast to DataRowView, so the data source must be a DataTable;
            // AllowUserToAddRows is false, so there is no placeholder row with a null
            // DataBoundItem.
            foreach (DataGridViewRow sor in dgvBankiTetelek.Rows)
            {
                if (((DataRowView)sor.DataBoundItem).Row.IsNull(BankImportalo.DATE_COLUMN_NAME))
                {
                    sor.DefaultCellStyle.BackColor = Color.LightGray;
                    // This only greys and locks rows; it never resets the style of a row that has
                    // a date.
                    sor.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Tételenként az első illeszkedő feltétel adja az ellenszámlát, és ha van, a helyettesítő szöveget.
        /// </summary>
        private void AlkalmazFeltetelek(DataTable dt)
        {
            // Ordering by Id makes the lowest Id win when several conditions match. If conditions
            // 3 and 7 both match a row, condition 3 sets the contra account.
            var feltetelek = ceg.BankiFeltetelek.OrderBy(f => f.Id).ToList();
            foreach (DataRow sor in dt.Rows)
            {
                // Field<decimal> throws if the amount cell is null, while null string cells are
                // passed to Illeszkedik as null.
                var feltetel = feltetelek.FirstOrDefault(f => f.Illeszkedik(sor.Field<string>(BankImportalo.PARTNER_NAME_COLUMN_NAME), sor.Field<string>(BankImportalo.NARRATIVE_COLUMN_NAME),
                    sor.Field<string>(BankImportalo.BANK_ACCOUNT_NUMBER_COLUMN_NAME), sor.Field<string>(BankImportalo.TEXT_COLUMN_NAME), sor.Field<decimal>(BankImportalo.AMOUNT_COLUMN_NAME)));
                // A row that matches no condition keeps the contra account and text it already
                // had.
                if (feltetel == null) { continue; }
                sor[BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME] = feltetel.LedgerAccount;
                // The text is replaced only when the condition's replacement text is not blank;
                // otherwise only the contra account changes.
                if (!string.IsNullOrWhiteSpace(feltetel.ReplacementText))
                {
                    sor[BankImportalo.TEXT_COLUMN_NAME] = Segedprogramok.SubText(feltetel.ReplacementText, ceg.Konyveloprogram);
                }
            }
        }

        private void BtnFeltetelek_Click(object sender, EventArgs e)
        {
            using (var feltetelekForm = new BankiFeltetelekForm(ceg))
            {
                // Conditions are applied again only after OK and only if a table is bound.
                // Applying them again overwrites the contra account and text of matching rows,
                // hand edits included, and leaves non-matching rows alone.
                if (feltetelekForm.ShowDialog(this) == DialogResult.OK && dgvBankiTetelek.DataSource is DataTable dt)
                {
                    AlkalmazFeltetelek(dt);
                }
            }
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // EndEdit commits a pending cell edit, such as a just-ticked checkbox or a typed
            // contra account, so the filter below sees it.
            dgvBankiTetelek.EndEdit();
            // Field<bool> throws if an exclusion cell is null. Rows with a null date are skipped
            // even when they are not excluded.
            var tetelek = ((DataTable)dgvBankiTetelek.DataSource).AsEnumerable()
                .Where(r => !r.Field<bool>(BankImportalo.IS_NOT_EXPORT_COLUMN_NAME) && !r.IsNull(BankImportalo.DATE_COLUMN_NAME)).ToList();
            if (tetelek.Count == 0)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Nincs feladható banki tétel!");
                return;
            }
            // A contra account that is empty or only whitespace counts as missing.
            var ellenszamlaNelkul = tetelek.Where(r => string.IsNullOrWhiteSpace(r.Field<string>(BankImportalo.CONTRA_ACCOUNT_COLUMN_NAME))).ToList();
            if (ellenszamlaNelkul.Count > 0)
            {
                // Each offending row is listed as its date in yyyy.MM.dd. form, the partner name
                // and the amount with no decimals, one row per line.
                Segedprogramok.MegjelenitErrorMsgBox("Az alábbi tételekhez nincs ellenszámla megadva, ezért a feladás nem lehetséges:\n" +
                    string.Join("\n", ellenszamlaNelkul.Select(r => $"{r.Field<DateTime>(BankImportalo.DATE_COLUMN_NAME):yyyy.MM.dd.} {r.Field<string>(BankImportalo.PARTNER_NAME_COLUMN_NAME)} {r.Field<decimal>(BankImportalo.AMOUNT_COLUMN_NAME):N0}")));
                return;
            }
            // The folder is checked before the posting dialog opens, so a missing folder stops the
            // process before the ledger number is asked for.
            if (!System.IO.Directory.Exists(ceg.KonyvelesiAllomanyEleresiUtvonala))
            {
                Segedprogramok.MegjelenitErrorMsgBox("A feladás nem lehetséges, a cég könyvtára (" + ceg.KonyvelesiAllomanyEleresiUtvonala + ") nem létezik!");
                return;
            }
            // The dialog's result is ignored; the grid is neither cleared nor changed after
            // posting.
            using (var feladasForm = new BankFeladasForm(ceg, tetelek))
            {
                feladasForm.ShowDialog(this);
            }
        }
    }
}
