/*
 * Asks for the database file path in a small dialog, starting from the path in the current
 * connection string. The path can be typed in or chosen with a file dialog. The OK button stores
 * the trimmed path in KivalasztottAdatbazis and closes the dialog with OK; Cancel closes it and
 * leaves the property null.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;

namespace Konverter.Common.View
{
    /// <summary>
    /// Tesztmódban indításkor választható adatbázisfájl; nem létező fájl új, üres adatbázis lesz.
    /// </summary>
    public class AdatbazisValasztoForm : Form
    {
        private readonly TextBox tbxAdatbazis = new TextBox { Name = "tbxAdatbazis", Width = 420 };

        public string KivalasztottAdatbazis { get; private set; }

        public AdatbazisValasztoForm()
        {
            Urlap.BeallitParbeszedablak(this, "Adatbázis kiválasztása", 560, 150);

            // Reads only the "Data Source" entry of the connection string; the
            // DbConnectionStringBuilder indexer throws ArgumentException if that key is absent.
            tbxAdatbazis.Text = new DbConnectionStringBuilder { ConnectionString = KonverterContext.KapcsolatiKarakterlanc }["Data Source"].ToString();
            var btnTalloz = new Button { Text = "Tallózás...", AutoSize = true };
            btnTalloz.Click += BtnTalloz_Click;
            var btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
            btnOk.Click += BtnOk_Click;
            var btnMegse = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };

            var mezok = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10) };
            mezok.Controls.AddRange(new Control[] { new Label { Text = "Adatbázisfájl:", AutoSize = true }, tbxAdatbazis, btnTalloz });
            var gombok = Urlap.GombSor(btnMegse, btnOk);
            Controls.Add(mezok);
            Controls.Add(gombok);
            AcceptButton = btnOk;
            CancelButton = btnMegse;
        }

        private void BtnTalloz_Click(object sender, EventArgs e)
        {
            // CheckFileExists is off so that a file name that does not exist yet can be chosen;
            // the dialog opens on the path already in the box.
            using (var openFileDialog = new OpenFileDialog { Filter = "Konverter adatbázis (*.sdf)|*.sdf", CheckFileExists = false, FileName = tbxAdatbazis.Text })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK) { tbxAdatbazis.Text = openFileDialog.FileName; }
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Returning without setting DialogResult keeps the dialog open for another try.
            if (string.IsNullOrWhiteSpace(tbxAdatbazis.Text))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Adja meg az adatbázisfájlt!");
                return;
            }
            KivalasztottAdatbazis = tbxAdatbazis.Text.Trim();
            // The OK button has no DialogResult of its own, so the dialog closes only here, after
            // the path has been checked.
            DialogResult = DialogResult.OK;
        }
    }
}
