using Konverter.Common.View;
using Konverter.Entities;

namespace Konverter.Lekerdezesek
{
    /// <summary>
    /// Helyettesítő: a cég forgalmának lekérdezése (csak tesztmódban látható menüpont).
    /// </summary>
    public class ForgalomForm : HelyettesitoView
    {
        public ForgalomForm(Ceg ceg) : base("Forgalom - " + ceg.Info)
        {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }
    }
}
