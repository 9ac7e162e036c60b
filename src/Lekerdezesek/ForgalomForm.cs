using System.Windows.Forms;
using Konverter.Entities;

namespace Konverter.Lekerdezesek
{
    /// <summary>
    /// Helyettesítő: a cég forgalmának lekérdezése (csak tesztmódban látható menüpont).
    /// </summary>
    public class ForgalomForm : Form
    {
        public ForgalomForm(Ceg ceg)
        {
            Text = "Forgalom - " + ceg.Info;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Ez a lekérdezés ebben a programváltozatban még nem érhető el.", Dock = DockStyle.Fill });
        }
    }
}
