/*
 * Shows the posting settings for incoming invoices, or for outgoing ones when built with true, and
 * implements IFeladasView over the designer controls. Properties read and write the text boxes as
 * raw strings, the Beallit methods enable or disable single boxes, and the dialog methods hand off
 * to Segedprogramok. The buttons and the Ctrl+Enter and Escape keys only raise Feladas or
 * BezarView, so posting and closing are left to the event handlers. Feladas fires only after every
 * enabled journal and starting-number box passes validation, and every close re-enables SzuloView
 * when one is set.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Konverter.Caldarel.View;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A bejövő számlák feladásának nézete (IFeladasView) a régebbi feladási ablak tervezői felületével
    /// (BejovoSzamlakFeladasaForm.Designer.cs): kezdő sorszámok, naplók, a könyvelő programból átvett
    /// nevek használata. A feladást a FeladasPresenter végzi.
    /// </summary>
    public partial class BejovoSzamlakFeladasaForm : Form, IFeladasView
    {
        /// <summary>
        /// Raised by the cancel button and by Escape; the form stays open unless a handler calls
        /// Bezar.
        /// </summary>
        public event EventHandler BezarView;
        /// <summary>
        /// Raised by the posting button and by Ctrl+Enter, but only when ValidateChildren
        /// succeeded.
        /// </summary>
        public event EventHandler Feladas;

        public IView SzuloView { get; set; }

        public BejovoSzamlakFeladasaForm()
        {
            // Must run first, because the following lines use controls that the designer code
            // creates.
            InitializeComponent();
            toolStripStatusLabel.Text = string.Empty;
            // Mono a kitöltő dokkolású AutoSize panelek és az ablak méretét minden elrendezéskor növeli (a képernyőnél
            // magasabbra): a panelek felülre dokkolva a tartalmukhoz igazodnak, az ablak mérete rögzített.
            foreach (var panel in new[] { tableLayoutPanel1, tableLayoutPanel2, tableLayoutPanel3, tableLayoutPanel4 }) { panel.Dock = DockStyle.Top; }
            // AutoSize is switched off so the fixed client size below is not recomputed from the
            // top-docked panels.
            AutoSize = false;
            ClientSize = new System.Drawing.Size(345, 300);
        }

        /// <summary>Kimenő számláknál a feliratok a vevőkre szólnak.</summary>
        public BejovoSzamlakFeladasaForm(bool kimeno) : this()
        {
            // For incoming invoices the designer captions stay as they are; only the outgoing case
            // rewrites the title, the forint group box, the journal label and the foreign-currency
            // group box.
            if (!kimeno) { return; }
            Text = "Kimenő számlák feladása";
            groupBox1.Text = "Forintos kimenő számlák";
            label2.Text = "Vevő napló:";
            groupBox2.Text = "Devizás kimenő számlák";
        }

        /// <summary>
        /// Each property goes straight to its control, so a getter returns the unparsed text the
        /// user typed and a setter overwrites what is shown.
        /// </summary>
        public bool HasznalKonyveloProgrambolAtvettNevek { get => cbxKonyvelesbolAtvettNevekHasznalata.Checked; set => cbxKonyvelesbolAtvettNevekHasznalata.Checked = value; }
        public string ForintosKezdoSzamlasorszam { get => tbxForintosBejovoSzamlaKezdoSorszam.Text; set => tbxForintosBejovoSzamlaKezdoSorszam.Text = value; }
        public string ForintosPartnerNaplo { get => tbxSzallitoNaplo.Text; set => tbxSzallitoNaplo.Text = value; }
        public string ForintosPenztarNaplo { get => tbxPenztarNaplo.Text; set => tbxPenztarNaplo.Text = value; }
        public string DevizasKezdoSzamlasorszam { get => tbxDevizasBejovoSzamlaKezdoSorszam.Text; set => tbxDevizasBejovoSzamlaKezdoSorszam.Text = value; }
        public string DevizasPartnerNaplo { get => tbxDevizasSzallitoNaplo.Text; set => tbxDevizasSzallitoNaplo.Text = value; }
        /// <summary>
        /// These report the enabled state set through the Beallit methods; a disabled box is
        /// skipped by both validators.
        /// </summary>
        public bool ForintosPartnerNaploEnabled => tbxSzallitoNaplo.Enabled;
        public bool ForintosPenztarNaploEnabled => tbxPenztarNaplo.Enabled;
        public bool DevizasPartnerNaploEnabled => tbxDevizasSzallitoNaplo.Enabled;

        public void BeallitForintosPartnerNaploEnabled(bool engedelyezve) => tbxSzallitoNaplo.Enabled = engedelyezve;
        public void BeallitForintosPenztarNaploEnabled(bool engedelyezve) => tbxPenztarNaplo.Enabled = engedelyezve;
        public void BeallitDevizasKezdoSzamlasorszamEnabled(bool engedelyezve) => tbxDevizasBejovoSzamlaKezdoSorszam.Enabled = engedelyezve;
        public void BeallitDevizasPartnerNaploEnabled(bool engedelyezve) => tbxDevizasSzallitoNaplo.Enabled = engedelyezve;
        public void BeallitVarakozoCursor(bool varakozik) => Cursor = varakozik ? Cursors.WaitCursor : Cursors.Default;

        public void MegjelenitInfo(string uzenet, bool figyelmeztetes)
        {
            if (figyelmeztetes) { Segedprogramok.MegjelenitWarningMsgBox(uzenet); }
            else { Segedprogramok.MegjelenitInformationMsgBox(uzenet); }
        }

        public void MegjelenitHiba(string uzenet) => Segedprogramok.MegjelenitErrorMsgBox(uzenet);

        /// <summary>
        /// Only DialogResult.Yes yields true; every other result counts as no.
        /// </summary>
        public bool MegjelenitKerdes(string kerdes, bool alapertelmezettIgen) => Segedprogramok.MegjelenitQuestionMsgBox(kerdes) == DialogResult.Yes;

        public string MegjelenitMappaValasztoDialogusAblak()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Returns null when the dialog is cancelled; the dialog is owned by this form and
                // disposed before the method returns.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        /// <summary>A feladás ablaka nem modális: a presenter a megjelenítés után tölti ki.</summary>
        public void Megjelenit() => Show();

        public void Bezar() => Close();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;

        private void BtnMegse_Click(object sender, EventArgs e) => BezarView?.Invoke(this, EventArgs.Empty);

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // ValidateChildren runs the Validating handlers of the child controls. One that sets
            // Cancel makes it return false, so nothing is raised and the error icons stay on the
            // faulty boxes.
            if (ValidateChildren()) { Feladas?.Invoke(this, EventArgs.Empty); }
        }

        private void EllenorizNaplo(object sender, CancelEventArgs e)
        {
            var tbx = (TextBox)sender;
            // A disabled box never counts as faulty, whatever its text; an enabled one must pass
            // ErvenyesNaplokod.
            var hibas = tbx.Enabled && !Segedprogramok.ErvenyesNaplokod(tbx.Text);
            // An empty message removes an icon left by an earlier failed check.
            errorProvider.SetError(tbx, hibas ? "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!" : string.Empty);
            e.Cancel = hibas;
        }

        private void EllenorizKezdoSorszam(object sender, CancelEventArgs e)
        {
            var tbx = (TextBox)sender;
            // Accepts one to seven digits with no leading zero: 1 and 9999999 pass, while 0, 0123,
            // 12345678 and empty text fail.
            var hibas = tbx.Enabled && !Regex.IsMatch(tbx.Text, "^[1-9][0-9]{0,6}$");
            errorProvider.SetError(tbx, hibas ? "A kezdő számlasorszám nem megfelelő!" : string.Empty);
            e.Cancel = hibas;
        }

        private void TbxSzallitoNaplo_Validating(object sender, CancelEventArgs e) => EllenorizNaplo(sender, e);
        private void TbxPenztarNaplo_Validating(object sender, CancelEventArgs e) => EllenorizNaplo(sender, e);
        private void TbxDevizasSzallitoNaplo_Validating(object sender, CancelEventArgs e) => EllenorizNaplo(sender, e);
        private void TbxForintosBejovoSzamlaKezdoSorszam_Validating(object sender, CancelEventArgs e) => EllenorizKezdoSorszam(sender, e);
        private void TbxDevizasBejovoSzamlaKezdoSorszam_Validating(object sender, CancelEventArgs e) => EllenorizKezdoSorszam(sender, e);

        // A tervezői felület háttérfolyamata: a feladás a presenterben, a felhasználói felület szálán fut.
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) { }
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }

        /// <summary>
        /// Bármilyen bezáráskor a hívó nézet újra használható. A hibás napló vagy sorszám nem tartja nyitva az ablakot
        /// (AutoValidate: EnableAllowFocusChange; Mono bezáráskor is ellenőriz, és hibás mezőnél megszakítaná a bezárást).
        /// </summary>
        private void BejovoSzamlakFeladasaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
            SzuloView?.Engedelyez();
        }

        private void BejovoSzamlakFeladasaForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes the modifier keys, so plain Enter does nothing. PerformClick goes
            // through the button handlers, so Ctrl+Enter is still validated and Escape only raises
            // BezarView.
            if (e.KeyData == (Keys.Control | Keys.Enter)) { btnFeladas.PerformClick(); }
            else if (e.KeyData == Keys.Escape) { btnMegse.PerformClick(); }
        }
    }
}
