/*
 * Main window of the program. On load it fills the version and owner labels and sets the title by
 * edition. In test mode it lets the user pick a database file. It then upgrades the database when
 * its version number is below 2, optionally checks for updates and shows the changes window, and
 * finally opens company selection. The company chosen through the CegKivalasztasaForm event is
 * kept in the ceg field, and most menu actions hand it to the view, controller or model they
 * create. Imports are hosted in one of two ways: as user controls placed in the single cell of
 * tableLayoutPanel, or as MDI views, for which the panel is taken out, kept in ElmentettControl
 * and the form becomes an MDI container until VisszaallitFoablak restores it.
 * BeallitMenuAllapot(false) locks the top menus while an import is open.
 */
using Konverter.Bank;
using Konverter.Bank.View;
using Konverter.Common;
using Konverter.Core;
using Konverter.Entities;
using Konverter.Invoice.Controller;
using Konverter.Invoice.View;
using Konverter.Opg.Presenter;
using Konverter.Opg.View;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Lekerdezesek;
using log4net;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.View;
using Konverter.Common.View;

namespace Konverter
{
    public partial class KonverterForm : Form
    {
        /// <summary>
        /// Set to true only in EllenorizFrissites, right before Application.Exit after the download
        /// page was opened, so that KonverterForm_FormClosing skips its "are you sure" question.
        /// </summary>
        public static bool restart = false;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Null until BelepesKivalasztottCegbe stores a company, and set back to null when the user
        /// reopens company selection; the import and query menus are disabled in that same step and
        /// re-enabled only once a company is stored.
        /// </summary>
        private Konverter.Entities.Ceg ceg;

        /// <summary>
        /// Read-only accessors that expose these controls to other classes that receive this form
        /// as a constructor argument.
        /// </summary>
        public ToolStripMenuItem TsmiRegisztracio => this.tsmiRegisztracio;
        public TableLayoutPanel TableLayoutPanel => this.tableLayoutPanel;
        public ToolStripLabel LblRegisztraltFelhasznalo => this.tslRegisztraltFelhasznalo;
        public ToolStripMenuItem CegKivalasztasa => this.tsmiCegKivalasztasa;
        /// <summary>
        /// Holds tableLayoutPanel while it is removed from Controls for an MDI view, so
        /// VisszaallitFoablak can put the same instance back.
        /// </summary>
        public Control ElmentettControl { get; set; }
        /// <summary>
        /// Text of the left-side status label; other code can write progress messages here.
        /// </summary>
        public string FolyamatJelzo
        {
            get { return this.tslFolyamJelzo.Text; }
            set
            {
                this.tslFolyamJelzo.Text = value;
                // Update forces the strip to repaint at once, so the new text shows even if the UI
                // thread stays busy right after the assignment.
                toolStrip1.Update();
            }
        }

        public KonverterForm()
        {
            InitializeComponent();
            // ORs TLS 1.1 and 1.2 into the process-wide protocol set, keeping any protocols
            // already enabled, so later HTTPS requests made through ServicePointManager can use
            // them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The query menu and the OPG log menu below are shown only in test mode; in other
            // modes they stay hidden even when BeallitMenuAllapot enables them.
            this.tsmiLekerdezesek.Visible = Program.TesztMod;
            this.tslFolyamJelzo.Text = String.Empty;

            tsmiOpgNaploLekerdezes.Visible = Program.TesztMod;
        }

        /// <summary>
        /// Switches five top-level menus together: false when an import view opens, true when it
        /// closes. tsmiBeallitasok and tsmiManual are left as they are, so settings keep the state
        /// that company selection gave them.
        /// </summary>
        public void BeallitMenuAllapot(bool allapot)
        {
            this.tsmiCegKivalasztasa.Enabled = allapot;
            this.tsmiFeladas.Enabled = allapot;
            this.tsmiLekerdezesek.Enabled = allapot;
            this.tsmiRegisztracio.Enabled = allapot;
            this.tsmiExit.Enabled = allapot;
        }

