using System;
using System.Windows.Forms;
using Konverter.Invoice.Controller;

namespace Konverter.Invoice.View
{
    /// <summary>
    /// Helyettesítő: a kimenő számlák fájlból történő feladása ebben a programváltozatban még nem
    /// érhető el. A vezérlő csak a címét mutatja, és bezáráskor visszaadja a főablakot.
    /// </summary>
    public class InvoiceImportUserControl : UserControl
    {
        private readonly KonverterForm mainForm;
        private InvoiceImportController controller;

        public InvoiceImportUserControl(string title, KonverterForm mainForm)
        {
            this.mainForm = mainForm;
            Dock = DockStyle.Fill;
            var btnBezar = new Button { Name = "btnBezar", Text = "Bezár", AutoSize = true, Dock = DockStyle.Bottom };
            btnBezar.Click += BtnBezar_Click;
            Controls.Add(new Label { Text = title + "\n\nEz a funkció ebben a programváltozatban még nem érhető el.", Dock = DockStyle.Fill, Font = new System.Drawing.Font(Font.FontFamily, 12) });
            Controls.Add(btnBezar);
        }

        public void SetController(InvoiceImportController controller)
        {
            this.controller = controller;
        }

        private void BtnBezar_Click(object sender, EventArgs e)
        {
            mainForm.BeallitMenuAllapot(true);
            mainForm.TableLayoutPanel.Controls.Remove(this);
            mainForm.CegKivalasztasa.Enabled = true;
        }
    }
}
