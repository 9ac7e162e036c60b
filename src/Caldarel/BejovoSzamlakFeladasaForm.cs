/*
 * Turns the invoices chosen for posting into DBF posting files in the company directory, for a
 * double-entry package (the Ujegyke or Wujegyke flag) or, when neither flag is set, a single-entry
 * one. The constructor sets the text boxes from the company settings and the given sequence
 * numbers. The post button checks them, clears old posting files, offers a zip backup and starts
 * the background worker. The worker runs the generator methods on the form's thread to fill five
 * shared record lists, then writes each non-empty list to its DBF and marks the matching stored
 * invoice XMLs as processed. On completion the form shows the record counts, saves the journal
 * codes back to the company and closes.
 */
using Konverter.Core;
using static Konverter.Core.Configurations;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using log4net;
using System.IO.Compression;

namespace Konverter.Caldarel
{
    public partial class BejovoSzamlakFeladasaForm : Form
    {
        /// <summary>
        /// One logger for the class, shared by every instance; it records when the form opens and
        /// closes and any database error on completion.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The invoices to post, in the caller's order. That order fixes the analytics and journal
        /// numbers handed out by the generator methods. Invoices with KihagyasraJelolt set are
        /// skipped in every pass.
        /// </summary>
        private readonly List<Szamla> szamlak;
        /// <summary>
        /// The company being posted for. Its flags choose the package, the booking mode and the
        /// cash rules, and its CompanyDirectoryPath is where the files are deleted, backed up and
        /// written.
        /// </summary>
        private readonly Ceg ceg;

        /// <summary>
        /// Record lists shared by the generator methods (run on the form's thread) and the DBF
        /// writers (run on the worker thread). DoWork clears them at the start of each run, and
        /// RunWorkerCompleted reads their counts for the summary.
        /// </summary>
        private readonly List<FSDbf.Ujegyke.Felszall> felszallLista = new List<FSDbf.Ujegyke.Felszall>();
        private readonly List<FSDbf.Ujegyke.Felbesz> felbeszLista = new List<FSDbf.Ujegyke.Felbesz>();
        private readonly List<FSDbf.Ujegyke.Felkulb> felkulbLista = new List<FSDbf.Ujegyke.Felkulb>();
        private readonly List<FSDbf.Ujegyke.Felnf> felnfLista = new List<FSDbf.Ujegyke.Felnf>();
        private readonly List<FSDbf.Ujegyke.Felnt> felntLista = new List<FSDbf.Ujegyke.Felnt>();

        /// <summary>
        /// Set to false in the constructor for the two "without booking" modes. It then hides the
        /// booking-item count in the closing message.
        /// </summary>
        private readonly bool konyvelesFeladhato = true;

        /// <summary>
        /// sorszamok must hold the key "besz", and also "kulbesz" for an Ujegyke or Wujegyke
        /// company; a missing key throws KeyNotFoundException before the form is shown.
        /// </summary>
        public BejovoSzamlakFeladasaForm(List<Szamla> szamlak, Ceg ceg, Dictionary<string, int> sorszamok)
        {
            InitializeComponent();

            log.Info(GetType().Name + " megnyitása");

            this.szamlak = szamlak;
            this.ceg = ceg;

            // Progress reporting is needed because DoWork reports each step. Cancellation is
            // enabled, but nothing in this form requests it.
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            // One step each for generation, FELSZALL, FELBESZ, FELKULB and FELNF/FELNT. Steps are
            // reported as 0 to 4, so the bar's range must cover index 4.
            progressBar.Maximum = 5;


            // Double-entry packages get all five boxes. Any other company takes the else branch,
            // where only the forint starting number stays editable.
            if (ceg.UjegykeFelhasznalo || ceg.WujegykeFelhasznalo)
            {
                tbxForintosBejovoSzamlaKezdoSorszam.Text = $"{sorszamok["besz"]}";
                tbxSzallitoNaplo.Text = ceg.SzallitoNaplo;

                // The cash journal is only used by the two cash-invoice rules that post to it.
                // Otherwise the box is blanked and disabled, so its validation is skipped and
                // GeneralKettosKonyvelesFeladast receives an empty code that it never uses.
                if (ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe || ceg.KeszpenzesSzamlakFeladasaCsakPenztarNaplora)
                {
                    tbxPenztarNaplo.Text = ceg.PenztarNaplo;
                }
                else
                {
                    tbxPenztarNaplo.Text = "";
                    tbxPenztarNaplo.Enabled = false;
                }

                // The foreign-currency starting number is filled only here. The single-entry path
                // leaves it empty and never parses it.
                tbxDevizasBejovoSzamlaKezdoSorszam.Text = $"{sorszamok["kulbesz"]}";
                tbxDevizasSzallitoNaplo.Text = ceg.DevizasSzallitoNaplo;

                // In both "without booking" modes no journal codes are needed. The bar drops to
                // four steps because DoWork skips the FELNF/FELNT step for these modes.
                switch (ceg.AnaltikahozTartozoKonyvelesKepzesMod)
                {
                    case AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_FELADASA_KONYVELES_NELKUL:
                    case AnaltikahozTartozoKonyvelesKepzesMod.BEJOVO_SZAMLAK_FELADASA_KONYVELES_NELKUL_KIMENO_SZAMLAK_KONYVELESSEL:
                        tbxSzallitoNaplo.Enabled = false;
                        tbxPenztarNaplo.Enabled = false;
                        tbxDevizasSzallitoNaplo.Enabled = false;
                        progressBar.Maximum = 4;
                        konyvelesFeladhato = false;
                        break;
                }
            }
            else
            {
                // Single-entry posting writes only FELSZALL and FELBESZ, so every journal box and
                // the foreign-currency box are emptied and disabled.
                tbxForintosBejovoSzamlaKezdoSorszam.Text = $"{sorszamok["besz"]}";
                tbxSzallitoNaplo.Text = "";
                tbxSzallitoNaplo.Enabled = false;

                tbxPenztarNaplo.Text = "";
                tbxPenztarNaplo.Enabled = false;

                tbxDevizasBejovoSzamlaKezdoSorszam.Text = "";
                tbxDevizasBejovoSzamlaKezdoSorszam.Enabled = false;
                tbxDevizasSzallitoNaplo.Text = "";
                tbxDevizasSzallitoNaplo.Enabled = false;
            }
            // Clears the designer's placeholder text so the status strip starts empty.
            toolStripStatusLabel.Text = string.Empty;
        }

        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            // A second click while a run is in progress is ignored. This also covers Ctrl+Enter,
            // which goes through PerformClick.
            if (backgroundWorker.IsBusy)
            {
                return;
            }

            // Runs every Validating handler. A handler that sets e.Cancel makes this return false
            // and leaves the error icon beside the box. Disabled boxes are still checked, which is
            // why the journal handlers test Enabled.
            if (!ValidateChildren())
            {
                return;
            }

            // The user is asked only when posting files already exist. Answering No stops the run
            // before anything is deleted.
            if (SegedProgramok.TartalmazFeladasiFajlt(ceg.CompanyDirectoryPath))
            {
                if (SegedProgramok.MegjelenitQuestionMsgBox("A cég könytára (" + ceg.CompanyDirectoryPath + ") tartalmaz egy vagy több feladási fájlt! Törli a feladási fájlokat?") == DialogResult.No)
                {
                    return;
                }
            }

            // Deletion runs even when no file was found, so a run starts only after every earlier
            // posting file is gone from the directory.
            if (!SegedProgramok.TorolFeladasiFajlokat(ceg.CompanyDirectoryPath))
            {
                SegedProgramok.MegjelenitErrorMsgBox("Nem sikerült minden korábban létrehozott feladási fájlt törölni a cég (" + ceg.CompanyDirectoryPath + ") könyvtárából!");
                return;
            }

