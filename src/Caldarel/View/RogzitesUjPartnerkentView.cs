/*
 * A modal form for saving an invoice's partner as a new partner. The presenter fills in a proposed
 * code, the name and the identifiers. The tax numbers, address and third-country ID are shown
 * read-only and can only be written from code. Mentés and Mégse just raise events, leaving checks
 * and closing to the handler.
 */
using System;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// Only the code and name are read back; the remaining values are write-only display fields.
    /// </summary>
    public interface IRogzitesUjPartnerkentView : IView
    {
        event EventHandler BezarView;
        event EventHandler Ment;
        string PartnerKod { get; set; }
        string Nev { get; set; }
        string Adoszam { set; }
        string KozossegiAdoszam { set; }
        string Cim { set; }
        string HarmadikOrszagbeliAdoazonosito { set; }
        /// <summary>
        /// Lets the presenter lock the name field.
        /// </summary>
        void BeallitNevEnabled(bool engedelyezve);
        /// <summary>
        /// When the flag is true a warning box is shown, otherwise an information box.
        /// </summary>
        void MegjelenitInfo(string uzenet, bool figyelmeztetes);
    }

    /// <summary>
    /// A számla partnerének rögzítése új partnerként: a javasolt kód módosítható, a név csak
    /// magánszemélynél; az adószámok és a cím a számláról.
    /// </summary>
    public class RogzitesUjPartnerkentView : Form, IRogzitesUjPartnerkentView
    {
        /// <summary>
        /// MaxLength 8 caps what the user types into the code field.
        /// </summary>
        private readonly TextBox tbxPartnerKod = new TextBox { Name = "tbxPartnerKod", MaxLength = 8 };
        private readonly TextBox tbxNev = new TextBox { Name = "tbxNev", Width = 330 };
        /// <summary>
        /// The tax number, EU tax number, address and third-country ID boxes are read-only, so the
        /// user cannot edit values taken from the invoice.
        /// </summary>
        private readonly TextBox tbxAdoszam = new TextBox { Name = "tbxAdoszam", ReadOnly = true, Width = 150 };
        private readonly TextBox tbxKozossegiAdoszam = new TextBox { Name = "tbxKozossegiAdoszam", ReadOnly = true, Width = 150 };
        private readonly TextBox tbxCim = new TextBox { Name = "tbxCim", ReadOnly = true, Width = 330 };
        private readonly TextBox tbxHarmadikOrszagbeliAdoazonosito = new TextBox { Name = "tbxHarmadikOrszagbeliAdoazonosito", ReadOnly = true, Width = 150 };

        public event EventHandler BezarView;
        public event EventHandler Ment;

        public IView SzuloView { get; set; }

        public RogzitesUjPartnerkentView()
        {
            Urlap.BeallitParbeszedablak(this, "Rögzítés új partnerként", 500, 300);
            var mezok = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            // Labels and boxes alternate, so the two-column table pairs each label with the box
            // after it on one row.
            mezok.Controls.AddRange(new Control[] {
                new Label { Text = "Partnerkód:", AutoSize = true }, tbxPartnerKod, new Label { Text = "Név:", AutoSize = true }, tbxNev,
                new Label { Text = "Adószám:", AutoSize = true }, tbxAdoszam, new Label { Text = "Közösségi adószám:", AutoSize = true }, tbxKozossegiAdoszam,
                new Label { Text = "Cím:", AutoSize = true }, tbxCim, new Label { Text = "Harmadik országbeli adóazonosító:", AutoSize = true }, tbxHarmadikOrszagbeliAdoazonosito });
            var btnMentes = new Button { Name = "btnMentes", Text = "Mentés", AutoSize = true };
            btnMentes.Click += (s, e) => Ment?.Invoke(this, EventArgs.Empty);
            var btnMegse = new Button { Name = "btnMegse", Text = "Mégse", AutoSize = true };
            btnMegse.Click += (s, e) => BezarView?.Invoke(this, EventArgs.Empty);
            Controls.Add(mezok);
            // The mezok table fills the form and the button row is added after it; Mégse comes
            // before Mentés.
            Controls.Add(Urlap.GombSor(btnMegse, btnMentes));
        }

        /// <summary>
        /// The code is trimmed on read, but the name is returned exactly as typed.
        /// </summary>
        public string PartnerKod { get => tbxPartnerKod.Text.Trim(); set => tbxPartnerKod.Text = value; }
        public string Nev { get => tbxNev.Text; set => tbxNev.Text = value; }
        public string Adoszam { set => tbxAdoszam.Text = value; }
        public string KozossegiAdoszam { set => tbxKozossegiAdoszam.Text = value; }
        public string Cim { set => tbxCim.Text = value; }
        public string HarmadikOrszagbeliAdoazonosito { set => tbxHarmadikOrszagbeliAdoazonosito.Text = value; }

        /// <summary>
        /// A disabled name box still shows the value set through Nev.
        /// </summary>
        public void BeallitNevEnabled(bool engedelyezve) => tbxNev.Enabled = engedelyezve;

        public void MegjelenitInfo(string uzenet, bool figyelmeztetes)
        {
            if (figyelmeztetes) { Segedprogramok.MegjelenitWarningMsgBox(uzenet); }
            else { Segedprogramok.MegjelenitInformationMsgBox(uzenet); }
        }

        /// <summary>
        /// Modal: the caller waits until the form closes.
        /// </summary>
        public void Megjelenit() => ShowDialog();

        public void Bezar() => Close();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;
    }
}
