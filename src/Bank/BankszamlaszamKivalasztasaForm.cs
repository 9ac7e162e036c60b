/*
 * Modal picker that lists the account numbers it receives and exposes the selected one; OK and
 * Cancel close it with the matching DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Bank
{
    /// <summary>
    /// Több bankszámlát tartalmazó kivonatnál a feldolgozandó számla kiválasztása.
    /// </summary>
    public class BankszamlaszamKivalasztasaForm : Form
    {
        private readonly ListBox lbxBankszamlaszamok = new ListBox { Name = "lbxBankszamlaszamok", Dock = DockStyle.Fill };

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public string KivalasztottBankszamlaszam => lbxBankszamlaszamok.SelectedItem as string;

        public BankszamlaszamKivalasztasaForm(List<string> bankszamlaszamok)
        {
            Text = "Bankszámlaszám kiválasztása";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(360, 260);
            lbxBankszamlaszamok.Items.AddRange(bankszamlaszamok.ToArray());
            // Selects the first account, so the list must hold at least one item; with an empty
            // list, setting index 0 throws.
            lbxBankszamlaszamok.SelectedIndex = 0;

            var btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
            var btnMegse = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            var gombok = Urlap.GombSor(btnMegse, btnOk);
            Controls.Add(lbxBankszamlaszamok);
            Controls.Add(gombok);
            // Enter confirms and Escape cancels.
            AcceptButton = btnOk;
            CancelButton = btnMegse;
        }
    }
}