        /// <summary>
        /// Called when an MDI view closes: puts the saved panel back in front of the menu and status
        /// strips, turns MDI off and re-enables the menus.
        /// </summary>
        public void VisszaallitFoablak()
        {
            this.Controls.Add(this.ElmentettControl);
            // Re-adding appends the panel at the back of the z-order; BringToFront moves it back
            // to the front, which is where it was when InitializeComponent added it before the
            // menu and tool strips.
            this.ElmentettControl.BringToFront();
            this.IsMdiContainer = false;
            BeallitMenuAllapot(true);
        }
        /// <summary>
        /// Replaces the whole title, which drops any company suffix added by
        /// BelepesKivalasztottCegbe. For example, PLUS with the NAV test connection gives
        /// "Konverter &lt;EV&gt; - PLUS verzió - NAV TESZT MÓD". An edition that matches no case
        /// leaves the title unchanged. Only FREE makes the registration menu visible here.
        /// </summary>
        public void BeallitFormText()
        {
            switch (Program.PROGRAM_VERZIO)
            {
                case ProgramVerzio.FREE:
                    this.Text = "Konverter " + Program.EV + " - FREE verzió";
                    tsmiRegisztracio.Visible = true;
                        break;
                case ProgramVerzio.STANDARD:
                    this.Text = "Konverter " + Program.EV + " - STANDARD verzió";
                    break;
                case ProgramVerzio.PLUS:
                    this.Text = "Konverter " + Program.EV + " - PLUS verzió";
                    break;
                case ProgramVerzio.MAX:
                    this.Text = "Konverter " + Program.EV + " - MAX verzió";
                    break;
            }
            if (Program.KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ)
            {
                this.Text += " - NAV TESZT MÓD";
            }
        }

        private void KonverterForm_Load(object sender, EventArgs e)
        {
            log.Info(this.GetType().Name + " betöltése");

            tableLayoutPanel.DoubleBuffered(true);

            tslVerzioszam.Text = "Verzió: " + Program.verzioszam;
            tslRegisztraltFelhasznalo.Text = "Regisztrált felhasználó: " + Program.programTulajdonos.Nev;
            this.Text += " " + Program.EV;

            BeallitFormText();

            // In test mode the connection string is replaced only if the chooser returns OK; on
            // cancel the existing one stays. It is set before the first GetDb() call below, so the
            // upgrade check uses the chosen file.
            if (Program.TesztMod)
            {
                var adatbazisValaszto = new AdatbazisValasztoForm();
                if (adatbazisValaszto.ShowDialog(this) == DialogResult.OK)
                {
                    KonverterContext.KapcsolatiKarakterlanc = $"Data Source={adatbazisValaszto.KivalasztottAdatbazis};Max Database Size={KonverterContext.AdatbazisfajlMaximalisMeret}";
                }
            }

            try
            {
                // First() throws on an empty version table. That error, like any from the script,
                // is shown as a database update error and loading goes on. A version of 1 runs the
                // V2 script; a version of 2 or higher runs nothing.
                var adatbazisVerzioszam = KonverterContext.GetDb().AdatbazisVerzioszam.First();
                if (adatbazisVerzioszam.VersionNumber < 2)
                {
                    KonverterContext.GetDb().FuttatSqlSzkript(SqlSzkriptek.V2);
                }
            }
            catch (Exception ex)
            {
                Segedprogramok.MegjelenitErrorMsgBox($"Hiba lépett fel az adatbázis frissítése során! A hiba további részletei: {ex.Message}");
            }

            // The update check runs only when enabled in settings. Any exception from it is
            // swallowed, so startup continues.
            if (Properties.Settings.Default.FrissitesEllenorzese)
            {
                try
                {
                    EllenorizFrissites();
                }
                // Ha nem sikerül megvizsgálni, hogy el lehet-e érni az oldalt, akkor is megnyithassuk a programot
                catch { }
            }
            if (Properties.Settings.Default.ValtozasokMegjelenitese)
            {
                using (ValtozasokForm valtozasok = new ValtozasokForm())
                {
                    valtozasok.ShowDialog();
                }
            }

            // Company selection is the last startup step. It is modal, and
            // BelepesKivalasztottCegbe runs from its event while it is open.
            MegjelenitCegKivalasztasaForm();
        }

        /// <summary>
        /// Resets the title first so the previous company's suffix disappears, then returns the
        /// menus to their no-company state: settings and registration enabled, import and queries
        /// disabled. After that it clears ceg, resets the database context and reopens selection.
        /// If the user closes the selector without choosing, the menus stay in this state.
        /// </summary>
        private void TsmiCegKivalasztasa_Click(object sender, EventArgs e)
        {
            this.BeallitFormText();

            this.tsmiBeallitasok.Enabled = true;
            this.tsmiRegisztracio.Enabled = true;
            this.tsmiFeladas.Enabled = false;
            this.tsmiLekerdezesek.Enabled = false;
            ceg = null;
            KonverterContext.GetDb().Reset();
            MegjelenitCegKivalasztasaForm();
        }

