/*
 * Shows the program's change list, read as rich text from a file beside the executable, in a
 * read-only box with a Close button; when the file is missing, the box shows its expected full
 * path instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Common.View
{
    /// <summary>
    /// A program változásainak listája (a programmal szállított Configurations.CHANGES_FILE_NAME fájlból).
    /// </summary>
    public class ValtozasokForm : Form
    {
        private readonly RichTextBox rtbValtozasok = new RichTextBox { Name = "rtbValtozasok", Dock = DockStyle.Fill, ReadOnly = true };

        public ValtozasokForm()
        {
            Text = "Konverter " + Program.EV + " - Változások";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 480);
            var btnBezar = new Button { Text = "Bezárás", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            // The Fill control is added before the bottom-docked button, so docking places the
            // button first and the text box takes the remaining area.
            Controls.Add(rtbValtozasok);
            Controls.Add(btnBezar);
            CancelButton = btnBezar;

            var fajlnev = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Configurations.CHANGES_FILE_NAME);
            if (File.Exists(fajlnev))
            {
                rtbValtozasok.LoadFile(fajlnev, RichTextBoxStreamType.RichText);
            }
            else
            {
                rtbValtozasok.Text = "A változások listája nem található: " + fajlnev;
            }
        }
    }
}
