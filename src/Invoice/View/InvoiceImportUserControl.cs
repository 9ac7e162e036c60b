/*
 * Import view placed in the main window's table panel. The user browses for a file, Beolvasás
 * passes the path to the controller, and the controller fills the grid through MegjelenitSzamlak
 * or clears it through Reset. Feladás opens the export form with the controller's parameters and
 * company. SetController must run before any button is clicked, because the handlers use the
 * controller directly. Only the exclusion and exchange rate columns are left editable, and the
 * edits go into the bound DataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Konverter.Common;
using Konverter.Invoice.Controller;

namespace Konverter.Invoice.View
{
    /// <summary>
    /// A kimenő számlák fájlból történő feladása a főablak cellájában: fájl tallózása, beolvasás a
    /// vezérlővel, a beolvasott számlák rácsa (a "Nem kerül feladásra" oszlop jelölhető), feladás és
    /// bezárás; bezáráskor visszaadja a főablak menüit.
    /// </summary>
    public class InvoiceImportUserControl : UserControl
    {
        private readonly TextBox tbxFajl = new TextBox { Name = "tbxFajl", Dock = DockStyle.Fill };
        /// <summary>
        /// Users cannot add or delete rows, so the grid always holds exactly the imported invoices.
        /// </summary>
        private readonly DataGridView dgvSzamlak = new DataGridView { Name = "dgvSzamlak", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly Button btnFeladas = new Button { Name = "btnFeladas", Text = "Feladás", AutoSize = true, Enabled = false };
        /// <summary>
        /// Set through SetController; every button handler uses it.
        /// </summary>
        private InvoiceImportController controller;

        /// <summary>
        /// Owner of the export dialog, and the form whose menus and company selection are
        /// re-enabled on close.
        /// </summary>
        public KonverterForm MainForm { get; }

        public InvoiceImportUserControl(string title, KonverterForm mainForm)
        {
            MainForm = mainForm;
            Dock = DockStyle.Fill;
            var btnTallozas = new Button { Name = "btnTallozas", Text = "Tallózás...", AutoSize = true, Dock = DockStyle.Right };
            btnTallozas.Click += BtnTallozas_Click;
            var btnBeolvasas = new Button { Name = "btnBeolvasas", Text = "Beolvasás", AutoSize = true, Dock = DockStyle.Right };
            btnBeolvasas.Click += BtnBeolvasas_Click;
            btnFeladas.Click += BtnFeladas_Click;
            var btnBezaras = new Button { Name = "btnBezaras", Text = "Bezárás", AutoSize = true };
            btnBezaras.Click += BtnBezaras_Click;
            var fajlSor = new Panel { Dock = DockStyle.Top, Height = 30 };
            fajlSor.Controls.AddRange(new Control[] { tbxFajl, btnTallozas, btnBeolvasas });
            // Docked controls added later are laid out first, so adding the Fill grid first lets
            // it take the space left by the top and bottom rows.
            Controls.Add(dgvSzamlak);
            Controls.Add(fajlSor);
            Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 30, Font = new System.Drawing.Font(Font.FontFamily, 12) });
            Controls.Add(Common.View.Urlap.GombSor(btnBezaras, btnFeladas));
            // Runs after every binding, so the editable columns and the header text are set again
            // for each newly loaded table.
            dgvSzamlak.DataBindingComplete += (s, e) =>
            {
                // A "nem kerül feladásra" jelölés és a devizás számlák árfolyama szerkeszthető.
                foreach (DataGridViewColumn oszlop in dgvSzamlak.Columns) { oszlop.ReadOnly = oszlop.Name != GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME && oszlop.Name != Importers.CurrencyNavXmlImporter.ARFOLYAM; }
                // The check avoids an indexer exception when the bound table has no exclusion
                // column.
                if (dgvSzamlak.Columns.Contains(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME)) { dgvSzamlak.Columns[GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME].HeaderText = "Nem kerül feladásra"; }
            };
        }

        public void SetController(InvoiceImportController controller)
        {
            this.controller = controller;
        }

        /// <summary>A beolvasott számlák törlése a rácsból; a feladás nem érhető el.</summary>
        public void Reset()
        {
            // Mono a rácsot a DataSource törlése után is a korábbi vízszintes görgetési helytől rajzolná
            // (ArgumentOutOfRangeException): az első cella kiválasztása előbb visszagörget az első oszlopra.
            if (dgvSzamlak.Rows.Count > 0) { dgvSzamlak.CurrentCell = dgvSzamlak.Rows[0].Cells[0]; }
            // After this the grid shows nothing until MegjelenitSzamlak binds a new table.
            dgvSzamlak.DataSource = null;
            btnFeladas.Enabled = false;
        }

        /// <summary>A beolvasott számlák megjelenítése; a feladás elérhetővé válik.</summary>
        public void MegjelenitSzamlak(DataTable szamlak)
        {
            dgvSzamlak.DataSource = szamlak;
            btnFeladas.Enabled = true;
        }

        private void BtnTallozas_Click(object sender, EventArgs e)
        {
            // The filter comes from the controller, so each import type shows only its own file
            // kind; cancelling keeps the current path.
            using (var openFileDialog = new OpenFileDialog { Filter = controller.FileFilter })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK) { tbxFajl.Text = openFileDialog.FileName; }
            }
        }

        private void BtnBeolvasas_Click(object sender, EventArgs e)
        {
            // File.Exists also returns false when the file cannot be accessed, which is why the
            // message names both causes.
            if (!System.IO.File.Exists(tbxFajl.Text))
            {
                Segedprogramok.MegjelenitErrorMsgBox("A kiválasztott fájl nem található vagy a felhasználó nem rendelkezik elegendő jogosultsággal a fájl olvasásához!");
                return;
            }
            // The path must be set before LoadImportFile, which builds the importer from it.
            controller.FileName = tbxFajl.Text;
            controller.LoadImportFile();
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, such as a typed exchange rate, so that
            // value reaches the table before the export reads it.
            dgvSzamlak.EndEdit();
            using (var exportForm = new InvoiceExportForm(controller.ExportParameter, controller.Company))
            {
                exportForm.ShowDialog(MainForm);
            }
        }

        private void BtnBezaras_Click(object sender, EventArgs e)
        {
            // Re-enables the main form's menus, takes this view out of the panel and enables
            // company selection again.
            MainForm.BeallitMenuAllapot(true);
            MainForm.TableLayoutPanel.Controls.Remove(this);
            MainForm.CegKivalasztasa.Enabled = true;
        }
    }
}