        private void TsmiBeallitasok_Click(object sender, EventArgs e)
        {
            using (var form = new BeallitasokForm())
            {
                form.ShowDialog();
            }
        }

        private void TsmiKimenoSzamlakAdohatosagiXmlFajlbol_Click(object sender, EventArgs e)
        {
            // The menu item's own text becomes the view's title. The controller receives the view,
            // a file filter and the company, and SetController links the view back to it before
            // the view is shown and the menus are locked.
            InvoiceImportUserControl iiuc = new InvoiceImportUserControl(tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Text, this);
            HufNavXmlImportController haixic = new HufNavXmlImportController(iiuc, GlobalStrings.XML_FILE_FILTER, ceg);
            iiuc.SetController(haixic);
            MegjelenitUserControl(iiuc);
            BeallitMenuAllapot(false);
        }

        private void TsmiKimenoSzamlakSzamlazzHuCsvFajlbol_Click(object sender, EventArgs e)
        {
            // FREE and STANDARD are turned away with a message; PLUS and MAX continue.
            if (Program.PROGRAM_VERZIO == ProgramVerzio.FREE || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program PLUS és MAX verziójában érhető el!");
                return;
            }
            InvoiceImportUserControl iiuc = new InvoiceImportUserControl(tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Text, this);
            HufSzamlazzHuImportController haiaic = new HufSzamlazzHuImportController(iiuc, GlobalStrings.CSV_FILE_FILTER, ceg);
            iiuc.SetController(haiaic);
            MegjelenitUserControl(iiuc);
            BeallitMenuAllapot(false);
        }

        private void TsmiKimenoSzamlakNavOnlineXmlFajlbol2_0_Click(object sender, EventArgs e)
        {
            InvoiceImportUserControl iiuc = new InvoiceImportUserControl(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Text, this);
            HufNavOnlineInvoiceV2ImportController haiaic = new HufNavOnlineInvoiceV2ImportController(iiuc, GlobalStrings.XML_FILE_FILTER, ceg);
            iiuc.SetController(haiaic);
            MegjelenitUserControl(iiuc);
            BeallitMenuAllapot(false);
        }

        private void TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click(object sender, EventArgs e)
        {
            InvoiceImportUserControl iiuc = new InvoiceImportUserControl(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Text, this);
            NavOnlineSzamlaV3_0Controller haiaic = new NavOnlineSzamlaV3_0Controller(iiuc, GlobalStrings.XML_FILE_FILTER, ceg);
            iiuc.SetController(haiaic);
            MegjelenitUserControl(iiuc);
            BeallitMenuAllapot(false);
        }

