/*
 * Shows a titled message with a clickable link below it and an OK button that closes the dialog.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter
{
    /// <summary>
    /// Tájékoztató ablak egy szöveggel és egy megnyitható hivatkozással.
    /// </summary>
    public class InfoForm : Form
    {
        public InfoForm(string cim, string szoveg, string url)
        {
            Urlap.BeallitParbeszedablak(this, cim, 520, 160);

            var hivatkozas = new LinkLabel { Text = url, AutoSize = true };
            hivatkozas.LinkClicked += (s, e) =>
            {
                // Process.Start hands the link to the system's default handler; any failure is
                // caught, and the message repeats the link so the user can open it by hand.
                try { Process.Start(url); }
                catch { Segedprogramok.MegjelenitErrorMsgBox("Nem sikerült elindítani az alapértelmezett böngészőt! A hivatkozás: " + url); }
            };
            var btnOk = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var tartalom = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            tartalom.Controls.AddRange(new Control[] { new Label { Text = szoveg, AutoSize = true }, hivatkozas });
            Controls.Add(tartalom);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
