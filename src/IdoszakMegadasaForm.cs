/*
 * Asks for a date range, preset to the whole previous month, and exposes it through Tol and Ig
 * with the time of day removed. The OK button checks the order of the two dates and closes the
 * dialog with OK only when that order holds.
 */
using System;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter
{
    /// <summary>
    /// A feldolgozandó időszak megadása (alapértelmezés: az előző hónap).
    /// </summary>
    public class IdoszakMegadasaForm : Form
    {
        private readonly DateTimePicker dtpTol = new DateTimePicker { Name = "dtpTol", Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpIg = new DateTimePicker { Name = "dtpIg", Format = DateTimePickerFormat.Short };

        public DateTime Tol => dtpTol.Value.Date;
        public DateTime Ig => dtpIg.Value.Date;

        public IdoszakMegadasaForm()
        {
            Urlap.BeallitParbeszedablak(this, "Időszak megadása", 420, 130);

            var aktualisHonapElso = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // AddMonths also crosses the year boundary, so in January the range starts on the
            // first of the previous December.
            dtpTol.Value = aktualisHonapElso.AddMonths(-1);
            // The day before the current month's first day is the previous month's last day, so
            // month length and leap years need no handling.
            dtpIg.Value = aktualisHonapElso.AddDays(-1);

            var btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
            btnOk.Click += BtnOk_Click;
            var btnMegse = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            var mezok = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] { new Label { Text = "Időszak:", AutoSize = true }, dtpTol, new Label { Text = "-", AutoSize = true }, dtpIg });
            var gombok = Urlap.GombSor(btnMegse, btnOk);
            Controls.Add(mezok);
            Controls.Add(gombok);
            AcceptButton = btnOk;
            CancelButton = btnMegse;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (Tol > Ig)
            {
                Segedprogramok.MegjelenitErrorMsgBox("Az időszak kezdete nem lehet későbbi a végénél!");
                return;
            }
            // The OK button has no DialogResult of its own, so an invalid range keeps the dialog
            // open; equal start and end days pass.
            DialogResult = DialogResult.OK;
        }
    }
}