        private void TsmiDevizaKimenoSzamlakAdohatosagiXmlFajlbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO == ProgramVerzio.FREE || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program PLUS és MAX verziójában érhető el!");
                return;
            }
            // Checked only after the edition gate. Companies whose accounting program is Ujegysz
            // cannot post foreign-currency outgoing invoices, so the method stops before any view
            // is created.
            if (ceg.Konyveloprogram == KulsoProgramTipus.Ujegysz)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Egyszeres könyvelés programba (UJEGYSZ) devizás kimenő számlák nem adhatók fel!");
                return;
            }
            InvoiceImportUserControl iiuc = new InvoiceImportUserControl(tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Text, this);
            CurrencyNavXmlImporController dnxic = new CurrencyNavXmlImporController(iiuc, GlobalStrings.XML_FILE_FILTER, ceg);
            iiuc.SetController(dnxic);
            MegjelenitUserControl(iiuc);
            BeallitMenuAllapot(false);
        }

        private void TsmiBankiTetelek_Click(object sender, EventArgs e)
        {
            // MDI hosting: the panel is saved and removed, the main form becomes an MDI container
            // and the menus are locked before the non-modal bank view is shown.
            this.ElmentettControl = this.tableLayoutPanel;
            this.Controls.Remove(this.tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;
            BeallitMenuAllapot(false);

            var form = new BankFeldolgozasaView(this, ceg);
            form.Show();

        }

        private void TsmiBejovoSzamlakNavOnlineSzamlaRendszerbol_Click(object sender, EventArgs e)
        {
            // MAX only; every other edition gets the information message and nothing is opened.
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show("Ez a funkció a Konverter program MAX verziójában érhető el!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.ElmentettControl = this.tableLayoutPanel;
            this.Controls.Remove(this.tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;

            var view = new SzamlakFeldolgozasaView("Bejövő számlák NAV Online számla rendszerből");

            // Incoming and outgoing NAV Online handling share the same view, model and presenter
            // types. They differ only in the title and the isKimenoSzamla flag, which is false
            // here and true in the outgoing handler.
            var model = new SzamlakFeldolgozasaModel(ceg, isKimenoSzamla: false);
            var presenter = new SzamlakFeldolgozasaPresenter(view, model, this);
            presenter.MegjelenitView();
        }

        private void TsmiKimenoSzamlakNavOnlineSzamlaRendszerbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show("Ez a funkció a Konverter program MAX verziójában érhető el!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.ElmentettControl = this.tableLayoutPanel;
            this.Controls.Remove(this.tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;

            var view = new SzamlakFeldolgozasaView("Kimenő számlák NAV Online számla rendszerből");

            var model = new SzamlakFeldolgozasaModel(ceg, isKimenoSzamla: true);
            var presenter = new SzamlakFeldolgozasaPresenter(view, model, this);
            presenter.MegjelenitView();
        }

        private void TsmiPenztargepForgalomPtgadatXlsFajlbol_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció a Konverter program MAX verziójában érhető el!");
                return;
            }
            // Unlike the invoice imports, this user control takes the form and the company
            // directly, with no separate controller, and is hosted in the panel cell like them.
            PenztargepUserControl puc = new PenztargepUserControl(this, ceg);
            MegjelenitUserControl(puc);
            BeallitMenuAllapot(false);
        }

        private void TsmiOpgNaploLekerdezes_Click(object sender, EventArgs e)
        {
            if (Program.PROGRAM_VERZIO != ProgramVerzio.MAX)
            {
                MessageBox.Show("Ez a funkció a Konverter program MAX verziójában érhető el!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ElmentettControl = this.tableLayoutPanel;
            this.Controls.Remove(this.tableLayoutPanel);
            Program.FoForm.IsMdiContainer = true;

            // The OPG log view is built without the company; only the view and this form go to the
            // presenter.
            var view = new OpgNaplofajlokFeldolgozasaView();
            var presenter = new OpgNaplofajlokFeldolgozasaPresenter(view, this);
            presenter.MegjelenitView();
        }

        private void TsmiForgalom_Click(object sender, EventArgs e)
        {
            // Modal turnover query for the current company; the form is disposed when it closes.
            using (var form = new ForgalomForm(ceg))
            {
                form.ShowDialog(this);
            }
        }

        private void TsmiRegisztracio_Click(object sender, EventArgs e)
        {
            using (RegisztracioForm registrationForm = new RegisztracioForm(this))
            {
                registrationForm.ShowDialog();
            }
        }

        /// <summary>
        /// Tries the three manual links in order and opens the first reachable one with
        /// Process.Start; if none is reachable, an information box says so. If starting the browser
        /// throws, the error is logged and the message shows the first link for manual use.
        /// </summary>
        private void TsmiKezelesiLeiras_Click(object sender, EventArgs e)
        {
            try
            {
                if (Segedprogramok.ElerhetoUri(Allandok.KezelesiLeirasLink))
                {
                    Process.Start(Allandok.KezelesiLeirasLink);
                }
                else if (Segedprogramok.ElerhetoUri(Allandok.KezelesiLeirasUjLink))
                {
                    Process.Start(Allandok.KezelesiLeirasUjLink);
                }
                else if (Segedprogramok.ElerhetoUri(Allandok.KezelesiLeirasTartalekLink))
                {
                    Process.Start(Allandok.KezelesiLeirasTartalekLink);
                }
                else
                {
                    MessageBox.Show("A kezelési leírás nem érhető el!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show($"Nem sikerült elindítani az alapértelmezett böngészőt! A kezelési leírást a következő weboldalon tudja megtekinteni: {Allandok.KezelesiLeirasLink}", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TsmiKilepes_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the confirmation question is still asked
            // unless restart is set.
            Application.Exit();
        }

        private void EllenorizFrissites()
        {
            string verzioTxtLink = default(string);
            string frissitesLink = default(string);
            bool elerhetoUri;
            // Uses the first reachable version file and pairs it with the download link from the
            // same site, so the link offered always matches the source that was checked. If none
            // answers, a warning is shown and elerhetoUri stays false, which skips the comparison
            // below.
            if (Segedprogramok.ElerhetoUri(Allandok.VerzioTxtLink))
            {
                elerhetoUri = true;
                verzioTxtLink = Allandok.VerzioTxtLink;
                frissitesLink = Allandok.FrissitesLink;
            }
            else if (Segedprogramok.ElerhetoUri(Allandok.VerzioTxtUjLink))
            {
                elerhetoUri = true;
                verzioTxtLink = Allandok.VerzioTxtUjLink;
                frissitesLink = Allandok.FrissitesUjLink;
            }
            else if(Segedprogramok.ElerhetoUri(Allandok.VerzioTxtTartalekLink))
            {
                elerhetoUri = true;
                verzioTxtLink = Allandok.VerzioTxtTartalekLink;
                frissitesLink = Allandok.FrissitesTartalekLink;
            }
            else
            {
                elerhetoUri = false;
                MessageBox.Show("Nem sikerült ellenőrizni, hogy elérhető-e újabb program frissítés! Kérjük, ellenőrizze, hogy van-e internet hozzáférése!", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            FolyamatJelzo = String.Empty;
            // A Yes answer opens the download link, sets restart so closing does not ask again,
            // and exits. If the browser cannot start, the link is shown and the program keeps
            // running.
            if (elerhetoUri && Segedprogramok.EllenorizFrissites(verzioTxtLink))
            {
                DialogResult dialogResult = MessageBox.Show("Új programverzió érhető el weboldalunkon! Szeretné letölteni?", "Frissítés!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(frissitesLink);
                        restart = true;
                        Application.Exit();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show($"Nem sikerült elindítani az alapértelmezett böngészőt! A frissítést a következő link segítségével tudja letölteni: {frissitesLink}", "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void KonverterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question defaults to No (Button2). Answering No cancels the close; the closing
            // log line is written only when closing goes ahead.
            if (!restart)
            {
                DialogResult res = MessageBox.Show("Biztosan be akarja zárni a programot?", "Program bezárása?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            log.Info("===== Program bezárása =====");
        }

        private void KonverterForm_Resize(object sender, EventArgs e)
        {
            // Re-centres MDI children in Normal state inside the client area. For example, a
            // client area of 1200x800 and a child of 600x400 give Left 300 and Top 200. Maximized
            // and minimized children are skipped.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.WindowState != FormWindowState.Maximized
                        && frm.WindowState != FormWindowState.Minimized)
                {
                    frm.Left = (this.ClientRectangle.Width - frm.Width) / 2;
                    frm.Top = (this.ClientRectangle.Height - frm.Height) / 2;
                }
            }
        }

        private void MegjelenitCegKivalasztasaForm()
        {
            using (CegKivalasztasaForm cegKivalasztasaForm = new CegKivalasztasaForm())
            {
                // The handler is attached before ShowDialog, because the selector raises its event
                // while it is modal.
                cegKivalasztasaForm.EnterWithSelectedCompanyEvent += new CegKivalasztasaForm.EnterWithSelectedCompanyEventHandler(BelepesKivalasztottCegbe);
                cegKivalasztasaForm.ShowDialog();
            }
        }

        private void BelepesKivalasztottCegbe(Ceg ceg)
        {
            // A null company is ignored, so the menus keep the no-company state.
            if (ceg == null)
            {
                return;
            }
            this.tsmiBeallitasok.Enabled = false;
            this.tsmiRegisztracio.Enabled = false;
            // Import is enabled only for companies not flagged UjvszFelhasznalo, while queries are
            // always enabled once a company is set. The title gets "  | " and the company info
            // appended, so it must be reset first by BeallitFormText before another company is
            // chosen.
            this.tsmiFeladas.Enabled = !ceg.UjvszFelhasznalo;
            this.tsmiLekerdezesek.Enabled = true;
            this.ceg = ceg;
            this.Text += "  | " + ceg.Info;
        }

        private void MegjelenitUserControl(UserControl userControl)
        {
            // Goes into cell 0,0, the only cell, since the panel has one column and one row at
            // 100% each. Company selection is disabled while the control is shown.
            this.tableLayoutPanel.Controls.Add(userControl, 0, 0);
            userControl.Focus();
            this.tsmiCegKivalasztasa.Enabled = false;
        }

        private void TslVerzioszam_Click(object sender, EventArgs e)
        {
            // The version label is a link; clicking it shows the same changes window as at
            // startup.
            using (ValtozasokForm valtozasok = new ValtozasokForm())
            {
                valtozasok.ShowDialog();
            }
        }
    }
}