            // The backup is optional. If the folder dialog is cancelled, posting goes on without a
            // backup; if the backup throws, the run is aborted.
            if (SegedProgramok.MegjelenitQuestionMsgBox("Készítsen mentést a program a könyvelési állományról?\nMentés előtt lépjen ki mindenki a könyvelő programban a cégből!") == DialogResult.Yes)
            {
                try
                {
                    using (var fbd = new FolderBrowserDialog())
                    {
                        if (fbd.ShowDialog() == DialogResult.OK)
                        {
                            // The archive is named from the company Id and the current time, so
                            // repeated backups to one folder get different names as long as they
                            // are at least a second apart.
                            var now = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                            SegedProgramok.Backup(ceg.CompanyDirectoryPath, fbd.SelectedPath + "\\" + ceg.Id + "_" + now + ".zip");
                        }
                    }
                }
                catch (Exception ex)
                {
                    SegedProgramok.MegjelenitErrorMsgBox("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei: " + ex.Message);
                    return;
                }
            }

            // Resets the bar and label left over from a previous run before they are shown again.
            progressBar.Value = 0;
            toolStripStatusLabel.Text = string.Empty;

            progressBar.Visible = true;
            toolStripStatusLabel.Visible = true;

            // From here on, the work happens in BackgroundWorker_DoWork, and the form is closed by
            // BackgroundWorker_RunWorkerCompleted.
            backgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every run starts from empty lists, so records from an earlier failed run are not
            // written again.
            felszallLista.Clear();
            felbeszLista.Clear();
            felkulbLista.Clear();
            felnfLista.Clear();
            felntLista.Clear();

