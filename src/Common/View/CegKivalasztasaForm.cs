/*
 * Lists every company from the database ordered by Id and lets the user enter, create, edit or
 * delete one. The constructor builds the list and the button row, wires each button to its handler
 * and fills the list once. Every handler that opens CegForm or deletes a company reloads the list
 * afterwards through FrissitLista, so the list does not keep showing stale rows. Entering opens
 * nothing itself: it raises EnterWithSelectedCompanyEvent with the chosen company and closes, so
 * the caller must subscribe before showing the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Konverter.Entities;

namespace Konverter.Common.View
{
    /// <summary>
    /// Az adatbázis cégeinek listája: belépés a kiválasztott cégbe, új cég, módosítás és törlés.
    /// </summary>
    public class CegKivalasztasaForm : Form
    {
        public delegate void EnterWithSelectedCompanyEventHandler(Ceg ceg);
        public event EnterWithSelectedCompanyEventHandler EnterWithSelectedCompanyEvent;

        /// <summary>
        /// Shows each company through its Info property, so Id "001" with Nev "Minta" appears as
        /// "001 - Minta".
        /// </summary>
        private readonly ListBox lbxCegek = new ListBox { Name = "lbxCegek", Dock = DockStyle.Fill, DisplayMember = nameof(Ceg.Info) };

        public CegKivalasztasaForm()
        {
            Text = "Cég kiválasztása";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(520, 400);

            var gombok = Urlap.GombSor();
            var btnBelepes = UjGomb(gombok, "btnBelepes", "Belépés", BtnBelepes_Click);
            CancelButton = UjGomb(gombok, "btnMegse", "Mégse", (s, e) => Close());
            UjGomb(gombok, "btnTorles", "Törlés", BtnTorles_Click);
            UjGomb(gombok, "btnModositas", "Módosítás", BtnModositas_Click);
            UjGomb(gombok, "btnUjCeg", "Új cég", BtnUjCeg_Click);
            AcceptButton = btnBelepes;

            // Double-clicking reuses the Enter handler, so a double-click with nothing selected
            // shows the same warning.
            lbxCegek.DoubleClick += BtnBelepes_Click;
            Controls.Add(lbxCegek);
            Controls.Add(gombok);

            FrissitLista();
        }

        private static Button UjGomb(Control szulo, string nev, string szoveg, EventHandler kattintas)
        {
            var gomb = new Button { Name = nev, Text = szoveg, AutoSize = true };
            gomb.Click += kattintas;
            szulo.Controls.Add(gomb);
            return gomb;
        }

        private void FrissitLista()
        {
            // Replaces the whole data source with a fresh ordered list; rows added, edited or
            // removed by the dialogs become visible only through this call.
            lbxCegek.DataSource = KonverterContext.GetDb().Cegek.OrderBy(c => c.Id).ToList();
        }

        private void BtnBelepes_Click(object sender, EventArgs e)
        {
            if (!(lbxCegek.SelectedItem is Ceg ceg))
            {
                Segedprogramok.MegjelenitWarningMsgBox("Válasszon ki egy céget!");
                return;
            }
            // The handlers run before Close, while this form is still open.
            EnterWithSelectedCompanyEvent?.Invoke(ceg);
            Close();
        }

        private void BtnUjCeg_Click(object sender, EventArgs e)
        {
            using (var cegForm = new CegForm(null)) { cegForm.ShowDialog(this); }
            FrissitLista();
        }

        private void BtnModositas_Click(object sender, EventArgs e)
        {
            // Unlike entering, edit and delete silently do nothing when no company is selected.
            if (!(lbxCegek.SelectedItem is Ceg ceg)) { return; }
            using (var cegForm = new CegForm(ceg)) { cegForm.ShowDialog(this); }
            FrissitLista();
        }

        private void BtnTorles_Click(object sender, EventArgs e)
        {
            if (!(lbxCegek.SelectedItem is Ceg ceg)) { return; }
            if (Segedprogramok.MegjelenitQuestionMsgBox("Biztosan törli a(z) " + ceg.Info + " céget és minden beállítását?") == DialogResult.No) { return; }

            var db = KonverterContext.GetDb();
            // A betöltött kapcsolódó sorokat az EF a céggel együtt törli.
            db.Entry(ceg).Collection(c => c.BankiFeltetelek).Load();
            db.Entry(ceg).Collection(c => c.PenztargepTorzsek).Load();
            db.Entry(ceg).Collection(c => c.BejovoSzamlak).Load();
            // These rows are found by CegId and removed explicitly, since they are not among the
            // collections loaded above.
            db.CaldarelAdatok.RemoveRange(db.CaldarelAdatok.Where(c => c.CegId == ceg.Id));
            db.Cegek.Remove(ceg);
            db.SaveChanges();
            FrissitLista();
        }
    }
}
