/*
 * Builds a fixed information dialog, owned by the main form, that tells a FREE version user only 5
 * invoices per file are read and sent and points to the Registration menu. Its single button
 * closes the dialog with DialogResult.OK, and because it is the AcceptButton, Enter presses it
 * too.
 */
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Invoice.View
{
    /// <summary>
    /// A FREE verzió felhasználójának tájékoztatása arról, mit ad a STANDARD verzió.
    /// </summary>
    public class SwitchStandardVersionForm : Form
    {
        public SwitchStandardVersionForm(KonverterForm mainForm)
        {
            Urlap.BeallitParbeszedablak(this, "Váltson STANDARD verzióra!", 460, 200);
            Owner = mainForm;
            var btnBezar = new Button { Name = "btnBezar", Text = "Bezár", AutoSize = true, DialogResult = DialogResult.OK };
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill, Padding = new Padding(10),
                Text = "A Konverter program FREE verziójában fájlonként legfeljebb 5 db számla olvasható be és adható fel.\n\n" +
                       "A STANDARD verzióban a fájl összes számlája feldolgozható. Regisztráljon a Regisztráció menüpontban!"
            });
            Controls.Add(Urlap.GombSor(btnBezar));
            AcceptButton = btnBezar;
        }
    }
}
