using System.Windows.Forms;

namespace Konverter.Common.View
{
    /// <summary>
    /// Helyettesítő nézet azokhoz a menüpontokhoz, amelyek feldolgozása ebben a programváltozatban
    /// még nem érhető el: csak a címet mutatja, és bezárható.
    /// </summary>
    public class HelyettesitoView : Form
    {
        public HelyettesitoView(string cim)
        {
            Text = cim;
            Controls.Add(new Label { Text = cim + "\n\nEz a funkció ebben a programváltozatban még nem érhető el.", Dock = DockStyle.Fill, Font = new System.Drawing.Font(Font.FontFamily, 12) });
        }

        /// <summary>
        /// MDI gyermekablakként nyitja meg; bezáráskor a főablak visszakapja a paneljét és a menüit.
        /// </summary>
        public void MegjelenitMdiNezetkent(KonverterForm foForm)
        {
            MdiParent = foForm;
            WindowState = FormWindowState.Maximized;
            FormClosed += (s, e) => foForm.VisszaallitFoablak();
            Show();
        }
    }
}
