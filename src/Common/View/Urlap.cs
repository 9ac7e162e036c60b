using System.Windows.Forms;

namespace Konverter.Common.View
{
    /// <summary>
    /// A program ablakainak közös elemei.
    /// </summary>
    internal static class Urlap
    {
        /// <summary>
        /// Rögzített méretű, a hívó ablak közepére nyíló párbeszédablak.
        /// </summary>
        public static void BeallitParbeszedablak(Form form, string cim, int szelesseg, int magassag)
        {
            form.Text = cim;
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Size = new System.Drawing.Size(szelesseg, magassag);
        }

        /// <summary>
        /// Gombsor az ablak alján, jobbra igazítva; az első gomb kerül a jobb szélre. A sor maga nem vált ki
        /// ellenőrzést: Mono a fókuszt kapó gomb szülőit is nézi, és hibás mezőnél a Mégse kattintását is elnyelné.
        /// </summary>
        public static FlowLayoutPanel GombSor(params Control[] gombok)
        {
            var gombSor = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, CausesValidation = false };
            gombSor.Controls.AddRange(gombok);
            return gombSor;
        }

        /// <summary>
        /// A rács szövegcelláiba legfeljebb az oszlop MaxInputLength értékének megfelelő hosszú szöveg írható:
        /// Mono ezt a szerkesztő szövegdobozra nem viszi át.
        /// </summary>
        public static void KorlatozBevitelHosszat(DataGridView racs)
        {
            racs.EditingControlShowing += (s, e) => { if (e.Control is TextBox szerkeszto) { szerkeszto.MaxLength = ((DataGridViewTextBoxColumn)racs.CurrentCell.OwningColumn).MaxInputLength; } };
        }

        /// <summary>
        /// A panel vezérlői rögzített cellákban, sorfolytonosan: Mono a hibajelző (ErrorProvider) ikonját a
        /// panel vezérlői közé teszi, így rögzített cellák nélkül a feliratok és mezők egy cellával elcsúsznának.
        /// </summary>
        public static void RogzitCellakat(TableLayoutPanel panel)
        {
            for (var i = 0; i < panel.Controls.Count; i++) { panel.SetCellPosition(panel.Controls[i], new TableLayoutPanelCellPosition(i % panel.ColumnCount, i / panel.ColumnCount)); }
        }
    }
}
