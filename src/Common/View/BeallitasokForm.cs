/*
 * Edits the two start-up options kept in the application settings. The checkboxes are filled from
 * Settings.Default when the form opens, and the values are written back and saved only when Mentés
 * is clicked; Mégse closes the form without writing anything.
 */
using System;
using System.Windows.Forms;
using Konverter.Properties;

namespace Konverter.Common.View
{
    /// <summary>
    /// A program indításkori beállításai.
    /// </summary>
    public class BeallitasokForm : Form
    {
        private readonly CheckBox chkFrissitesEllenorzese = new CheckBox { Name = "chkFrissitesEllenorzese", Text = "Frissítések ellenőrzése a program indításakor", AutoSize = true };
        private readonly CheckBox chkValtozasokMegjelenitese = new CheckBox { Name = "chkValtozasokMegjelenitese", Text = "Változások megjelenítése a program indításakor", AutoSize = true };

        public BeallitasokForm()
        {
            Urlap.BeallitParbeszedablak(this, "Beállítások", 400, 170);

            // Shows the stored values so that saving without changes writes back the same
            // settings.
            chkFrissitesEllenorzese.Checked = Settings.Default.FrissitesEllenorzese;
            chkValtozasokMegjelenitese.Checked = Settings.Default.ValtozasokMegjelenitese;

            var btnMentes = new Button { Name = "btnMentes", Text = "Mentés", AutoSize = true };
            btnMentes.Click += BtnMentes_Click;
            var btnMegse = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            var gombok = Urlap.GombSor(btnMegse, btnMentes);
            var mezok = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] { chkFrissitesEllenorzese, chkValtozasokMegjelenitese });
            Controls.Add(mezok);
            Controls.Add(gombok);
            AcceptButton = btnMentes;
            CancelButton = btnMegse;
        }

        private void BtnMentes_Click(object sender, EventArgs e)
        {
            Settings.Default.FrissitesEllenorzese = chkFrissitesEllenorzese.Checked;
            Settings.Default.ValtozasokMegjelenitese = chkValtozasokMegjelenitese.Checked;
            // Save persists the settings, so the new values also apply at later start-ups, not
            // only in the current run.
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
