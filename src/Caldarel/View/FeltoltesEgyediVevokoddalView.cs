/*
 * Lists invoices in a grid with a check box per row. Every row starts checked. The caller reads
 * the still-checked invoices through KijeloltSzamlak after the Tovább or Kihagy button raises its
 * event. Each row carries its invoice object in Tag, so the selection maps straight back to
 * invoices. The other two buttons raise the inversion and abort events; inverting the selection is
 * a separate view call. Closing is also left to whoever handles the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// Buttons only raise events. The handler decides what to do and calls back into BetoltSzamlak,
    /// KijeloltSzamlak or MegforditKijeloles.
    /// </summary>
    public interface IFeltoltesEgyediVevokoddalView : IView
    {
        event EventHandler KijelolesMegforditasa;
        event EventHandler Megszakit;
        event EventHandler Kihagy;
        event EventHandler Tovabb;
        /// <summary>
        /// Appends rows and does not clear the grid, so a second call adds the invoices again.
        /// </summary>
        void BetoltSzamlak(IEnumerable<Szamla> szamlak);
        /// <summary>
        /// Built fresh from the grid on every read, in row order.
        /// </summary>
        List<Szamla> KijeloltSzamlak { get; }
        void MegforditKijeloles();
    }

    /// <summary>
    /// A vevőkód nélküli számlák listája kijelöléssel: a kijelöltek vevői egyedi vevőkódot kapnak
    /// (Tovább), vagy kimaradnak a feladásból (Kihagy).
    /// </summary>
    public class FeltoltesEgyediVevokoddalView : Form, IFeltoltesEgyediVevokoddalView
    {
        /// <summary>
        /// Row adding and deleting are off, so rows come only from BetoltSzamlak.
        /// </summary>
        private readonly DataGridView dgvSzamlak = new DataGridView { Name = "dgvSzamlak", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public event EventHandler KijelolesMegforditasa;
        public event EventHandler Megszakit;
        public event EventHandler Kihagy;
        public event EventHandler Tovabb;

        public IView SzuloView { get; set; }

        public FeltoltesEgyediVevokoddalView()
        {
            Urlap.BeallitParbeszedablak(this, "Feltöltés egyedi vevőkóddal", 700, 400);
            // Column 0 is the check box; KijeloltSzamlak and MegforditKijeloles address it by
            // index, so it has to stay first.
            dgvSzamlak.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Kijelolve", HeaderText = "" });
            dgvSzamlak.Columns.Add(new DataGridViewTextBoxColumn { Name = "Sorszam", HeaderText = "Számla sorszáma", ReadOnly = true });
            dgvSzamlak.Columns.Add(new DataGridViewTextBoxColumn { Name = "Partnernev", HeaderText = "Vevő neve", ReadOnly = true });
            dgvSzamlak.Columns.Add(new DataGridViewTextBoxColumn { Name = "Cim", HeaderText = "Cím", ReadOnly = true });
            // Array order fixes each button's index used by the Click wiring below, and also the
            // order passed to the button row.
            var gombok = new[] { ("btnTovabb", "Tovább"), ("btnKihagy", "Kihagy"), ("btnKijelolesMegforditasa", "Kijelölés megfordítása"), ("btnMegszakit", "Megszakít") }
                .Select(g => new Button { Name = g.Item1, Text = g.Item2, AutoSize = true }).ToArray();
            // EndEdit commits a check box the user has just clicked, so KijeloltSzamlak sees it
            // when the event handler reads the selection.
            gombok[0].Click += (s, e) => { dgvSzamlak.EndEdit(); Tovabb?.Invoke(this, EventArgs.Empty); };
            gombok[1].Click += (s, e) => { dgvSzamlak.EndEdit(); Kihagy?.Invoke(this, EventArgs.Empty); };
            gombok[2].Click += (s, e) => KijelolesMegforditasa?.Invoke(this, EventArgs.Empty);
            gombok[3].Click += (s, e) => Megszakit?.Invoke(this, EventArgs.Empty);
            Controls.Add(dgvSzamlak);
            Controls.Add(Urlap.GombSor(gombok));
        }

        /// <summary>A számlák kijelölve kerülnek a listába.</summary>
        public void BetoltSzamlak(IEnumerable<Szamla> szamlak)
        {
            foreach (var szamla in szamlak)
            {
                // Rows.Add returns the new row's index. The row is fetched through that index so
                // the invoice can be attached as its Tag.
                var sor = dgvSzamlak.Rows[dgvSzamlak.Rows.Add(true, szamla.Sorszam, szamla.Partnernev, szamla.Szallito.Cim.ToString())];
                sor.Tag = szamla;
            }
        }

        /// <summary>
        /// Each row is added with true in the check box cell, so the (bool) cast finds a value; an
        /// empty grid gives an empty list.
        /// </summary>
        public List<Szamla> KijeloltSzamlak => dgvSzamlak.Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells[0].Value).Select(r => (Szamla)r.Tag).ToList();

        public void MegforditKijeloles()
        {
            // Flips every row, so checked rows become unchecked and unchecked rows become checked.
            foreach (DataGridViewRow sor in dgvSzamlak.Rows) { sor.Cells[0].Value = !(bool)sor.Cells[0].Value; }
        }

        /// <summary>
        /// Modal: ShowDialog blocks the caller until the form closes.
        /// </summary>
        public void Megjelenit() => ShowDialog();

        public void Bezar() => Close();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;
    }
}
