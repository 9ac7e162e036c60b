/*
 * Provides a modal search dialog that shows a table from the accounting program in a read-only
 * grid. Choosing a row by button or double-click raises Kivalaszt, and Mégse raises BezarView. The
 * dialog raises BetoltView when the form loads, so its presenter can fill the grid through the
 * write-only data source. The partner variant adds a new-partner button and can select a row by
 * partner code after the table has changed. The ledger-account variant only sets its title.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// The presenter selects a partner by code with SorKivalasztasa and asks yes/no questions
    /// through MegjelenitKerdes.
    /// </summary>
    public interface IPartnerKereseseView : IView
    {
        event EventHandler BetoltView;
        event EventHandler BezarView;
        event EventHandler MegjelenitRogzitesUjPartnerkentView;
        event EventHandler Kivalaszt;
        object DataGridViewDataSource { set; }
        /// <summary>
        /// The current row as a DataRowView, or null when there is none.
        /// </summary>
        DataRowView KivalasztottSor { get; }
        void SorKivalasztasa(string partnerkod);
        bool MegjelenitKerdes(string kerdes, bool alapertelmezettIgen);
    }

    public interface IFokonyviSzamlaKereseseView : IView
    {
        event EventHandler BetoltView;
        event EventHandler BezarView;
        event EventHandler Kivalaszt;
        object DataGridViewDataSource { set; }
        DataRowView KivalasztottSor { get; }
    }

    /// <summary>
    /// Kereső párbeszédablak: a könyvelő program egy táblája rácsban, kiválasztás (gomb vagy
    /// dupla kattintás), mégse.
    /// </summary>
    public class KeresoView : Form, IView
    {
        /// <summary>
        /// Single, whole-row selection, so the current row is the chosen one.
        /// </summary>
        protected readonly DataGridView dgvTalalatok = new DataGridView
        {
            Name = "dgvTalalatok", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        /// <summary>
        /// Kept as a field so derived dialogs can add their own buttons to the same row.
        /// </summary>
        protected readonly FlowLayoutPanel gombok;

        public event EventHandler BetoltView;
        public event EventHandler BezarView;
        public event EventHandler Kivalaszt;

        public IView SzuloView { get; set; }

        public KeresoView(string cim)
        {
            Urlap.BeallitParbeszedablak(this, cim, 700, 450);
            // The shared setup is followed by a resizable border, so wide tables can be enlarged.
            FormBorderStyle = FormBorderStyle.Sizable;
            var btnKivalaszt = new Button { Name = "btnKivalaszt", Text = "Kiválaszt", AutoSize = true };
            btnKivalaszt.Click += (s, e) => Kivalaszt?.Invoke(this, EventArgs.Empty);
            var btnMegse = new Button { Name = "btnMegse", Text = "Mégse", AutoSize = true };
            btnMegse.Click += (s, e) => BezarView?.Invoke(this, EventArgs.Empty);
            // RowIndex is -1 for the header, so double-clicking a column header does not select
            // anything.
            dgvTalalatok.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { Kivalaszt?.Invoke(this, EventArgs.Empty); } };
            // Mégse is passed before Kiválaszt.
            gombok = Urlap.GombSor(btnMegse, btnKivalaszt);
            Controls.Add(dgvTalalatok);
            Controls.Add(gombok);
            // BetoltView fires on Load, which happens inside ShowDialog, so the grid is filled
            // before the user sees it.
            Load += (s, e) => BetoltView?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing the source first forces the grid to rebind even when the same object is
        /// assigned again.
        /// </summary>
        public object DataGridViewDataSource { set { dgvTalalatok.DataSource = null; dgvTalalatok.DataSource = value; } }

        /// <summary>
        /// Null when no row is current or the bound item is not a DataRowView.
        /// </summary>
        public DataRowView KivalasztottSor => dgvTalalatok.CurrentRow?.DataBoundItem as DataRowView;

        public void Megjelenit() => ShowDialog();

        public void Bezar() => Close();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;
    }

    /// <summary>A könyvelő program szállítói vagy vevői között keres; új partner is rögzíthető.</summary>
    public class PartnerKereseseView : KeresoView, IPartnerKereseseView
    {
        public event EventHandler MegjelenitRogzitesUjPartnerkentView;

        public PartnerKereseseView() : base("Partner keresése")
        {
            var btnUjPartner = new Button { Name = "btnUjPartner", Text = "Új partner", AutoSize = true };
            btnUjPartner.Click += (s, e) => MegjelenitRogzitesUjPartnerkentView?.Invoke(this, EventArgs.Empty);
            // Added after the base buttons, so it comes last in the shared row.
            gombok.Controls.Add(btnUjPartner);
        }

        /// <summary>A frissített táblában a partnerkód (vsz vagy vkod oszlop) szerint választja ki a sort.</summary>
        public void SorKivalasztasa(string partnerkod)
        {
            // Reassigning the current source makes the grid rebind through the setter and pick up
            // rows added to the table since it was bound.
            DataGridViewDataSource = dgvTalalatok.DataSource;
            // The table may have either code column, so each is checked with Contains before being
            // read. A match compares the trimmed cell text exactly with partnerkod.
            var sor = dgvTalalatok.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem is DataRowView partner &&
                new[] { Allandok.Vsz, Allandok.Vkod }.Any(o => partner.Row.Table.Columns.Contains(o) && partner.Row[o]?.ToString().Trim() == partnerkod));
            // With no matching row the current selection is left as it is.
            if (sor != null) { dgvTalalatok.CurrentCell = sor.Cells[0]; }
        }

        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public bool MegjelenitKerdes(string kerdes, bool alapertelmezettIgen) => Segedprogramok.MegjelenitQuestionMsgBox(kerdes) == DialogResult.Yes;
    }

    /// <summary>A könyvelő program főkönyvi számai között keres.</summary>
    public class FokonyviSzamlaKereseseView : KeresoView, IFokonyviSzamlaKereseseView
    {
        public FokonyviSzamlaKereseseView() : base("Főkönyvi szám keresése") { }
    }
}