            // Progress index: each step reports the current value and then increments it, so the
            // first report is 0 and the Ujegyke branch ends at 4 when FELNF is written.
            var i = 0;
            if (ceg.UjegykeFelhasznalo)
            {
                backgroundWorker.ReportProgress(i++, "Feladási fájlok tartalmának generálása...");
                // The generation reads the form's boxes, so it runs on the form's thread.
                Invoke((Action)GeneralKettosKonyvelesFeladast);

                backgroundWorker.ReportProgress(i++, "FELSZALL.DBF fájl létrehozása...");
                LetrehozUjegykeFelszallDbf();

                backgroundWorker.ReportProgress(i++, "FELBESZ.DBF fájl létrehozása...");
                LetrehozUjegykeFelbeszDbf();

                backgroundWorker.ReportProgress(i++, "FELKULB.DBF fájl létrehozása...");
                LetrehozUjegykeFelkulbDbf();

                // Journal files are written only in the two modes that book incoming invoices. In
                // the other modes the FELNF/FELNT lists stay empty anyway, because the add methods
                // return early.
                if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_KONYVELESSEL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.KIMENO_SZAMLAK_FELADASA_KONYVELES_NELKUL_BEJOVO_SZAMLAK_KONYVELESSEL)
                {
                    backgroundWorker.ReportProgress(i++, "FELNF.DBF és FELNT.DBF fájlok létrehozása...");
                    LetrehozUjegykeFelnfDbfEsFelntDbf();
                }
            }
            else if (ceg.WujegykeFelhasznalo)
            {
                // Same step sequence as the Ujegyke branch, but the Wujegyke generators write the
                // files.
                backgroundWorker.ReportProgress(i++, "Feladási fájlok tartalmának generálása...");
                // Control.Invoke rethrows an exception from the delegate on this thread, such as
                // int.Parse failing on a starting number. DoWork then ends and the exception
                // arrives as e.Error in RunWorkerCompleted.
                Invoke((Action)GeneralKettosKonyvelesFeladast);

                backgroundWorker.ReportProgress(i++, "FELSZALL.DBF fájl létrehozása...");
                LetrehozWujegykeFelszallDbf();

                backgroundWorker.ReportProgress(i++, "FELBESZ.DBF fájl létrehozása...");
                LetrehozWujegykeFelbeszDbf();

                backgroundWorker.ReportProgress(i++, "FELKULB.DBF fájl létrehozása...");
                LetrehozWujegykeFelkulbDbf();

                if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_KONYVELESSEL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.KIMENO_SZAMLAK_FELADASA_KONYVELES_NELKUL_BEJOVO_SZAMLAK_KONYVELESSEL)
                {
                    backgroundWorker.ReportProgress(i++, "FELNF.DBF és FELNT.DBF fájlok létrehozása...");
                    LetrehozWujegykeFelnfDbfEsFelntDbf();
                }
            }
            else
            {
                // Single-entry posting has only two file steps, so the bar never gets past index 2
                // here.
                backgroundWorker.ReportProgress(i++, "Feladási fájlok tartalmának generálása...");
                // Runs on the form's thread for the same reason as the double-entry branches,
                // because it reads the forint starting number box.
                Invoke((Action)GeneralEgyszeresKonyvelesFeladast);

                // The single-entry package is written with the Ujegyke FELSZALL and FELBESZ
                // generators.
                backgroundWorker.ReportProgress(i++, "FELSZALL.DBF fájl létrehozása...");
                LetrehozUjegykeFelszallDbf();

                backgroundWorker.ReportProgress(i++, "FELBESZ.DBF fájl létrehozása...");
                LetrehozUjegykeFelbeszDbf();
            }

            // Runs only after every file was written. An exception in any earlier step skips this
            // loop, so no XML is marked as processed for a failed run.
            foreach (var szamla in szamlak)
            {
                if (szamla.KihagyasraJelolt)
                {
                    continue;
                }

                IEnumerable<SzamlaXmlAdat> xmlek = null;
                // XML records are matched on the first eight characters of their TaxNumber. For
                // example, a group-member tax number "12345678-4-41" contributes "12345678" as a
                // second accepted prefix besides the supplier's Adotorzsszam.
                if (szamla.Szallito.FormazottCsoportTagAdoszam.Length >= 8)
                {
                    xmlek = ceg.BejovoSzamlaXmlek.Where(x => (x.TaxNumber.Substring(0, 8) == szamla.Szallito.Adotorzsszam || x.TaxNumber.Substring(0, 8) == szamla.Szallito.FormazottCsoportTagAdoszam.Substring(0, 8)) && x.InvoiceNumber == szamla.SzamlaSorszam);
                }
                else
                {
                    // Without a group-member number of at least eight characters, only the
                    // supplier's own Adotorzsszam is compared.
                    xmlek = ceg.BejovoSzamlaXmlek.Where(x => x.InvoiceNumber == szamla.SzamlaSorszam && x.TaxNumber.Substring(0, 8) == szamla.Szallito.Adotorzsszam);
                }

                // Every matching record is marked, including duplicates with the same invoice
                // number and tax prefix, and the database is saved after each one.
                foreach (var xmlFile in xmlek) 
                {
                    xmlFile.Status = SzamlaXmlAdatAllapot.FELDOLGOZOTT;
                    KonverterContext.GetDb().SaveChanges();
                }
            }
        }

        /// <summary>
        /// Builds the double-entry records for each non-skipped invoice and increments counters for
        /// each number series. A supplier record is always added. Then one branch adds a forint
        /// analytics record, a foreign-currency analytics record, or a cash-journal entry only,
        /// each with its journal entries. Branches are tried in order, so the first matching
        /// company flag decides.
        /// </summary>
        private void GeneralKettosKonyvelesFeladast()
        {
            // Both starting numbers have already passed the regex validation when enabled, so they
            // parse as positive ints of at most seven digits.
            var forintosAvsSorszam = int.Parse(tbxForintosBejovoSzamlaKezdoSorszam.Text);
            var szallitoNaplo = tbxSzallitoNaplo.Text;
            // Journal entry numbers restart at 1 for each journal on every run, while analytics
            // numbers continue from the user's starting value.
            var szallitoNaploSorszam = 1;

            var devizasAvsSorszam = int.Parse(tbxDevizasBejovoSzamlaKezdoSorszam.Text);
            var devizasSzallitoNaplo = tbxDevizasSzallitoNaplo.Text;
            var devizasSzallitoNaploSorszam = 1;

            var penztarNaplo = tbxPenztarNaplo.Text;
            var penztarNaploSorszam = 1;

            // Worked run: forint start 100 and three forint invoices in the first branch give
            // analytics numbers 100, 101 and 102, supplier-journal entries 1, 2 and 3, and headers
            // with text such as "100 Name".
            foreach (var szamla in szamlak)
            {
                if (szamla.KihagyasraJelolt)
                {
                    continue;
                }

                // Added for every invoice. Duplicates by supplier Id are collapsed inside the
                // method.
                HozzaadFelszallListahoz(szamla);

                // The same choice is made in the supplier, analytics and cash-header builders, so
                // every record for one invoice carries the same name.
                string partnerName;
                if (cbxKonyvelesbolAtvettNevekHasznalata.Checked)
                {
                    partnerName = szamla.KonyvelesbolAtvettPartnerNev;
                }
                else
                {
                    partnerName = szamla.Szallito.Nev;
                }

                // Incoming invoices here always go to the supplier journal with the next forint
                // analytics number, whatever their payment method.
                if (szamla.SzamlaIranya == SzamlaIranya.B && ceg.KeszpenzesSzamlaKonyvelveCsakVevoVagySzallitoNaplora)
                {
                    var avsCim = $"{forintosAvsSorszam} {partnerName}";
                    HozzaadFelbeszListahoz(szamla, forintosAvsSorszam);
                    HozzaadFelnfListahoz(szamla, szallitoNaplo, szallitoNaploSorszam, avsCim);
                    HozzaadFelntListahoz(szamla, szallitoNaplo, szallitoNaploSorszam);

                    szallitoNaploSorszam++;
                    forintosAvsSorszam++;
                }
                else if (szamla.SzamlaIranya == SzamlaIranya.B && ceg.KeszpenzesSzamlakFeladasaCsakPenztarNaplora)
                {
                    // A cash invoice with no analytics items is posted only to the cash journal,
                    // under the bare partner name. No FELBESZ record is built and the analytics
                    // number is not used up.
                    if (szamla.Keszpenzes && szamla.Analitika.Tetelek.Count == 0)
                    {
                        HozzaadFelnfListahoz(szamla, penztarNaplo, penztarNaploSorszam, partnerName);
                        HozzaadFelntListahoz(szamla, penztarNaplo, penztarNaploSorszam);
                        penztarNaploSorszam++;
                    }
                    else if (szamla.Keszpenzes && szamla.Analitika.VanForditottAfasTetel)
                    {
                        // A cash invoice with a reverse-VAT item gets the full supplier posting
                        // plus a cash-journal pair. All three counters advance, and the cash
                        // header quotes the same analytics number.
                        var avsCim = $"{forintosAvsSorszam} {partnerName}";
                        HozzaadFelbeszListahoz(szamla, forintosAvsSorszam);
                        HozzaadFelnfListahoz(szamla, szallitoNaplo, szallitoNaploSorszam, avsCim);
                        HozzaadFelntListahoz(szamla, szallitoNaplo, szallitoNaploSorszam);

                        AddCashItemToFelnfList(szamla, penztarNaplo, penztarNaploSorszam, forintosAvsSorszam);
                        AddCashItemToFelntList(szamla, penztarNaplo, penztarNaploSorszam);

                        forintosAvsSorszam++;
                        szallitoNaploSorszam++;
                        penztarNaploSorszam++;
                    }
                    else
                    {
                        // Any other invoice under the cash-journal rule gets the ordinary supplier
                        // posting, and the cash journal counter is left unchanged.
                        var avsCim = $"{forintosAvsSorszam} {partnerName}";
                        HozzaadFelbeszListahoz(szamla, forintosAvsSorszam);
                        HozzaadFelnfListahoz(szamla, szallitoNaplo, szallitoNaploSorszam, avsCim);
                        HozzaadFelntListahoz(szamla, szallitoNaplo, szallitoNaploSorszam);

                        szallitoNaploSorszam++;
                        forintosAvsSorszam++;
                    }
                }
                else if (szamla.SzamlaIranya == SzamlaIranya.B && ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe)
                {
                    // Under this rule every incoming invoice is recorded in the analytics and the
                    // supplier journal. The cash-journal pair is added only when the invoice is
                    // paid in cash.
                    var avsCim = $"{forintosAvsSorszam} {partnerName}";
                    HozzaadFelbeszListahoz(szamla, forintosAvsSorszam);
                    HozzaadFelnfListahoz(szamla, szallitoNaplo, szallitoNaploSorszam, avsCim);
                    HozzaadFelntListahoz(szamla, szallitoNaplo, szallitoNaploSorszam);

                    // The cash pair reuses forintosAvsSorszam before it is incremented below, so
                    // the cash header names the same analytics number as the supplier entry.
                    if (szamla.Keszpenzes)
                    {
                        AddCashItemToFelnfList(szamla, penztarNaplo, penztarNaploSorszam, forintosAvsSorszam);
                        AddCashItemToFelntList(szamla, penztarNaplo, penztarNaploSorszam);
                        penztarNaploSorszam++;
                    }

                    szallitoNaploSorszam++;
                    forintosAvsSorszam++;
                }
                else
                {
                    // Everything not caught above goes to the foreign-currency series, including
                    // incoming invoices when none of the three cash flags is set.
                    var avsCim = $"{devizasAvsSorszam} {partnerName}";
                    HozzaadFelkulbListahoz(szamla, devizasAvsSorszam);
                    HozzaadFelnfListahoz(szamla, devizasSzallitoNaplo, devizasSzallitoNaploSorszam, avsCim);
                    HozzaadFelntListahoz(szamla, devizasSzallitoNaplo, devizasSzallitoNaploSorszam);

                    devizasSzallitoNaploSorszam++;
                    devizasAvsSorszam++;
                }
            }
        }

        /// <summary>
        /// Builds one supplier record and keeps at most one record per supplier Id in
        /// felszallLista. A later invoice from the same supplier replaces the earlier record.
        /// </summary>
        private void HozzaadFelszallListahoz(Szamla szamla)
        {
            // A missing typical supplier ledger account is taken from the first booking line. The
            // value is written back onto szamla.Szallito, so it also stays on that object after
            // this run.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.JellemzoSzallitoFokszam) && szamla.Kontir.Tetelek.Count > 0 && szamla.Kontir.Tetelek[0] != null)
            {
                szamla.Szallito.JellemzoSzallitoFokszam = szamla.Kontir.Tetelek[0].GeneralLedgerAccount;
            }

            // Likewise, a missing typical cost ledger account is taken from the second booking
            // line, when there is one.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.JellemzoKoltsegFokszam) && szamla.Kontir.Tetelek.Count > 1 && szamla.Kontir.Tetelek[1] != null)
            {
                szamla.Szallito.JellemzoKoltsegFokszam = szamla.Kontir.Tetelek[1].GeneralLedgerAccount;
            }

            // The builder's package type follows the same flag order as DoWork: Ujegyke, then
            // Wujegyke, otherwise single-entry.
            FSDbf.Builders.FelszallBuilder felszallBuilder;
            if (ceg.UjegykeFelhasznalo)
            {
                felszallBuilder = new FSDbf.Builders.FelszallBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else if (ceg.WujegykeFelhasznalo)
            {
                felszallBuilder = new FSDbf.Builders.FelszallBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }
            else
            {
                felszallBuilder = new FSDbf.Builders.FelszallBuilder(FSDbf.AccountingSoftwareType.UjegykeEgyszeresKonyveles);
            }

            // Dashes are removed from the tax numbers, so "12345678-2-41" is written as
            // "12345678241". The payment method is always bank transfer, the due-day setting and
            // its value are fixed, and the record does not depend on the invoice's own payment
            // method.
            var felszallItem = felszallBuilder
                .WithVsz(szamla.Szallito.Id)
                .WithVsznev(cbxKonyvelesbolAtvettNevekHasznalata.Checked ? szamla.KonyvelesbolAtvettPartnerNev : szamla.Szallito.Nev)
                .WithIrszam(szamla.Szallito.Iranyitoszam)
                .WithHelyseg(szamla.Szallito.Telepules)
                .WithUtca(szamla.Szallito.Cim)
                .WithAdoszam(szamla.Szallito.FormazottAdoszam.Replace("-", ""))
                .WithEuadosz(szamla.Szallito.KozossegiAdoszam)
                .WithEsehany(8)
                .WithEsemnap(FSDbf.EsemnapValue.EsemnapTermeszetes)
                .WithJfizmod(FSDbf.JfizmodValue.JfizmodAtutalas)
                .WithKatasceg(szamla.Kisadozo)
                .WithPzforg(szamla.PenzforgalmiElszamolasu)
                .WithFokszam(szamla.Szallito.JellemzoSzallitoFokszam)
                .WithFokszam2(szamla.Szallito.JellemzoKoltsegFokszam)
                .WithCsopszam(szamla.Szallito.FormazottCsoportTagAdoszam.Replace("-", ""))
                .Build();
            // Removing before adding keeps the list free of duplicate Vsz values. The surviving
            // record is the one built for the latest invoice of that supplier.
            felszallLista.RemoveAll(s => s.Vsz == felszallItem.Vsz);
            felszallLista.Add(felszallItem);
        }

        /// <summary>
        /// Builds one forint analytics record numbered analitikaSorszam. Up to four analytics items
        /// fill the four VAT slots by position; items after the fourth are not written to any slot,
        /// and missing slots get an empty code and zero amounts.
        /// </summary>
        private void HozzaadFelbeszListahoz(Szamla szamla, int analitikaSorszam)
        {
            FSDbf.Builders.FelbeszBuilder felbeszBuilder;
            if (ceg.UjegykeFelhasznalo)
            {
                felbeszBuilder = new FSDbf.Builders.FelbeszBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else if (ceg.WujegykeFelhasznalo)
            {
                felbeszBuilder = new FSDbf.Builders.FelbeszBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }
            else
            {
                felbeszBuilder = new FSDbf.Builders.FelbeszBuilder(FSDbf.AccountingSoftwareType.UjegykeEgyszeresKonyveles);
            }

            // The payable amount text, for example "12700 HUF", is filled only for an Ujegysz user
            // and an incoming invoice. Otherwise the field stays empty.
            var fizetendoSzamlaosszegInfo = string.Empty;
            if (ceg.UjegyszFelhasznalo && szamla.SzamlaIranya == SzamlaIranya.B)
            {
                fizetendoSzamlaosszegInfo = szamla.Analitika.BruttoOsszeg + " " + szamla.Devizanem;
            }

            // Copied to an array once, so that Length and the indexed reads below work on one
            // fixed snapshot of the items.
            var tetelek = szamla.Analitika.Tetelek.ToArray();

            // The deductible VAT collector codes are sent only for a cash-accounting invoice, an
            // Ujegysz user or a cash-accounting company. Otherwise all four are empty. Each slot
            // is filled by the item's position.
            var levonhatoAfagyujto1 = szamla.PenzforgalmiElszamolasu || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas ? tetelek.Length > 0 ? tetelek.ElementAt(0).LevonhatoAfagyujto : string.Empty : string.Empty;
            var levonhatoAfagyujto2 = szamla.PenzforgalmiElszamolasu || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas ? tetelek.Length > 1 ? tetelek.ElementAt(1).LevonhatoAfagyujto : string.Empty : string.Empty;
            var levonhatoAfagyujto3 = szamla.PenzforgalmiElszamolasu || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas ? tetelek.Length > 2 ? tetelek.ElementAt(2).LevonhatoAfagyujto : string.Empty : string.Empty;
            var levonhatoAfagyujto4 = szamla.PenzforgalmiElszamolasu || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas ? tetelek.Length > 3 ? tetelek.ElementAt(3).LevonhatoAfagyujto : string.Empty : string.Empty;

            // Only the first item with the reverse-VAT key is used. Its deductible and charged
            // collector codes fill the two reverse-VAT fields, and both stay empty when there is
            // no such item.
            var forditottAfasTetel = tetelek.FirstOrDefault(i => i.VatKey == AFA_KULCS_FA);
            var forditottAfasTetelLevonhato = forditottAfasTetel != null ? forditottAfasTetel.LevonhatoAfagyujto : string.Empty;
            var forditottAfasTetelFelszamitott = forditottAfasTetel != null ? forditottAfasTetel.FelszamitottAfagyujto : string.Empty;

            // Folytelj is true exactly when an accounting completion date exists. Pfszla is true
            // only for a cash-accounting invoice at a company that is neither cash-accounting nor
            // AlanyiMentes.
            var felbesz = felbeszBuilder
                .WithSzamla($"{analitikaSorszam}")
                .WithVsz(szamla.Szallito.Id)
                .WithVsznev(cbxKonyvelesbolAtvettNevekHasznalata.Checked ? szamla.KonyvelesbolAtvettPartnerNev : szamla.Szallito.Nev)
                .WithSzallszam(szamla.SzamlaSorszam)
                .WithAzon(fizetendoSzamlaosszegInfo)
                .WithFolytelj(szamla.SzamviteliTeljesitesDatuma.HasValue)
                .WithSzteljd(szamla.SzamviteliTeljesitesDatuma)
                .WithTeljdat(szamla.TeljesitesDatuma)
                .WithKibdat(szamla.KibocsatasDatuma)
                .WithEsedat(szamla.FizetesiHatarido)
                .WithFizmod(szamla.FizetesiMod)
                .WithAfakod1(tetelek.Length > 0 ? tetelek.ElementAt(0).VatKey : string.Empty)
                .WithAfakod2(tetelek.Length > 1 ? tetelek.ElementAt(1).VatKey : string.Empty)
                .WithAfakod3(tetelek.Length > 2 ? tetelek.ElementAt(2).VatKey : string.Empty)
                .WithAfakod4(tetelek.Length > 3 ? tetelek.ElementAt(3).VatKey : string.Empty)
                .WithAlap1(tetelek.Length > 0 ? tetelek.ElementAt(0).NetAmountHuf : 0)
                .WithAlap2(tetelek.Length > 1 ? tetelek.ElementAt(1).NetAmountHuf : 0)
                .WithAlap3(tetelek.Length > 2 ? tetelek.ElementAt(2).NetAmountHuf : 0)
                .WithAlap4(tetelek.Length > 3 ? tetelek.ElementAt(3).NetAmountHuf : 0)
                .WithAfa1(tetelek.Length > 0 ? tetelek.ElementAt(0).VatAmountHuf : 0)
                .WithAfa2(tetelek.Length > 1 ? tetelek.ElementAt(1).VatAmountHuf : 0)
                .WithAfa3(tetelek.Length > 2 ? tetelek.ElementAt(2).VatAmountHuf : 0)
                .WithAfa4(tetelek.Length > 3 ? tetelek.ElementAt(3).VatAmountHuf : 0)
                .WithAfagykod1(levonhatoAfagyujto1)
                .WithAfagykod2(levonhatoAfagyujto2)
                .WithAfagykod3(levonhatoAfagyujto3)
                .WithAfagykod4(levonhatoAfagyujto4)
                .WithVegossz(szamla.Analitika.BruttoOsszegForintban)
                .WithKatasszla(szamla.Kisadozo)
                .WithPfszla(!ceg.PenzforgalmiAfas && !ceg.AlanyiMentes && szamla.PenzforgalmiElszamolasu)
                .WithHulladek(szamla.Analitika.VanForditottAfasTetel)
                .WithHull65(forditottAfasTetelLevonhato)
                .WithHull65fel(forditottAfasTetelFelszamitott)
                .WithKerekit(szamla.Analitika.KerekitesOsszege)
                .Build();
            felbeszLista.Add(felbesz);
        }

        /// <summary>
        /// Builds one foreign-currency analytics record. The first four items fill the slots by
        /// position, with both currency and forint amounts.
        /// </summary>
        private void HozzaadFelkulbListahoz(Szamla szamla, int analitikaSorszam)
        {
            var tetelek = szamla.Analitika.Tetelek.ToArray();

            // Currency and forint gross amounts per slot are held in locals because they are used
            // twice: per slot and in the totals. For example, grosses 100 and 27 in the first two
            // slots give a currency total of 127.
            var devAlap1 = tetelek.Length > 0 ? tetelek.ElementAt(0).GrossAmount : 0;
            var devAlap2 = tetelek.Length > 1 ? tetelek.ElementAt(1).GrossAmount : 0;
            var devAlap3 = tetelek.Length > 2 ? tetelek.ElementAt(2).GrossAmount : 0;
            var devAlap4 = tetelek.Length > 3 ? tetelek.ElementAt(3).GrossAmount : 0;

            var hufAlap1 = tetelek.Length > 0 ? tetelek.ElementAt(0).GrossAmountHuf : 0;
            var hufAlap2 = tetelek.Length > 1 ? tetelek.ElementAt(1).GrossAmountHuf : 0;
            var hufAlap3 = tetelek.Length > 2 ? tetelek.ElementAt(2).GrossAmountHuf : 0;
            var hufAlap4 = tetelek.Length > 3 ? tetelek.ElementAt(3).GrossAmountHuf : 0;

            // Only double-entry generation reaches this method, so any non-Ujegyke company here is
            // a Wujegyke one.
            FSDbf.Builders.FelkulbBuilder felkulbBuilder;
            if (ceg.UjegykeFelhasznalo)
            {
                felkulbBuilder = new FSDbf.Builders.FelkulbBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else
            {
                felkulbBuilder = new FSDbf.Builders.FelkulbBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }

            // The exchange rate is the invoice's own rate, with a fixed bank code and a fixed
            // value of 1 for Arfegys. Both charged and deductible VAT collector codes are sent for
            // each slot, without the cash-accounting condition that the forint record applies.
            var felkulb = felkulbBuilder
                .WithSzamla($"{analitikaSorszam}")
                .WithVsz(szamla.Szallito.Id)
                .WithVsznev(cbxKonyvelesbolAtvettNevekHasznalata.Checked ? szamla.KonyvelesbolAtvettPartnerNev : szamla.Szallito.Nev)
                .WithSzallszam(szamla.SzamlaSorszam)
                .WithFolytelj(szamla.SzamviteliTeljesitesDatuma.HasValue)
                .WithSzteljd(szamla.SzamviteliTeljesitesDatuma)
                .WithTeljdat(szamla.TeljesitesDatuma)
                .WithKibdat(szamla.KibocsatasDatuma)
                .WithEsedat(szamla.FizetesiHatarido)
                .WithFizmod(szamla.FizetesiMod)
                .WithBankkod("MNB")
                .WithPenznem(szamla.Devizanem)
                .WithArfolyam(szamla.Arfolyam)
                .WithArfegys(1)
                .WithEzbelf(FSDbf.EzbelfValue.Ezb)
                .WithAfakod1(tetelek.Length > 0 ? tetelek.ElementAt(0).VatKey : string.Empty)
                .WithAfakod2(tetelek.Length > 1 ? tetelek.ElementAt(1).VatKey : string.Empty)
                .WithAfakod3(tetelek.Length > 2 ? tetelek.ElementAt(2).VatKey : string.Empty)
                .WithAfakod4(tetelek.Length > 3 ? tetelek.ElementAt(3).VatKey : string.Empty)
                .WithDevalap1(tetelek.Length > 0 ? tetelek.ElementAt(0).NetAmount : 0)
                .WithDevalap2(tetelek.Length > 1 ? tetelek.ElementAt(1).NetAmount : 0)
                .WithDevalap3(tetelek.Length > 2 ? tetelek.ElementAt(2).NetAmount : 0)
                .WithDevalap4(tetelek.Length > 3 ? tetelek.ElementAt(3).NetAmount : 0)
                .WithDevafa1(tetelek.Length > 0 ? tetelek.ElementAt(0).VatAmount : 0)
                .WithDevafa2(tetelek.Length > 1 ? tetelek.ElementAt(1).VatAmount : 0)
                .WithDevafa3(tetelek.Length > 2 ? tetelek.ElementAt(2).VatAmount : 0)
                .WithDevafa4(tetelek.Length > 3 ? tetelek.ElementAt(3).VatAmount : 0)
                .WithDevossz1(devAlap1)
                .WithDevossz2(devAlap2)
                .WithDevossz3(devAlap3)
                .WithDevossz4(devAlap4)
                .WithFtossz1(hufAlap1)
                .WithFtossz2(hufAlap2)
                .WithFtossz3(hufAlap3)
                .WithFtossz4(hufAlap4)
                .WithVegoft(hufAlap1 + hufAlap2 + hufAlap3 + hufAlap4)
                .WithVegossz(devAlap1 + devAlap2 + devAlap3 + devAlap4)
                .WithHulladek(szamla.Analitika.VanForditottAfasTetel)
                .WithSzafaft(szamla.Analitika.AfaOsszegForintban)
                .WithKatasszla(szamla.Kisadozo)
                .WithPfszla(!ceg.PenzforgalmiAfas && !ceg.AlanyiMentes && szamla.PenzforgalmiElszamolasu)
                .WithEafagyf1(tetelek.Length > 0 ? tetelek.ElementAt(0).FelszamitottAfagyujto : string.Empty)
                .WithEafagyf2(tetelek.Length > 1 ? tetelek.ElementAt(1).FelszamitottAfagyujto : string.Empty)
                .WithEafagyf3(tetelek.Length > 2 ? tetelek.ElementAt(2).FelszamitottAfagyujto : string.Empty)
                .WithEafagyf4(tetelek.Length > 3 ? tetelek.ElementAt(3).FelszamitottAfagyujto : string.Empty)
                .WithEafagyl1(tetelek.Length > 0 ? tetelek.ElementAt(0).LevonhatoAfagyujto : string.Empty)
                .WithEafagyl2(tetelek.Length > 1 ? tetelek.ElementAt(1).LevonhatoAfagyujto : string.Empty)
                .WithEafagyl3(tetelek.Length > 2 ? tetelek.ElementAt(2).LevonhatoAfagyujto : string.Empty)
                .WithEafagyl4(tetelek.Length > 3 ? tetelek.ElementAt(3).LevonhatoAfagyujto : string.Empty)
                .Build();
            felkulbLista.Add(felkulb);
        }

        /// <summary>
        /// Adds one journal header identified by journal code and entry number.
        /// HozzaadFelntListahoz must add the matching lines with the same pair, because the two
        /// files are joined by them.
        /// </summary>
        private void HozzaadFelnfListahoz(Szamla szamla, string naplo, int naploSorszam, string szoveg)
        {
            // In both "without booking" modes no header is built. The journal lists then stay
            // empty and the FELNF/FELNT step skips writing.
            if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_FELADASA_KONYVELES_NELKUL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.BEJOVO_SZAMLAK_FELADASA_KONYVELES_NELKUL_KIMENO_SZAMLAK_KONYVELESSEL)
            {
                return;
            }

            FSDbf.Builders.FelnfBuilder felnfBuilder;
            if (ceg.UjegykeFelhasznalo)
            {
                felnfBuilder = new FSDbf.Builders.FelnfBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else
            {
                felnfBuilder = new FSDbf.Builders.FelnfBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }

            // Marks a small-taxpayer invoice posted only to the cash journal. It is true only
            // under the cash-journal rule for a Kisadozo invoice with no analytics items, the case
            // that skipped the FELBESZ record.
            var kisadozoBeSzamla = ceg.KeszpenzesSzamlakFeladasaCsakPenztarNaplora && szamla.Kisadozo && szamla.Analitika.Tetelek.Count == 0;
            // The document date is split into a two-digit year (the last two digits of the issue
            // year), a two-digit month and a two-digit day. For example, March 5 gives "03" and
            // "05".
            var felnf = felnfBuilder
                .WithNaplo(naplo)
                .WithSorszam($"{naploSorszam}")
                .WithBizev(szamla.KibocsatasDatuma.Year.ToString().Substring(2, 2))
                .WithHonap(szamla.KibocsatasDatuma.ToString("MM"))
                .WithBizdat(szamla.KibocsatasDatuma.ToString("dd"))
                .WithBizszam(szamla.SzamlaSorszam)
                .WithSzoveg(szoveg)
                .WithTeljdat(szamla.TeljesitesDatuma)
                .WithKszteljd(szamla.SzamviteliTeljesitesDatuma)
                .WithNfvsz(SegedProgramok.GenerateNfvszField(szamla.Szallito.Id, false))
                .WithAfakotd(szamla.AfaKotelezettsegDatuma)
                .WithNfkatas(kisadozoBeSzamla)
                .Build();
            felnfLista.Add(felnf);
        }

        /// <summary>
        /// Adds one journal line per booking line of the invoice, all under the same journal code
        /// and entry number as the header added just before.
        /// </summary>
        private void HozzaadFelntListahoz(Szamla szamla, string naplo, int naploSorszam)
        {
            if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_FELADASA_KONYVELES_NELKUL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.BEJOVO_SZAMLAK_FELADASA_KONYVELES_NELKUL_KIMENO_SZAMLAK_KONYVELESSEL)
            {
                return;
            }

            // An invoice with no booking lines gets a header but no lines here.
            foreach (var tetel in szamla.Kontir.Tetelek)
            {
                FSDbf.Builders.FelntBuilder felntBuilder;
                if (ceg.UjegykeFelhasznalo)
                {
                    felntBuilder = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
                }
                else
                {
                    felntBuilder = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
                }

                // Amounts are rounded to whole units away from zero, so 10.5 becomes 11 and -10.5
                // becomes -11. For a cash-accounting invoice the three VAT fields are sent empty.
                FSDbf.Ujegyke.Felnt felnt = felntBuilder
                    .WithNaplo(naplo)
                    .WithSorszam($"{naploSorszam}")
                    .WithTk(tetel.TK == TK.DEBIT ? FSDbf.TkValue.Debit : FSDbf.TkValue.Credit)
                    .WithFokszam(tetel.GeneralLedgerAccount)
                    .WithOssz(Math.Round(tetel.Amount, MidpointRounding.AwayFromZero))
                    .WithAlapafa(szamla.PenzforgalmiElszamolasu ? string.Empty : tetel.VatDirection)
                    .WithAfagykod(szamla.PenzforgalmiElszamolasu ? string.Empty : tetel.VatCollector)
                    .WithAfakod(szamla.PenzforgalmiElszamolasu ? string.Empty : tetel.VatRate)
                    .WithGyujto(tetel.Collector)
                    .Build();
                felntLista.Add(felnt);
            }
        }

        /// <summary>
        /// Adds the cash-journal header for a cash invoice. Its text quotes the analytics number of
        /// the supplier-journal posting, for example "100 Name", which ties the two entries
        /// together.
        /// </summary>
        private void AddCashItemToFelnfList(Szamla invoice, string journal, int journalNumber, int analyticsNumber)
        {
            if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_FELADASA_KONYVELES_NELKUL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.BEJOVO_SZAMLAK_FELADASA_KONYVELES_NELKUL_KIMENO_SZAMLAK_KONYVELESSEL)
            {
                return;
            }

            FSDbf.Builders.FelnfBuilder felnfBuilder;
            if (ceg.UjegykeFelhasznalo)
            {
                felnfBuilder = new FSDbf.Builders.FelnfBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else
            {
                felnfBuilder = new FSDbf.Builders.FelnfBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }

            // The dates are split the same way as in HozzaadFelnfListahoz, but the small-taxpayer
            // flag is not set on this header.
            var felnf = felnfBuilder
                .WithNaplo(journal)
                .WithSorszam($"{journalNumber}")
                .WithBizev(invoice.KibocsatasDatuma.Year.ToString().Substring(2, 2))
                .WithHonap(invoice.KibocsatasDatuma.ToString("MM"))
                .WithBizdat(invoice.KibocsatasDatuma.ToString("dd"))
                .WithBizszam(invoice.SzamlaSorszam)
                .WithSzoveg(cbxKonyvelesbolAtvettNevekHasznalata.Checked ? $"{analyticsNumber} {invoice.KonyvelesbolAtvettPartnerNev}" : $"{analyticsNumber} {invoice.Szallito.Nev}")
                .WithTeljdat(invoice.TeljesitesDatuma)
                .WithKszteljd(invoice.SzamviteliTeljesitesDatuma)
                .WithNfvsz(SegedProgramok.GenerateNfvszField(invoice.Szallito.Id, false))
                .WithAfakotd(invoice.AfaKotelezettsegDatuma)
                .Build();
            felnfLista.Add(felnf);
        }

        /// <summary>
        /// Adds a balanced two-line cash entry for the invoice's forint gross amount. It reads the
        /// first booking line, so the invoice must have at least one booking line or the indexer
        /// throws.
        /// </summary>
        private void AddCashItemToFelntList(Szamla invoice, string journal, int journalNumber)
        {
            if (ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.ANALITIKA_FELADASA_KONYVELES_NELKUL || ceg.AnaltikahozTartozoKonyvelesKepzesMod == AnaltikahozTartozoKonyvelesKepzesMod.BEJOVO_SZAMLAK_FELADASA_KONYVELES_NELKUL_KIMENO_SZAMLAK_KONYVELESSEL)
            {
                return;
            }

            FSDbf.Builders.FelntBuilder felntBuilderCash;
            FSDbf.Builders.FelntBuilder felntBuilderCounter;
            if (ceg.UjegykeFelhasznalo)
            {
                felntBuilderCash = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
                felntBuilderCounter = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Ujegyke);
            }
            else
            {
                felntBuilderCash = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
                felntBuilderCounter = new FSDbf.Builders.FelntBuilder(FSDbf.AccountingSoftwareType.Wujegyke);
            }

            // The counter line uses the ledger account of the first booking line.
            var counterItem = invoice.Kontir.Tetelek[0].GeneralLedgerAccount;
            // tk is the side opposite the first booking line. The cash line below flips it back,
            // so the cash line is on the same side as the first booking line and the counter line
            // on the other. For example, a first line on DEBIT gives a Debit cash line and a
            // Credit counter line.
            var tk = invoice.Kontir.Tetelek[0].TK == TK.DEBIT ? FSDbf.TkValue.Credit : FSDbf.TkValue.Debit;

            // The cash line uses the company's cash ledger account for incoming invoices and
            // carries no VAT or collector data.
            var felntToPenztar = felntBuilderCash
                .WithNaplo(journal)
                .WithSorszam($"{journalNumber}")
                .WithTk(tk == FSDbf.TkValue.Debit ? FSDbf.TkValue.Credit : FSDbf.TkValue.Debit)
                .WithFokszam(ceg.PenztarFokszamBeSzla)
                .WithOssz(invoice.Analitika.BruttoOsszegForintban)
                .WithAlapafa(string.Empty)
                .WithAfagykod(string.Empty)
                .WithAfakod(string.Empty)
                .WithGyujto(string.Empty)
                .Build();
            felntLista.Add(felntToPenztar);

            // Same amount on the opposite side, so the two lines of this entry always balance.
            var felntCounterItem = felntBuilderCounter
                .WithNaplo(journal)
                .WithSorszam($"{journalNumber}")
                .WithTk(tk)
                .WithFokszam(counterItem)
                .WithOssz(invoice.Analitika.BruttoOsszegForintban)
                .WithAlapafa(string.Empty)
                .WithAfagykod(string.Empty)
                .WithAfakod(string.Empty)
                .WithGyujto(string.Empty)
                .Build();
            felntLista.Add(felntCounterItem);
        }

        /// <summary>
        /// Single-entry generation builds only supplier and forint analytics records, with
        /// consecutive analytics numbers from the starting value. No journal data is produced.
        /// </summary>
        private void GeneralEgyszeresKonyvelesFeladast()
        {
            // Parsed on the form's thread through Invoke. The starting number has passed the
            // positive-integer validation by this point.
            var forintosAvsSorszam = int.Parse(tbxForintosBejovoSzamlaKezdoSorszam.Text);

            foreach (var szamla in szamlak)
            {
                if (szamla.KihagyasraJelolt)
                {
                    continue;
                }

                HozzaadFelszallListahoz(szamla);
                HozzaadFelbeszListahoz(szamla, forintosAvsSorszam);

                forintosAvsSorszam++;
            }
        }

        /// <summary>
        /// Each writer leaves the directory untouched when its list is empty, so a run with no
        /// records of a kind produces no file for it.
        /// </summary>
        private void LetrehozUjegykeFelszallDbf()
        {
            if (felszallLista.Count <= 0)
            {
                return;
            }

            FSDbf.Ujegyke.FelszallDbfGenerator generator = new FSDbf.Ujegyke.FelszallDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felszallLista);
        }

        private void LetrehozUjegykeFelbeszDbf()
        {
            if (felbeszLista.Count <= 0)
            {
                return;
            }

            FSDbf.Ujegyke.FelbeszDbfGenerator generator = new FSDbf.Ujegyke.FelbeszDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felbeszLista);
        }

        private void LetrehozUjegykeFelkulbDbf()
        {
            if (felkulbLista.Count <= 0)
            {
                return;
            }

            FSDbf.Ujegyke.FelkulbDbfGenerator generator = new FSDbf.Ujegyke.FelkulbDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felkulbLista);
        }

        /// <summary>
        /// Header and line files are written only together: if either list is empty, neither file
        /// is created.
        /// </summary>
        private void LetrehozUjegykeFelnfDbfEsFelntDbf()
        {
            if (felnfLista.Count == 0 || felntLista.Count == 0)
            {
                return;
            }

            FSDbf.Ujegyke.FelnfDbfGenerator felnfGenerator = new FSDbf.Ujegyke.FelnfDbfGenerator();
            felnfGenerator.CreateDbf(ceg.CompanyDirectoryPath, felnfLista);

            FSDbf.Ujegyke.FelntDbfGenerator felntGenerator = new FSDbf.Ujegyke.FelntDbfGenerator();
            felntGenerator.CreateDbf(ceg.CompanyDirectoryPath, felntLista);
        }

        /// <summary>
        /// The Wujegyke writers mirror the Ujegyke ones above and use the same list contents, but
        /// write them with the Wujegyke DBF generators.
        /// </summary>
        private void LetrehozWujegykeFelszallDbf()
        {
            if (felszallLista.Count <= 0)
            {
                return;
            }

            FSDbf.Wujegyke.FelszallDbfGenerator generator = new FSDbf.Wujegyke.FelszallDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felszallLista);
        }

        private void LetrehozWujegykeFelbeszDbf()
        {
            if (felbeszLista.Count <= 0)
            {
                return;
            }

            FSDbf.Wujegyke.FelbeszDbfGenerator generator = new FSDbf.Wujegyke.FelbeszDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felbeszLista);
        }

        private void LetrehozWujegykeFelkulbDbf()
        {
            if (felkulbLista.Count <= 0)
            {
                return;
            }

            FSDbf.Wujegyke.FelkulbDbfGenerator generator = new FSDbf.Wujegyke.FelkulbDbfGenerator();
            generator.CreateDbf(ceg.CompanyDirectoryPath, felkulbLista);
        }

        private void LetrehozWujegykeFelnfDbfEsFelntDbf()
        {
            if (felnfLista.Count == 0 || felntLista.Count == 0)
            {
                return;
            }

            FSDbf.Wujegyke.FelnfDbfGenerator felnfGenerator = new FSDbf.Wujegyke.FelnfDbfGenerator();
            felnfGenerator.CreateDbf(ceg.CompanyDirectoryPath, felnfLista);

            FSDbf.Wujegyke.FelntDbfGenerator felntGenerator = new FSDbf.Wujegyke.FelntDbfGenerator();
            felntGenerator.CreateDbf(ceg.CompanyDirectoryPath, felntLista);
        }

        /// <summary>
        /// Runs on the form's thread. The step index sets the bar, and the step text, always a
        /// string from DoWork, goes to the status label.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            toolStripStatusLabel.Text = e.UserState.ToString();
        }

        /// <summary>
        /// Runs on the form's thread after DoWork ends. It reports either the error or the record
        /// counts, then always saves the journal codes and closes the form.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SegedProgramok.MegjelenitErrorMsgBox(e.Error.Message);
            }
            else
            {
                // The counts come from the lists DoWork just filled. The booking count is the
                // number of journal headers, not journal lines.
                var msg = "A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: ";
                if (ceg.UjegykeFelhasznalo)
                {
                    msg += "8 Egyéb funkciók - C Átvétel külső prg.\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!" +
                           "\n\nÁtadott tételek:\n" + 
                           $" - szállítók: {felszallLista.Count} db\n" +
                           $" - forintos bejövő számlák: {felbeszLista.Count} db\n" +
                           $" - devizás bejövő számlák: {felkulbLista.Count} db\n" + 
                           (konyvelesFeladhato ? $" - könyvelési tételek: {felnfLista.Count} db" : "");
                }
                else if (ceg.WujegykeFelhasznalo)
                {
                    msg += "Egyéb funkciók - Átvétel külső programból\nÉkezetes karakter kódolásánál a 852-es opciót válassza!" +
                           "\n\nÁtadott tételek:\n" +
                           $" - szállítók: {felszallLista.Count} db\n" +
                           $" - forintos bejövő számlák: {felbeszLista.Count} db\n" +
                           $" - devizás bejövő számlák: {felkulbLista.Count} db\n" +
                           (konyvelesFeladhato ? $" - könyvelési tételek: {felnfLista.Count} db" : "");
                }
                else
                {
                    msg += "6 Egyéb funkciók - 7 Átvétel külső prg.\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!" +
                           "\n\nÁtadott tételek:\n" +
                           $" - szállítók: {felszallLista.Count} db\n" +
                           $" - bejövő számlák: {felbeszLista.Count} db";
                }

                SegedProgramok.MegjelenitInformationMsgBox(msg);
            }
            
            // The three journal codes are stored even after a failed run. Disabled boxes are
            // stored as they stand, so a box blanked in the constructor saves an empty code.
            try
            {
                ceg.SzallitoNaplo = tbxSzallitoNaplo.Text;
                ceg.PenztarNaplo = tbxPenztarNaplo.Text;
                ceg.DevizasSzallitoNaplo = tbxDevizasSzallitoNaplo.Text;
                KonverterContext.GetDb().SaveChanges();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SegedProgramok.MegjelenitErrorMsgBox("Adatbázis hiba! A hiba további részletei: " + ex.Message);
            }

            progressBar.Visible = false;
            toolStripStatusLabel.Visible = false;

            // The always-cancelling FormClosing handler must be detached first, or Close would be
            // cancelled.
            FormClosing -= BejovoSzamlakFeladasaForm_FormClosing;
            Close();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even when a text box has
        /// focus.
        /// </summary>
        private void BejovoSzamlakFeladasaForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnMegse.PerformClick();
                return;
            }

            // Ctrl+Enter goes through the button, so it gets the same busy guard and validation as
            // a mouse click.
            if ((e.Control && e.KeyCode == Keys.Enter))
            {
                btnFeladas.PerformClick();
                return;
            }
        }

        /// <summary>
        /// Closes the form at once, without touching the company settings.
        /// </summary>
        private void BtnMegse_Click(object sender, EventArgs e)
        {
            BezarForm();
        }

        /// <summary>
        /// The only closing paths are here and at the end of a run. Both detach the FormClosing
        /// handler before Close.
        /// </summary>
        private void BezarForm()
        {
            log.Info(GetType().Name + " bezárása");
            // Without detaching, BejovoSzamlakFeladasaForm_FormClosing would cancel this Close.
            FormClosing -= BejovoSzamlakFeladasaForm_FormClosing;
            Close();
        }

        /// <summary>
        /// Blocks every close not started by BezarForm or RunWorkerCompleted, such as Alt+F4.
        /// </summary>
        private void BejovoSzamlakFeladasaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The forint starting number is always checked because this box is never disabled.
        /// </summary>
        private void TbxForintosBejovoSzamlaKezdoSorszam_Validating(object sender, CancelEventArgs e)
        {
            // Accepts a positive integer without leading zeros: "1" and "9999999" pass, while "0",
            // "007" and an empty box fail. With MaxLength 7, int.Parse cannot overflow.
            Regex regex = new Regex(@"^[1-9][0-9]*$");
            if (!regex.IsMatch(tbxForintosBejovoSzamlaKezdoSorszam.Text))
            {
                errorProvider.SetError(tbxForintosBejovoSzamlaKezdoSorszam, "Hibás kezdősorszám!");
                e.Cancel = true;
                return;
            }

            errorProvider.SetError(tbxForintosBejovoSzamlaKezdoSorszam, "");
            e.Cancel = false;
        }

        /// <summary>
        /// Validates the forint supplier journal code only while the box is enabled. A disabled box
        /// always passes and its error icon is cleared.
        /// </summary>
        private void TbxSzallitoNaplo_Validating(object sender, CancelEventArgs e)
        {
            // The form of the code is checked before it is compared with the other journals.
            if (tbxSzallitoNaplo.Enabled && !SegedProgramok.ErvenyesNaploKod(tbxSzallitoNaplo.Text))
            {
                errorProvider.SetError(tbxSzallitoNaplo, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
                e.Cancel = true;
                return;
            }

            // The code must differ from both the cash and the foreign-currency supplier journal,
            // even when those boxes are disabled, because their text is still compared.
            if (tbxSzallitoNaplo.Enabled)
            {
                if (tbxSzallitoNaplo.Text == tbxPenztarNaplo.Text || tbxSzallitoNaplo.Text == tbxDevizasSzallitoNaplo.Text)
                {
                    errorProvider.SetError(tbxSzallitoNaplo, "A Ft-os szállító napló nem lehet azonos a pénztár és szállító naplóval.");
                    e.Cancel = true;
                    return;
                }
            }

            errorProvider.SetError(tbxSzallitoNaplo, "");
            e.Cancel = false;
        }

        /// <summary>
        /// Same checks as the forint supplier journal: a valid code while enabled, and different
        /// from both supplier journals.
        /// </summary>
        private void TbxPenztarNaplo_Validating(object sender, CancelEventArgs e)
        {
            if (tbxPenztarNaplo.Enabled && !SegedProgramok.ErvenyesNaploKod(tbxPenztarNaplo.Text))
            {
                errorProvider.SetError(tbxPenztarNaplo, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
                e.Cancel = true;
                return;
            }

            // Checked only while enabled, so a cash journal blanked and disabled in the
            // constructor never fails here.
            if (tbxPenztarNaplo.Enabled)
            {
                if (tbxPenztarNaplo.Text == tbxSzallitoNaplo.Text || tbxPenztarNaplo.Text == tbxDevizasSzallitoNaplo.Text)
                {
                    errorProvider.SetError(tbxPenztarNaplo, "A pénztár napló nem lehet azonos a Ft-os és devizás szállító naplóval!");
                    e.Cancel = true;
                    return;
                }
            }

            errorProvider.SetError(tbxPenztarNaplo, "");
            e.Cancel = false;
        }

        /// <summary>
        /// Same positive-integer rule as the forint starting number, applied only while the box is
        /// enabled. In single-entry mode the empty, disabled box passes.
        /// </summary>
        private void TbxDevizasBejovoSzamlaKezdoSorszam_Validating(object sender, CancelEventArgs e)
        {
            Regex regex = new Regex(@"^[1-9][0-9]*$");
            // A new Regex is built on each validation, and the pattern is the same one used for
            // the forint box.
            if (tbxDevizasBejovoSzamlaKezdoSorszam.Enabled && !regex.IsMatch(tbxDevizasBejovoSzamlaKezdoSorszam.Text))
            {
                errorProvider.SetError(tbxDevizasBejovoSzamlaKezdoSorszam, "Hibás kezdősorszám!");
                e.Cancel = true;
                return;
            }

            errorProvider.SetError(tbxDevizasBejovoSzamlaKezdoSorszam, "");
            e.Cancel = false;
        }

        /// <summary>
        /// Validates the foreign-currency supplier journal code only while the box is enabled, the
        /// same way as the other two journal boxes.
        /// </summary>
        private void TbxDevizasSzallitoNaplo_Validating(object sender, CancelEventArgs e)
        {
            if (tbxDevizasSzallitoNaplo.Enabled && !SegedProgramok.ErvenyesNaploKod(tbxDevizasSzallitoNaplo.Text))
            {
                errorProvider.SetError(tbxDevizasSzallitoNaplo, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
                e.Cancel = true;
                return;
            }

            if (tbxDevizasSzallitoNaplo.Enabled)
            {
                // Different from both other journals. Together with the two matching checks above,
                // the three enabled codes must be pairwise distinct once every box has been
                // validated.
                if (tbxDevizasSzallitoNaplo.Text == tbxSzallitoNaplo.Text || tbxDevizasSzallitoNaplo.Text == tbxPenztarNaplo.Text)
                {
                    errorProvider.SetError(tbxDevizasSzallitoNaplo, "A devizás szállító napló nem lehet azonos a Ft-os szállító és pénztár naplóval!");
                    e.Cancel = true;
                    return;
                }
            }

            errorProvider.SetError(tbxDevizasSzallitoNaplo, "");
            e.Cancel = false;
        }


    }
}
