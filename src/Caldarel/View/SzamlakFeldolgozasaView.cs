/*
 * Shows the invoices waiting to be posted in a top grid and, below it, the posting lines and
 * analytics of the current invoice, and turns button clicks and cell double-clicks into events
 * that a presenter handles through ISzamlakFeldolgozasaView. The presenter sends the list in
 * through SzamlakDataSource and reads the user's choice back through KivalasztottSzamla and
 * KivalasztottKontirozasTetel. Whenever the current invoice row changes or the list is replaced,
 * MegjelenitKivalasztottSzamla rebinds the two lower grids to that invoice's items. The form holds
 * no invoice state beyond what its grids are bound to.
 */
using System;
using System.Windows.Forms;
using Konverter.Common.View;
using Konverter.Core;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// A NAV Online számla rendszerből letöltött számlák feldolgozása.
    /// </summary>
    public interface ISzamlakFeldolgozasaView : IView
    {
        /// <summary>
        /// Raised only by the download button; the view does nothing else on that click.
        /// </summary>
        event EventHandler LetoltesKeres;

        /// <summary>
        /// Raised after both grids have committed their pending cell edits, so the handler sees the
        /// latest skip flags and general ledger numbers.
        /// </summary>
        event EventHandler FeladasKeres;

        /// <summary>
        /// Raised by the partner search button and by a double-click on a partner code cell.
        /// </summary>
        event EventHandler PartnerKeresesKeres;

        /// <summary>
        /// Raised by the general ledger search button and by a double-click on a general ledger
        /// number cell of the posting grid.
        /// </summary>
        event EventHandler FokonyviSzamKeresesKeres;

        /// <summary>
        /// Raised by a button that stays hidden until BeallitVevokodFeltoltesLathato(true) is
        /// called.
        /// </summary>
        event EventHandler VevokodFeltoltesKeres;

        /// <summary>A vevőkód nélküli vevők kódjának kitöltése csak kimenő számláknál látszik.</summary>
        void BeallitVevokodFeltoltesLathato(bool lathato);

        /// <summary>
        /// Write-only: setting it replaces the invoice list and also rebinds the posting and
        /// analytics grids to the new current row.
        /// </summary>
        object SzamlakDataSource { set; }

        /// <summary>
        /// Null when the grid has no current row.
        /// </summary>
        Szamla KivalasztottSzamla { get; }

        /// <summary>
        /// Null when no invoice is current or the invoice has no posting items.
        /// </summary>
        Kontirozas.Tetel KivalasztottKontirozasTetel { get; }

        /// <summary>A rácsok újrarajzolása a számlák változása után.</summary>
        void Frissit();

        void AktivalSzamlakGrid();

        void AktivalKontirozasGrid();
    }

    /// <summary>
    /// A feldolgozás MDI ablaka: a cég feladásra váró számlái az ablak irányában (bejövő vagy kimenő), a
    /// kiválasztott számla kontírozása (a főkönyvi szám módosítható) és analitikája; letöltés a NAV
    /// rendszeréből és feladás.
    /// </summary>
    public class SzamlakFeldolgozasaView : Form, ISzamlakFeldolgozasaView
    {
        /// <summary>
        /// Column names equal the bound property names, and the constructor's read-only loops and
        /// double-click checks compare against those names.
        /// </summary>
        private readonly DataGridView dgvSzamlak = Racs("dgvSzamlak", false, (nameof(Szamla.Kihagyva), "Kihagy"), (nameof(Szamla.Sorszam), "Számla sorszáma"),
            (nameof(Szamla.Partnerkod), "Partnerkód"), (nameof(Szamla.Partnernev), "Partner neve"), (nameof(Szamla.KibocsatasDatuma), "Kibocsátás dátuma"),
            (nameof(Szamla.TeljesitesDatuma), "Teljesítés dátuma"), (nameof(Szamla.BruttoOsszesen), "Bruttó (Ft)"), (nameof(Szamla.Devizanem), "Devizanem"),
            (nameof(Szamla.Arfolyam), "Árfolyam"), (nameof(Szamla.Allapot), "Állapot"));
        /// <summary>
        /// Only the FokonyviSzam column of this grid is left editable by the constructor.
        /// </summary>
        private readonly DataGridView dgvKontirozas = Racs("dgvKontirozas", false, (nameof(Kontirozas.Tetel.TK), "T/K"), (nameof(Kontirozas.Tetel.FokonyviSzam), "Főkönyvi számla"),
            (nameof(Kontirozas.Tetel.Osszeg), "Összeg"), (nameof(Kontirozas.Tetel.AfaIrany), "Ir."), (nameof(Kontirozas.Tetel.AfaKulcs), "%"),
            (nameof(Kontirozas.Tetel.AfaGyujto), "Áfa-gyűjtő"), (nameof(Kontirozas.Tetel.Gyujto), "Gyűjtő"));
        /// <summary>
        /// Passing true makes this whole grid read-only, so the constructor needs no per-column
        /// loop for it.
        /// </summary>
        private readonly DataGridView dgvAnalitika = Racs("dgvAnalitika", true, (nameof(Analitika.Tetel.AfaKulcs), "%"), (nameof(Analitika.Tetel.Netto), "Nettó"),
            (nameof(Analitika.Tetel.Afa), "Áfa"), (nameof(Analitika.Tetel.Brutto), "Bruttó"), (nameof(Analitika.Tetel.NettoHuf), "Nettó (Ft)"),
            (nameof(Analitika.Tetel.AfaHuf), "Áfa (Ft)"), (nameof(Analitika.Tetel.LevonhatoAfaGyujto), "Levonható á.gy."), (nameof(Analitika.Tetel.FizetendoAfaGyujto), "Fizetendő á.gy."));

        public event EventHandler LetoltesKeres;
        public event EventHandler FeladasKeres;
        public event EventHandler PartnerKeresesKeres;
        public event EventHandler FokonyviSzamKeresesKeres;
        public event EventHandler VevokodFeltoltesKeres;
        /// <summary>
        /// Kept as a field, unlike the other buttons, because BeallitVevokodFeltoltesLathato
        /// toggles its visibility after construction.
        /// </summary>
        private readonly Button btnVevokodFeltoltes = new Button { Name = "btnVevokodFeltoltes", Text = "Vevőkódok kitöltése", AutoSize = true, Visible = false };

        public IView SzuloView { get; set; }

        public SzamlakFeldolgozasaView(string cim)
        {
            Text = cim;
            // Csak a kihagyás jelölése és a kontírozás főkönyvi száma szerkeszthető.
            foreach (DataGridViewColumn oszlop in dgvSzamlak.Columns) { oszlop.ReadOnly = oszlop.Name != nameof(Szamla.Kihagyva); }
            // Leaves FokonyviSzam as the only editable posting column, so the 8-character limit
            // set on the editing text box below applies in practice only to general ledger
            // numbers.
            foreach (DataGridViewColumn oszlop in dgvKontirozas.Columns) { oszlop.ReadOnly = oszlop.Name != nameof(Kontirozas.Tetel.FokonyviSzam); }
            // EditingControlShowing fires each time a cell editor appears, so the limit is set on
            // every edit instead of once.
            dgvKontirozas.EditingControlShowing += (s, e) => { if (e.Control is TextBox szerkeszto) { szerkeszto.MaxLength = 8; } };
            // Keeps the posting and analytics grids following the invoice the user moves to.
            dgvSzamlak.SelectionChanged += (s, e) => MegjelenitKivalasztottSzamla();
            // A partnerkód, illetve a főkönyvi szám cellájára duplán kattintva nyílik a kereső.
            dgvSzamlak.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && dgvSzamlak.Columns[e.ColumnIndex].Name == nameof(Szamla.Partnerkod)) { PartnerKeresesKeres?.Invoke(this, EventArgs.Empty); } };
            // RowIndex is -1 for a header double-click, which the check excludes so that no
            // row-less search starts.
            dgvKontirozas.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && dgvKontirozas.Columns[e.ColumnIndex].Name == nameof(Kontirozas.Tetel.FokonyviSzam)) { FokonyviSzamKeresesKeres?.Invoke(this, EventArgs.Empty); } };

            var btnLetoltes = new Button { Name = "btnLetoltes", Text = "Számlák letöltése a NAV Online számla rendszerből", AutoSize = true };
            btnLetoltes.Click += (s, e) => LetoltesKeres?.Invoke(this, EventArgs.Empty);
            var btnFeladas = new Button { Name = "btnFeladas", Text = "Feladás", AutoSize = true };
            // EndEdit first pushes a value still being typed or a checkbox just toggled into the
            // bound object; without it the posting handler could read the old value.
            btnFeladas.Click += (s, e) => { dgvSzamlak.EndEdit(); dgvKontirozas.EndEdit(); FeladasKeres?.Invoke(this, EventArgs.Empty); };
            var btnPartnerKereses = new Button { Name = "btnPartnerKereses", Text = "Partner keresése", AutoSize = true };
            btnPartnerKereses.Click += (s, e) => PartnerKeresesKeres?.Invoke(this, EventArgs.Empty);
            var btnFokonyviSzamKereses = new Button { Name = "btnFokonyviSzamKereses", Text = "Főkönyvi szám keresése", AutoSize = true };
            btnFokonyviSzamKereses.Click += (s, e) => FokonyviSzamKeresesKeres?.Invoke(this, EventArgs.Empty);
            btnVevokodFeltoltes.Click += (s, e) => VevokodFeltoltesKeres?.Invoke(this, EventArgs.Empty);
            var btnBezaras = new Button { Name = "btnBezaras", Text = "Bezárás", AutoSize = true };
            btnBezaras.Click += (s, e) => Bezar();

            // Two by two: invoices span the top 60% across both columns, posting lines take the
            // bottom-left half and analytics the bottom-right half.
            var racsok = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            racsok.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            racsok.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            racsok.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            racsok.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            racsok.Controls.Add(dgvSzamlak, 0, 0);
            racsok.SetColumnSpan(dgvSzamlak, 2);
            racsok.Controls.Add(dgvKontirozas, 0, 1);
            racsok.Controls.Add(dgvAnalitika, 1, 1);
            Controls.Add(racsok);
            Controls.Add(Urlap.GombSor(btnBezaras, btnFeladas, btnFokonyviSzamKereses, btnVevokodFeltoltes, btnPartnerKereses, btnLetoltes));
        }

        /// <summary>
        /// Builds a grid with explicit columns only; AutoGenerateColumns is off, so properties not
        /// listed never appear.
        /// </summary>
        private static DataGridView Racs(string nev, bool csakOlvashato, params (string tulajdonsag, string fejlec)[] oszlopok)
        {
            var racs = new DataGridView
            {
                Name = nev, Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = csakOlvashato, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            foreach (var (tulajdonsag, fejlec) in oszlopok)
            {
                // Only the Kihagyva property gets a checkbox column; every other property is shown
                // as text.
                racs.Columns.Add(tulajdonsag == nameof(Szamla.Kihagyva) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn());
                // Takes the column back from the collection because the added column was created
                // untyped by the conditional expression.
                var oszlop = racs.Columns[racs.Columns.Count - 1];
                oszlop.Name = tulajdonsag;
                oszlop.DataPropertyName = tulajdonsag;
                oszlop.HeaderText = fejlec;
                oszlop.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            racs.DoubleBuffered(true);
            return racs;
        }

        /// <summary>A listát a rács közvetlenül kapja (Mono a csere után így köti újra az oszlopokat).</summary>
        public object SzamlakDataSource
        {
            set
            {
                // Setting null first forces a full rebind even when the same list object is
                // assigned again.
                dgvSzamlak.DataSource = null;
                dgvSzamlak.DataSource = value;
                // Called explicitly so the lower grids match the new current row, or are emptied
                // when the list is empty or null.
                MegjelenitKivalasztottSzamla();
            }
        }

        public void BeallitVevokodFeltoltesLathato(bool lathato) => btnVevokodFeltoltes.Visible = lathato;

        /// <summary>
        /// The cast yields null when the current row is bound to something other than a Szamla.
        /// </summary>
        public Szamla KivalasztottSzamla => dgvSzamlak.CurrentRow?.DataBoundItem as Szamla;

        public Kontirozas.Tetel KivalasztottKontirozasTetel => dgvKontirozas.CurrentRow?.DataBoundItem as Kontirozas.Tetel;

        public void Frissit()
        {
            dgvSzamlak.Refresh();
            // Remembers the posting row before rebinding, since rebinding moves the current row
            // back to the first one.
            var sor = dgvKontirozas.CurrentRow?.Index;
            MegjelenitKivalasztottSzamla();
            // A null index makes the lifted comparison false, so nothing is restored; for example,
            // with row 2 current before and at least 3 rows after, the current cell returns to row
            // 2.
            if (sor < dgvKontirozas.Rows.Count) { dgvKontirozas.CurrentCell = dgvKontirozas.Rows[sor.Value].Cells[0]; }
        }

        private void MegjelenitKivalasztottSzamla()
        {
            // Each grid's DataSource is set to null before the new list so that the columns are
            // bound again even for the same list; a null invoice leaves both grids empty.
            var szamla = dgvSzamlak.CurrentRow?.DataBoundItem as Szamla;
            dgvKontirozas.DataSource = null;
            dgvKontirozas.DataSource = szamla?.Kontirozas.Tetelek;
            dgvAnalitika.DataSource = null;
            dgvAnalitika.DataSource = szamla?.Analitika.Tetelek;
        }

        public void Megjelenit() => Show();

        public void Bezar() => Close();

        /// <summary>
        /// Enabling or disabling the form affects every control in it at once.
        /// </summary>
        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;

        public void AktivalSzamlakGrid() => dgvSzamlak.Focus();

        public void AktivalKontirozasGrid() => dgvKontirozas.Focus();
    }
}
