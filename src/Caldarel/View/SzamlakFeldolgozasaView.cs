using System;
using System.Windows.Forms;
using Konverter.Caldarel.Model;
using Konverter.Common.View;
using Konverter.Core;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// A NAV Online számla rendszerből letöltött számlák feldolgozása.
    /// </summary>
    public interface ISzamlakFeldolgozasaView : IView
    {
        event EventHandler LetoltesKeres;

        object SzamlakDataSource { set; }

        void AktivalSzamlakGrid();

        void AktivalKontirozasGrid();
    }

    /// <summary>
    /// A feldolgozás MDI ablaka: a cég tárolt számlái az ablak irányában (bejövő vagy kimenő), és a
    /// letöltés a NAV rendszeréből.
    /// </summary>
    public class SzamlakFeldolgozasaView : Form, ISzamlakFeldolgozasaView
    {
        private readonly DataGridView dgvSzamlak = new DataGridView
        {
            Name = "dgvSzamlak", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };

        public event EventHandler LetoltesKeres;

        public IView SzuloView { get; set; }

        public SzamlakFeldolgozasaView(string cim)
        {
            Text = cim;
            foreach (var (tulajdonsag, fejlec) in new[] { (nameof(CaldarelAdat.SzamlaSorszam), "Számla sorszáma"), (nameof(CaldarelAdat.Partnernev), "Partner neve"),
                (nameof(CaldarelAdat.PartnerAdoszam), "Adószám"), (nameof(CaldarelAdat.KibocsatasDatuma), "Kibocsátás dátuma"), (nameof(CaldarelAdat.TeljesitesDatuma), "Teljesítés dátuma"),
                (nameof(CaldarelAdat.BruttoVegosszeg), "Bruttó végösszeg"), (nameof(CaldarelAdat.Devizanem), "Devizanem"), (nameof(CaldarelAdat.Allapot), "Állapot") })
            {
                dgvSzamlak.Columns.Add(new DataGridViewTextBoxColumn { Name = tulajdonsag, DataPropertyName = tulajdonsag, HeaderText = fejlec, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells });
            }
            dgvSzamlak.Columns[nameof(CaldarelAdat.BruttoVegosszeg)].DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight };
            dgvSzamlak.DoubleBuffered(true);

            var btnLetoltes = new Button { Name = "btnLetoltes", Text = "Számlák letöltése a NAV Online számla rendszerből", AutoSize = true };
            btnLetoltes.Click += (s, e) => LetoltesKeres?.Invoke(this, EventArgs.Empty);
            var btnBezaras = new Button { Name = "btnBezaras", Text = "Bezárás", AutoSize = true };
            btnBezaras.Click += (s, e) => Bezar();
            Controls.Add(dgvSzamlak);
            Controls.Add(Urlap.GombSor(btnBezaras, btnLetoltes));
        }

        public object SzamlakDataSource { set => dgvSzamlak.DataSource = value; }

        public void Megjelenit() => Show();

        public void Bezar() => Close();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;

        public void AktivalSzamlakGrid() => dgvSzamlak.Focus();

        public void AktivalKontirozasGrid() => dgvSzamlak.Focus();
    }
}
