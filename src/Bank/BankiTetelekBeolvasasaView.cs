/*
 * A Windows Forms dialog that imports bank statement files for one company and hands the resulting
 * rows to the parent view. The constructor restores the company's last used import format and
 * text-building mode, proposes the previous calendar month as the period, and disables the parent
 * window. The user picks files into a list box. The import button then runs a fixed sequence:
 * choose and configure an importer from the checked radio buttons, read the file, optionally pick
 * a bank account, build a DataTable, pass it to the parent, save the chosen options on the
 * company, and close. The importer instance and the chosen format and mode live in fields shared
 * between the import handler and InicializalImportalo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CsvHelper;
using Konverter.Bank.Importalok;
using log4net;

namespace Konverter.Bank
{
    /// <summary>
    /// Banki tételek beolvasására szolgáló nézet
    /// </summary>
    public class BankiTetelekBeolvasasaView : OsForm
    {
        /// <summary>
        /// Class-level log4net logger, named after the declaring type; used for the import,
        /// database and close events below.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The company whose last used import format and text mode are read in the constructor and
        /// written back after a successful import; its Konyveloprogram is passed to every importer.
        /// </summary>
        private readonly Entities.Ceg ceg;
        /// <summary>
        /// Set by InicializalImportalo to the format matching the checked radio button; stored on
        /// the company only after the import produced rows.
        /// </summary>
        private BankimportFormatumok bankimportFormatum;
        /// <summary>
        /// Importer created freshly on each import attempt by InicializalImportalo; the import
        /// handler then calls BeolvasImportFajl, optionally sets KivalasztottBankszamlaszam, and
        /// finally calls Importal on it in that order.
        /// </summary>
        private BankImportalo importalo;
        /// <summary>
        /// Text-building mode picked in InicializalImportalo, kept here so it can be saved on the
        /// company after a successful import.
        /// </summary>
        private SzovegmezoKepzesmod szovegmezoKepzesmod;
        
        /// <summary>
        /// The initializer is overwritten in the constructor from the program version; the value is
        /// copied to each importer and adds the 5-item notice to the result message.
        /// </summary>
        private readonly bool demoUzemmod = true;

        /// <summary>
        /// All 25 bank format radio buttons; FajlSzuro scans it to find the checked one and read
        /// its Tag as a file extension, so a new format's button must be added here and given a
        /// Tag.
        /// </summary>
        private readonly List<RadioButton> radioButtons;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="szuloView">A hívó view</param>
        /// <param name="ceg">A kiválasztott cég</param>
        public BankiTetelekBeolvasasaView(BankFeldolgozasaView szuloView, Entities.Ceg ceg) : base(szuloView)
        {
            // Creates the controls first; every radio button, picker and combo touched below
            // exists only after this call.
            InitializeComponent();

            // Kept so the import handler can cast it back to BankFeldolgozasaView to fill its grid
            // and set its control state.
            this.szuloView = szuloView;
            this.ceg = ceg;

            // Restores the last used format by checking its radio button, which also fires
            // RadioButton_CheckedChanged. A value with no case leaves no bank button checked,
            // since the designer checks none in that group.
            switch (ceg.UtoljaraHasznaltBankImport)
            {                
                case BankimportFormatumok.CibXls:
                    rbtnCibXls.Checked = true;
                    break;
                case BankimportFormatumok.CibBusinessTerminalXls:
                    rbtnCibBusinessTerminalXls.Checked = true;
                    break;
                case BankimportFormatumok.BudapestBankCsv:
                    rbtnBudapestBankCsv.Checked = true;
                    break;
                case BankimportFormatumok.Erste1Csv:
                    rbtnErste1.Checked = true;
                    break;
                case BankimportFormatumok.Erste2Csv:
                    rbtnErste2.Checked = true;
                    break;
                case BankimportFormatumok.GranitBankXml:
                    rbtnGranitBankXml.Checked = true;
                    break;
                case BankimportFormatumok.KinizsiBankCsv:
                    rbtnKinizsiBank.Checked = true;
                    break;
                case BankimportFormatumok.KHEbankXls:
                    rbtnKhXls.Checked = true;
                    break;
                case BankimportFormatumok.KHElectraCsv:
                    rbtnKhElectra.Checked = true;
                    break;
                case BankimportFormatumok.MagnetBankXls:
                    rbtnMagnetXls.Checked = true;
                    break;
                case BankimportFormatumok.MKBCsv:
                    rbtnMkbCsv.Checked = true;
                    break;
                case BankimportFormatumok.MKBStm:
                    rbtnMkbStm.Checked = true;
                    break;
                case BankimportFormatumok.OberBankSta:
                    rbtnOberbankSta.Checked = true;
                    break;
                case BankimportFormatumok.OFSZCsv:
                    rbtnOfszCsv.Checked = true;
                    break;
                case BankimportFormatumok.OTPDirektCsv:
                    rbtnOtpCsv.Checked = true;
                    break;
                case BankimportFormatumok.OTPElectraXls:
                    rbtnOtpXls.Checked = true;
                    break;
                case BankimportFormatumok.PolgariBankXml:
                    rbtnPolgariBankXml.Checked = true;
                    break;
                case BankimportFormatumok.RaiffeisenCsv:
                    rbtnRaiffeisenCsv.Checked = true;
                    break;
                case BankimportFormatumok.TakarekbankNetbankStm:
                    rbtnTakarekbankStm.Checked = true;
                    break;
                case BankimportFormatumok.UnicreditCam:
                    rbtnUniCreditCam.Checked = true;
                    break;
                case BankimportFormatumok.UnicreditSpectranetCsv:
                    rbtnUniCreditSpectraNetCsv.Checked = true;
                    break;
                case BankimportFormatumok.BudapestBankTerminalCsv:
                    rbtnBudapestBankTerminalCsv.Checked = true;
                    break;
                case BankimportFormatumok.TransferwiseCsv:
                    rbtnTransferwise.Checked = true;
                    break;
                case BankimportFormatumok.BarionCsv:
                    rbtnBarion.Checked = true;
                    break;
                case BankimportFormatumok.CibBusinessOnlineCsv:
                    rbtnCibBusinessOnlineCsv.Checked = true;
                    break;
            }

            // Restores the last used text mode; the four buttons sit in a separate group box, so
            // checking one does not clear the bank format choice. An unmatched value keeps the
            // designer default, the semicolon variant.
            switch (ceg.UtoljaraHasznaltSzovegKepzesMod)
            {
                case SzovegmezoKepzesmod.KozlemenyPluszPontosvesszoPluszPartnernev:
                    rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked = true;
                    break;
                case SzovegmezoKepzesmod.Kozlemeny:
                    rbtnKozlemeny.Checked = true;
                    break;
                case SzovegmezoKepzesmod.Partnernev:
                    rbtnPartnernev.Checked = true;
                    break;
                case SzovegmezoKepzesmod.KozlemenyPluszSzokozPluszPartnernev:
                    rbtnKozlemenyPluszSzokozPluszPartnernev.Checked = true;
                    break;
            }

            // Demo mode holds when the version enum's numeric value is 0 or when it equals
            // STANDARD; every other version gets false.
            demoUzemmod = (int)Program.PROGRAM_VERZIO == 0 || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD;

            // First day of the current month, the anchor for the default period.
            DateTime aktualisHonapElso = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // Start of the default period: one month before the anchor. In January this yields the
            // first of December of the previous year.
            dtpTol.Value = aktualisHonapElso.AddMonths(-1);
            // One day before the anchor is the last day of the previous month, whatever its length
            // (28 to 31 days).
            dtpIg.Value = aktualisHonapElso.AddDays(-1);
            // Both pickers are capped at 31 December of the year in Program.EV; int.Parse throws
            // if that string is not a whole number.
            dtpTol.MaxDate = new DateTime(int.Parse(Program.EV), 12, 31);
            dtpIg.MaxDate = new DateTime(int.Parse(Program.EV), 12, 31);
            // Selects the first encoding entry in both combos; InicializalImportalo maps index 0
            // to Encoding.Default.
            cbxErste2KarakterKodolas.SelectedIndex = 0;
            cbxMkbStmKarakterKodolas.SelectedIndex = 0;

            // The parent stays disabled while this dialog is open; the success path re-enables it
            // just before Close.
            szuloView.Enabled = false;

            // Built after the radio buttons were set above; RadioButton_CheckedChanged does not
            // use this list, so that earlier event firing does not depend on it.
            radioButtons = new List<RadioButton>
                               {
                                   rbtnCibXls,
                                   rbtnCibBusinessTerminalXls,
                                   rbtnBudapestBankCsv,

                                   rbtnErste1,
                                   rbtnErste2,
                                   rbtnGranitBankXml,
                                   rbtnKinizsiBank,
                                   rbtnKhXls,
                                   rbtnKhElectra,
                                   rbtnMagnetXls,
                                   rbtnMkbCsv,
                                   rbtnMkbStm,
                                   rbtnOberbankSta,
                                   rbtnOfszCsv,
                                   rbtnOtpCsv,
                                   rbtnOtpXls,
                                   rbtnPolgariBankXml,
                                   rbtnRaiffeisenCsv,
                                   rbtnTakarekbankStm,
                                   rbtnUniCreditCam,
                                   rbtnUniCreditSpectraNetCsv,
                                   rbtnBudapestBankTerminalCsv,
                                   rbtnTransferwise,
                                   rbtnBarion,
                                   rbtnCibBusinessOnlineCsv
                               };
        }

        /// <summary>
        /// Állapotot vált a RadioButton
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for both the button being unchecked and the one being checked. Clearing the
            // list means files picked for one format are never imported with another format's
            // importer.
            lbxFileNames.Items.Clear();

            // The encoding combos are usable only while their own format is selected; their value
            // is read only for those two formats.
            cbxErste2KarakterKodolas.Enabled = rbtnErste2.Checked;
            cbxMkbStmKarakterKodolas.Enabled = rbtnMkbStm.Checked;
        }

        /// <summary>
        /// Megváltozott a Tól dátumérték.
        /// </summary>
        private void DtpTol_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the start date no later than the end date by pulling the end forward. Setting
            // dtpIg fires DtpIg_ValueChanged, whose test is then false, so the two handlers do not
            // loop.
            if (dtpTol.Value > dtpIg.Value)
            {
                dtpIg.Value = dtpTol.Value;
            }
        }

        /// <summary>
        /// Megváltozott az Ig dátumérték.
        /// </summary>
        private void DtpIg_ValueChanged(object sender, EventArgs e)
        {
            // Mirror rule: an end date earlier than the start date pulls the start date back to
            // it.
            if (dtpTol.Value > dtpIg.Value)
            {
                dtpTol.Value = dtpIg.Value;
            }
        }

        /// <summary>
        /// Opens a file chooser filtered to the selected format's extension and replaces the list
        /// box content with the chosen paths.
        /// </summary>
        private void BtnTalloz_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = FajlSzuro();
                // Only the Takarékbank STM and Budapest Bank terminal importers take the whole
                // file array; every other importer reads only the first listed file, so
                // multi-select is allowed just for those two.
                ofd.Multiselect = rbtnTakarekbankStm.Checked ||rbtnBudapestBankTerminalCsv.Checked;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Cleared only when the dialog is confirmed; cancelling keeps the earlier
                    // selection.
                    lbxFileNames.Items.Clear();

                    foreach (string file in ofd.FileNames)
                    {
                        lbxFileNames.Items.Add(file);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the highlighted file; SelectedIndex is -1 when nothing is selected, so the click
        /// then does nothing.
        /// </summary>
        private void BtnEltavolit_Click(object sender, EventArgs e)
        {
            if (lbxFileNames.SelectedIndex > -1)
            {
                lbxFileNames.Items.RemoveAt(lbxFileNames.SelectedIndex);
            }
        }

        /// <summary>
        /// Runs the whole import; it returns early with an error message if the list is empty or
        /// any file is missing, before any importer is created.
        /// </summary>
        private void BtnImportalas_Click(object sender, EventArgs e)
        {
            if (lbxFileNames.Items.Count == 0)
            {
                MegjelenitHiba("Nem választott ki egy importálandó fájlt sem!");
                return;
            }
            
            foreach (string file in lbxFileNames.Items)
            {
                // Every listed path is checked, even though most formats read only the first one.
                if (!File.Exists(file))
                {
                    MegjelenitHiba("Egy vagy több fájl nem található!");
                    return;
                }
            }

            try
            {
                // Wait cursor for the read; the finally block restores it on every exit, including
                // the early return for an empty result.
                Cursor = Cursors.WaitCursor;
                InicializalImportalo();
                // Reading must happen before the account list is queried, as Bankszamlaszamok is
                // read from this importer right after.
                importalo.BeolvasImportFajl();

                // Account selection is asked only for importers that report multi-account handling
                // and have found at least one account; it must be set before Importal runs.
                if (importalo.TobbBankszamlaszamKezeles && importalo.Bankszamlaszamok().Count > 0)
                {
                    importalo.KivalasztottBankszamlaszam = KivalasztBankszamlaszam(importalo.Bankszamlaszamok());
                }

                // Builds the result table for the chosen period, one row per imported item.
                DataTable dt = importalo.Importal();

                if (dt.Rows.Count != 0)
                {
                    // Counts rows whose flag column is true; the message below says these have no
                    // booking date and are marked to be skipped and greyed.
                    int datumNelkuliSorokSzama = dt.AsEnumerable().Where(x => x.Field<bool>(BankImportalo.IS_NOT_EXPORT_COLUMN_NAME)).Count();

                    // Example: 12 rows, of which 2 are flagged, gives the count sentence with 12,
                    // then the sentence about 2 items without a booking date, then the version
                    // limit notice if in demo mode.
                    string infoUzenet = String.Format("Az importfájlból {0} darab sor beolvasása történt meg.", dt.Rows.Count);
                    infoUzenet += (datumNelkuliSorokSzama != 0) ? String.Format("\nAz importált fájl tartalmaz {0} db tételt, amelyhez nincs ", datumNelkuliSorokSzama) + "könyvelési dátum rendelve. Ezeket a program kihagyásra jelöli, valamint szürke színnel emeli ki." : String.Empty;
                    infoUzenet += demoUzemmod ? "\nFREE és STANDARD verzióban 5 db tétel olvasható be. Korlátlan számú banki tétel feldolgozásához váltson PLUS vagy MAX verzióra!" : String.Empty;

                    // The second argument is true when flagged rows exist and false otherwise; the
                    // empty-result message below also passes true.
                    if (datumNelkuliSorokSzama != 0)
                    {
                        MegjelenitInfo(infoUzenet, true);
                    }
                    else
                    {
                        MegjelenitInfo(infoUzenet, false);
                    }

                    ((BankFeldolgozasaView) szuloView).FillBankImportDataGridView(dt);
                    ((BankFeldolgozasaView) szuloView).SetControlsState(true);
                }
                else
                {
                    // No rows: the parent's controls are switched off and the method returns,
                    // leaving this dialog open and the parent still disabled so the user can
                    // change the period or file.
                    MegjelenitInfo("A fájl a megadott időintervallumban nem tartalmaz egy Ft-os banki tételt sem!", true);
                    ((BankFeldolgozasaView) szuloView).SetControlsState(false);
                    return;
                }

                // Saving the last used options has its own try, so a database error is logged and
                // shown but the parent is still re-enabled and the dialog still closes; the grid
                // is already filled.
                try
                {
                    ceg.UtoljaraHasznaltBankImport = bankimportFormatum;
                    ceg.UtoljaraHasznaltSzovegKepzesMod = szovegmezoKepzesmod;

                    // Writes the company's two changed properties through the shared context
                    // returned by KonverterContext.GetDb.
                    KonverterContext.GetDb().SaveChanges();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MegjelenitHiba("Adatbázis hiba! A hiba további részletei: " + ex.Message);
                }

                szuloView.Enabled = true;
                Close();
            }
            catch (CsvHelper.MissingFieldException ex)
            {
                log.Error(ex);
                MegjelenitHiba("Kérem, ellenőrizze, hogy a kiválasztott bank import típusnak megfelelő fájl választott ki!");
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MegjelenitHiba("Hiba lépett fel a fájl importálása során. Ellenőrizze, hogy a kiválasztott banki típusnak megfelelő fájlt próbál beolvasni! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Logs the close and leaves closing to BezarForm from the base form.
        /// </summary>
        private void BtnKilepes_Click(object sender, EventArgs e)
        {
            log.Info(GetType().Name + " bezárása");
            BezarForm();
        }

        /// <summary>
        /// Builds an OpenFileDialog filter from the checked button's Tag. For Tag "csv" the result
        /// is "(*.csv)|*.csv": description before the bar, pattern after it.
        /// </summary>
        private string FajlSzuro()
        {
            var filterValue = from x in radioButtons
                              where x.Checked
                              select "(*." + x.Tag + ")|*." + x.Tag;

            // SingleOrDefault gives null when no button is checked, which falls back to all files.
            // The buttons share one group box, so at most one can be checked.
            return filterValue.SingleOrDefault() ?? "(*.*)|*.*";
        }

        /// <summary>
        /// Picks the importer class for the checked format, passing file path(s), the period and
        /// the company's accounting program, then copies demo mode and text mode onto it.
        /// </summary>
        private void InicializalImportalo()
        {
            // List box items as a string array in display order; index 0 is the file that
            // single-file importers read.
            string[] importfajlok = lbxFileNames.Items.Cast<string>().ToArray();

            if (rbtnKhXls.Checked)
            {
                bankimportFormatum = BankimportFormatumok.KHEbankXls;
                importalo = new KHXlsImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnCibXls.Checked)
            {
                bankimportFormatum = BankimportFormatumok.CibXls;
                importalo = new CibXlsImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnOtpCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.OTPDirektCsv;
                importalo = new OtpCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnOtpXls.Checked)
            {
                bankimportFormatum = BankimportFormatumok.OTPElectraXls;
                importalo = new OtpXlsImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnErste1.Checked)
            {
                bankimportFormatum = BankimportFormatumok.Erste1Csv;
                importalo = new Erste1CsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnErste2.Checked)
            {
                bankimportFormatum = BankimportFormatumok.Erste2Csv;
                // Combo index 0 maps to Encoding.Default; any other index uses code page 852, the
                // second entry of the combo. This is set as an initializer, before reading starts.
                importalo = new Erste2CsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram) { KarakterKodolas = (cbxErste2KarakterKodolas.SelectedIndex == 0) ? Encoding.Default : Encoding.GetEncoding(852) };
            }
            else if (rbtnKhElectra.Checked)
            {
                bankimportFormatum = BankimportFormatumok.KHElectraCsv;
                importalo = new KHElectraCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnBudapestBankCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.BudapestBankCsv;
                importalo = new BudapestBankCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnGranitBankXml.Checked)
            {
                bankimportFormatum = BankimportFormatumok.GranitBankXml;
                importalo = new GranitBankXmlImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnKinizsiBank.Checked)
            {
                bankimportFormatum = BankimportFormatumok.KinizsiBankCsv;
                importalo = new KinizsiBankCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnUniCreditCam.Checked)
            {
                bankimportFormatum = BankimportFormatumok.UnicreditCam;
                importalo = new UniCreditCamImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnMkbCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.MKBCsv;
                importalo = new MkbCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnUniCreditSpectraNetCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.UnicreditSpectranetCsv;
                importalo = new UniCreditSpectraNetCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnRaiffeisenCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.RaiffeisenCsv;
                importalo = new RaiffeisenCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnMkbStm.Checked)
            {
                bankimportFormatum = BankimportFormatumok.MKBStm;
                // Same encoding choice as for the Erste 2 format, taken from this format's own
                // combo.
                importalo = new MkbStmImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram) { KarakterKodolas = (cbxMkbStmKarakterKodolas.SelectedIndex == 0) ? Encoding.Default : Encoding.GetEncoding(852) };
            }
            else if (rbtnMagnetXls.Checked)
            {
                bankimportFormatum = BankimportFormatumok.MagnetBankXls;
                importalo = new MagnetXlsImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnPolgariBankXml.Checked)
            {
                bankimportFormatum = BankimportFormatumok.PolgariBankXml;
                importalo = new PolgariBankXmlImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnOfszCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.OFSZCsv;
                importalo = new OfszCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnTakarekbankStm.Checked)
            {
                bankimportFormatum = BankimportFormatumok.TakarekbankNetbankStm;
                // One of the two importers that receives the whole file array instead of only the
                // first element.
                importalo = new TakarekbankStmImporter(importfajlok, dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnOberbankSta.Checked)
            {
                bankimportFormatum = BankimportFormatumok.OberBankSta;
                importalo = new OberbankStaImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnCibBusinessTerminalXls.Checked)
            {
                bankimportFormatum = BankimportFormatumok.CibBusinessTerminalXls;
                importalo = new CibBusinessTerminalXlsImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnBudapestBankTerminalCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.BudapestBankTerminalCsv;
                // Gets every listed file, matching the multi-select allowed for this format in
                // BtnTalloz_Click.
                importalo = new BudapestBankTerminalCsvImportalo(importfajlok, dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnTransferwise.Checked)
            {
                bankimportFormatum = BankimportFormatumok.TransferwiseCsv;
                importalo = new TransferWiseImporter(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnBarion.Checked)
            {
                bankimportFormatum = BankimportFormatumok.BarionCsv;
                importalo = new BarionImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }
            else if (rbtnCibBusinessOnlineCsv.Checked)
            {
                bankimportFormatum = BankimportFormatumok.CibBusinessOnlineCsv;
                importalo = new CibBusinessOnlineCsvImportalo(importfajlok[0], dtpTol.Value, dtpIg.Value, ceg.Konyveloprogram);
            }

            // Set on the importer before the caller starts reading, so the reading and building
            // steps already see the demo setting.
            importalo.DemoUzemmod = demoUzemmod;
            
            // The chosen mode goes both to the importer and to the field saved on the company
            // later.
            if (rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked)
            {
                szovegmezoKepzesmod = SzovegmezoKepzesmod.KozlemenyPluszPontosvesszoPluszPartnernev;
                importalo.SzovegmezoKepzesmod = SzovegmezoKepzesmod.KozlemenyPluszPontosvesszoPluszPartnernev;
            }
            else if (rbtnKozlemeny.Checked)
            {
                szovegmezoKepzesmod = SzovegmezoKepzesmod.Kozlemeny;
                importalo.SzovegmezoKepzesmod = SzovegmezoKepzesmod.Kozlemeny;
            }
            else if (rbtnPartnernev.Checked)
            {
                szovegmezoKepzesmod = SzovegmezoKepzesmod.Partnernev;
                importalo.SzovegmezoKepzesmod = SzovegmezoKepzesmod.Partnernev;
            }
            else
            {
                // Any state other than the first three buttons means the space-separated variant.
                szovegmezoKepzesmod = SzovegmezoKepzesmod.KozlemenyPluszSzokozPluszPartnernev;
                importalo.SzovegmezoKepzesmod = SzovegmezoKepzesmod.KozlemenyPluszSzokozPluszPartnernev;
            }
        }

        /// <summary>
        /// Returns the account number to import. An empty list throws, one number is returned
        /// without asking, and for more the user picks in a dialog.
        /// </summary>
        private string KivalasztBankszamlaszam(List<string> bankszamlaszamok)
        {
            string valasztottBankSzamlaSzam = "";

            if (bankszamlaszamok.Count == 0)
            {
                // The import handler calls this only when the list is not empty, so this guard
                // covers other callers.
                throw new ApplicationException("Nincs beolvasott bankszámlaszám!");
            }

            if (bankszamlaszamok.Count == 1)
            {
                return bankszamlaszamok[0];
            }

            // The dialog is disposed by the using block after its choice has been read.
            using (BankszamlaszamKivalasztasaForm bankszamlaszamKivalasztasaForm = new BankszamlaszamKivalasztasaForm(bankszamlaszamok))
            {
                if (bankszamlaszamKivalasztasaForm.ShowDialog() == DialogResult.OK)
                {
                    valasztottBankSzamlaSzam = bankszamlaszamKivalasztasaForm.KivalasztottBankszamlaszam;
                }
            }

            // Stays an empty string when the selection dialog is cancelled, and that empty value
            // is what the importer receives.
            return valasztottBankSzamlaSzam;
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.T))
            {
                btnTalloz.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.E))
            {
                btnEltavolit.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.I))
            {
                btnImportalas.PerformClick();
                return true;
            }

            if (keyData == Keys.Escape)
            {
                btnKilepes.PerformClick();
                return true;
            }

            // Every other key goes through normal form processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Ez hívja meg a Dispose metódust minden olyan objektumra, amely esetén ez szükséges
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal and only if it
            // was created; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev = new System.Windows.Forms.RadioButton();
            this.rbtnKozlemeny = new System.Windows.Forms.RadioButton();
            this.rbtnPartnernev = new System.Windows.Forms.RadioButton();
            this.rbtnKozlemenyPluszSzokozPluszPartnernev = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnMkbStm = new System.Windows.Forms.RadioButton();
            this.rbtnCibBusinessOnlineCsv = new System.Windows.Forms.RadioButton();
            this.rbtnBarion = new System.Windows.Forms.RadioButton();
            this.rbtnTransferwise = new System.Windows.Forms.RadioButton();
            this.rbtnBudapestBankTerminalCsv = new System.Windows.Forms.RadioButton();
            this.rbtnUniCreditSpectraNetCsv = new System.Windows.Forms.RadioButton();
            this.rbtnUniCreditCam = new System.Windows.Forms.RadioButton();
            this.rbtnTakarekbankStm = new System.Windows.Forms.RadioButton();
            this.rbtnRaiffeisenCsv = new System.Windows.Forms.RadioButton();
            this.rbtnPolgariBankXml = new System.Windows.Forms.RadioButton();
            this.rbtnOtpXls = new System.Windows.Forms.RadioButton();
            this.rbtnOtpCsv = new System.Windows.Forms.RadioButton();
            this.rbtnOfszCsv = new System.Windows.Forms.RadioButton();
            this.rbtnOberbankSta = new System.Windows.Forms.RadioButton();
            this.rbtnMkbCsv = new System.Windows.Forms.RadioButton();
            this.rbtnMagnetXls = new System.Windows.Forms.RadioButton();
            this.rbtnKhElectra = new System.Windows.Forms.RadioButton();
            this.rbtnKinizsiBank = new System.Windows.Forms.RadioButton();
            this.rbtnKhXls = new System.Windows.Forms.RadioButton();
            this.rbtnGranitBankXml = new System.Windows.Forms.RadioButton();
            this.cbxErste2KarakterKodolas = new System.Windows.Forms.ComboBox();
            this.rbtnErste2 = new System.Windows.Forms.RadioButton();
            this.rbtnErste1 = new System.Windows.Forms.RadioButton();
            this.rbtnBudapestBankCsv = new System.Windows.Forms.RadioButton();
            this.rbtnCibBusinessTerminalXls = new System.Windows.Forms.RadioButton();
            this.rbtnCibXls = new System.Windows.Forms.RadioButton();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEltavolit = new System.Windows.Forms.Button();
            this.btnTalloz = new System.Windows.Forms.Button();
            this.btnKilepes = new System.Windows.Forms.Button();
            this.lbxFileNames = new System.Windows.Forms.ListBox();
            this.btnImportalas = new System.Windows.Forms.Button();
            this.cbxMkbStmKarakterKodolas = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.tableLayoutPanel5);
            this.groupBox2.Location = new System.Drawing.Point(484, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(175, 111);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Szöveg képzésének módja";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemeny, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.rbtnPartnernev, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.rbtnKozlemenyPluszSzokozPluszPartnernev, 0, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(169, 92);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // rbtnKozlemenyPluszPontosvesszoPluszPartnernev
            // 
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.AutoSize = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Checked = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Location = new System.Drawing.Point(3, 3);
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Name = "rbtnKozlemenyPluszPontosvesszoPluszPartnernev";
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Size = new System.Drawing.Size(153, 17);
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.TabIndex = 0;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.TabStop = true;
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.Text = "közlemény + ; + partnernév";
            this.rbtnKozlemenyPluszPontosvesszoPluszPartnernev.UseVisualStyleBackColor = true;
            // 
            // rbtnKozlemeny
            // 
            this.rbtnKozlemeny.AutoSize = true;
            this.rbtnKozlemeny.Location = new System.Drawing.Point(3, 26);
            this.rbtnKozlemeny.Name = "rbtnKozlemeny";
            this.rbtnKozlemeny.Size = new System.Drawing.Size(90, 17);
            this.rbtnKozlemeny.TabIndex = 1;
            this.rbtnKozlemeny.Text = "közlemény + ;";
            this.rbtnKozlemeny.UseVisualStyleBackColor = true;
            // 
            // rbtnPartnernev
            // 
            this.rbtnPartnernev.AutoSize = true;
            this.rbtnPartnernev.Location = new System.Drawing.Point(3, 49);
            this.rbtnPartnernev.Name = "rbtnPartnernev";
            this.rbtnPartnernev.Size = new System.Drawing.Size(76, 17);
            this.rbtnPartnernev.TabIndex = 2;
            this.rbtnPartnernev.Text = "partnernév";
            this.rbtnPartnernev.UseVisualStyleBackColor = true;
            // 
            // rbtnKozlemenyPluszSzokozPluszPartnernev
            // 
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.AutoSize = true;
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Location = new System.Drawing.Point(3, 72);
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Name = "rbtnKozlemenyPluszSzokozPluszPartnernev";
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Size = new System.Drawing.Size(163, 17);
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.TabIndex = 2;
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.Text = "közlemény + \" \" + partnernév";
            this.rbtnKozlemenyPluszSzokozPluszPartnernev.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxMkbStmKarakterKodolas);
            this.groupBox1.Controls.Add(this.rbtnMkbStm);
            this.groupBox1.Controls.Add(this.rbtnCibBusinessOnlineCsv);
            this.groupBox1.Controls.Add(this.rbtnBarion);
            this.groupBox1.Controls.Add(this.rbtnTransferwise);
            this.groupBox1.Controls.Add(this.rbtnBudapestBankTerminalCsv);
            this.groupBox1.Controls.Add(this.rbtnUniCreditSpectraNetCsv);
            this.groupBox1.Controls.Add(this.rbtnUniCreditCam);
            this.groupBox1.Controls.Add(this.rbtnTakarekbankStm);
            this.groupBox1.Controls.Add(this.rbtnRaiffeisenCsv);
            this.groupBox1.Controls.Add(this.rbtnPolgariBankXml);
            this.groupBox1.Controls.Add(this.rbtnOtpXls);
            this.groupBox1.Controls.Add(this.rbtnOtpCsv);
            this.groupBox1.Controls.Add(this.rbtnOfszCsv);
            this.groupBox1.Controls.Add(this.rbtnOberbankSta);
            this.groupBox1.Controls.Add(this.rbtnMkbCsv);
            this.groupBox1.Controls.Add(this.rbtnMagnetXls);
            this.groupBox1.Controls.Add(this.rbtnKhElectra);
            this.groupBox1.Controls.Add(this.rbtnKinizsiBank);
            this.groupBox1.Controls.Add(this.rbtnKhXls);
            this.groupBox1.Controls.Add(this.rbtnGranitBankXml);
            this.groupBox1.Controls.Add(this.cbxErste2KarakterKodolas);
            this.groupBox1.Controls.Add(this.rbtnErste2);
            this.groupBox1.Controls.Add(this.rbtnErste1);
            this.groupBox1.Controls.Add(this.rbtnBudapestBankCsv);
            this.groupBox1.Controls.Add(this.rbtnCibBusinessTerminalXls);
            this.groupBox1.Controls.Add(this.rbtnCibXls);
            this.groupBox1.Location = new System.Drawing.Point(9, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(472, 303);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bank import típusa";
            // 
            // rbtnMkbStm
            // 
            this.rbtnMkbStm.AutoSize = true;
            this.rbtnMkbStm.Location = new System.Drawing.Point(5, 248);
            this.rbtnMkbStm.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnMkbStm.Name = "rbtnMkbStm";
            this.rbtnMkbStm.Size = new System.Drawing.Size(80, 17);
            this.rbtnMkbStm.TabIndex = 11;
            this.rbtnMkbStm.TabStop = true;
            this.rbtnMkbStm.Tag = "STM";
            this.rbtnMkbStm.Text = "MKB (STM)";
            this.rbtnMkbStm.UseVisualStyleBackColor = true;
            this.rbtnMkbStm.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnCibBusinessOnlineCsv
            // 
            this.rbtnCibBusinessOnlineCsv.AutoSize = true;
            this.rbtnCibBusinessOnlineCsv.Location = new System.Drawing.Point(257, 248);
            this.rbtnCibBusinessOnlineCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnCibBusinessOnlineCsv.Name = "rbtnCibBusinessOnlineCsv";
            this.rbtnCibBusinessOnlineCsv.Size = new System.Drawing.Size(146, 17);
            this.rbtnCibBusinessOnlineCsv.TabIndex = 24;
            this.rbtnCibBusinessOnlineCsv.TabStop = true;
            this.rbtnCibBusinessOnlineCsv.Tag = "csv";
            this.rbtnCibBusinessOnlineCsv.Text = "CIB Business Online (csv)";
            this.rbtnCibBusinessOnlineCsv.UseVisualStyleBackColor = true;
            this.rbtnCibBusinessOnlineCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnBarion
            // 
            this.rbtnBarion.AutoSize = true;
            this.rbtnBarion.Location = new System.Drawing.Point(257, 227);
            this.rbtnBarion.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnBarion.Name = "rbtnBarion";
            this.rbtnBarion.Size = new System.Drawing.Size(81, 17);
            this.rbtnBarion.TabIndex = 23;
            this.rbtnBarion.TabStop = true;
            this.rbtnBarion.Tag = "csv";
            this.rbtnBarion.Text = "Barion (csv)";
            this.rbtnBarion.UseVisualStyleBackColor = true;
            this.rbtnBarion.CheckedChanged += new System.EventHandler(RadioButton_CheckedChanged);
            // 
            // rbtnTransferwise
            // 
            this.rbtnTransferwise.AutoSize = true;
            this.rbtnTransferwise.Location = new System.Drawing.Point(257, 206);
            this.rbtnTransferwise.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnTransferwise.Name = "rbtnTransferwise";
            this.rbtnTransferwise.Size = new System.Drawing.Size(111, 17);
            this.rbtnTransferwise.TabIndex = 22;
            this.rbtnTransferwise.TabStop = true;
            this.rbtnTransferwise.Tag = "csv";
            this.rbtnTransferwise.Text = "Transferwise (csv)";
            this.rbtnTransferwise.UseVisualStyleBackColor = true;
            this.rbtnTransferwise.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnBudapestBankTerminalCsv
            // 
            this.rbtnBudapestBankTerminalCsv.AutoSize = true;
            this.rbtnBudapestBankTerminalCsv.Location = new System.Drawing.Point(257, 185);
            this.rbtnBudapestBankTerminalCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnBudapestBankTerminalCsv.Name = "rbtnBudapestBankTerminalCsv";
            this.rbtnBudapestBankTerminalCsv.Size = new System.Drawing.Size(163, 17);
            this.rbtnBudapestBankTerminalCsv.TabIndex = 21;
            this.rbtnBudapestBankTerminalCsv.TabStop = true;
            this.rbtnBudapestBankTerminalCsv.Tag = "csv";
            this.rbtnBudapestBankTerminalCsv.Text = "Budapest Bank terminál (csv)";
            this.rbtnBudapestBankTerminalCsv.UseVisualStyleBackColor = true;
            this.rbtnBudapestBankTerminalCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnUniCreditSpectraNetCsv
            // 
            this.rbtnUniCreditSpectraNetCsv.AutoSize = true;
            this.rbtnUniCreditSpectraNetCsv.Location = new System.Drawing.Point(257, 164);
            this.rbtnUniCreditSpectraNetCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnUniCreditSpectraNetCsv.Name = "rbtnUniCreditSpectraNetCsv";
            this.rbtnUniCreditSpectraNetCsv.Size = new System.Drawing.Size(151, 17);
            this.rbtnUniCreditSpectraNetCsv.TabIndex = 20;
            this.rbtnUniCreditSpectraNetCsv.TabStop = true;
            this.rbtnUniCreditSpectraNetCsv.Tag = "csv";
            this.rbtnUniCreditSpectraNetCsv.Text = "UniCredit SpectraNet (csv)";
            this.rbtnUniCreditSpectraNetCsv.UseVisualStyleBackColor = true;
            this.rbtnUniCreditSpectraNetCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnUniCreditCam
            // 
            this.rbtnUniCreditCam.AutoSize = true;
            this.rbtnUniCreditCam.Location = new System.Drawing.Point(257, 143);
            this.rbtnUniCreditCam.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnUniCreditCam.Name = "rbtnUniCreditCam";
            this.rbtnUniCreditCam.Size = new System.Drawing.Size(100, 17);
            this.rbtnUniCreditCam.TabIndex = 19;
            this.rbtnUniCreditCam.TabStop = true;
            this.rbtnUniCreditCam.Tag = "CAM";
            this.rbtnUniCreditCam.Text = "UniCredit (CAM)";
            this.rbtnUniCreditCam.UseVisualStyleBackColor = true;
            this.rbtnUniCreditCam.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnTakarekbankStm
            // 
            this.rbtnTakarekbankStm.AutoSize = true;
            this.rbtnTakarekbankStm.Location = new System.Drawing.Point(257, 122);
            this.rbtnTakarekbankStm.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnTakarekbankStm.Name = "rbtnTakarekbankStm";
            this.rbtnTakarekbankStm.Size = new System.Drawing.Size(206, 17);
            this.rbtnTakarekbankStm.TabIndex = 18;
            this.rbtnTakarekbankStm.TabStop = true;
            this.rbtnTakarekbankStm.Tag = "STM";
            this.rbtnTakarekbankStm.Text = "Takarékbank Netbank (kivonat, STM)";
            this.rbtnTakarekbankStm.UseVisualStyleBackColor = true;
            this.rbtnTakarekbankStm.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnRaiffeisenCsv
            // 
            this.rbtnRaiffeisenCsv.AutoSize = true;
            this.rbtnRaiffeisenCsv.Location = new System.Drawing.Point(257, 101);
            this.rbtnRaiffeisenCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnRaiffeisenCsv.Name = "rbtnRaiffeisenCsv";
            this.rbtnRaiffeisenCsv.Size = new System.Drawing.Size(98, 17);
            this.rbtnRaiffeisenCsv.TabIndex = 17;
            this.rbtnRaiffeisenCsv.TabStop = true;
            this.rbtnRaiffeisenCsv.Tag = "csv";
            this.rbtnRaiffeisenCsv.Text = "Raiffeisen (csv)";
            this.rbtnRaiffeisenCsv.UseVisualStyleBackColor = true;
            this.rbtnRaiffeisenCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnPolgariBankXml
            // 
            this.rbtnPolgariBankXml.AutoSize = true;
            this.rbtnPolgariBankXml.Location = new System.Drawing.Point(257, 80);
            this.rbtnPolgariBankXml.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnPolgariBankXml.Name = "rbtnPolgariBankXml";
            this.rbtnPolgariBankXml.Size = new System.Drawing.Size(109, 17);
            this.rbtnPolgariBankXml.TabIndex = 16;
            this.rbtnPolgariBankXml.TabStop = true;
            this.rbtnPolgariBankXml.Tag = "xml";
            this.rbtnPolgariBankXml.Text = "Polgári Bank (xml)";
            this.rbtnPolgariBankXml.UseVisualStyleBackColor = true;
            this.rbtnPolgariBankXml.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnOtpXls
            // 
            this.rbtnOtpXls.AutoSize = true;
            this.rbtnOtpXls.Location = new System.Drawing.Point(257, 59);
            this.rbtnOtpXls.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnOtpXls.Name = "rbtnOtpXls";
            this.rbtnOtpXls.Size = new System.Drawing.Size(104, 17);
            this.rbtnOtpXls.TabIndex = 15;
            this.rbtnOtpXls.TabStop = true;
            this.rbtnOtpXls.Tag = "xls";
            this.rbtnOtpXls.Text = "OTP Electra (xls)";
            this.rbtnOtpXls.UseVisualStyleBackColor = true;
            this.rbtnOtpXls.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnOtpCsv
            // 
            this.rbtnOtpCsv.AutoSize = true;
            this.rbtnOtpCsv.Location = new System.Drawing.Point(257, 38);
            this.rbtnOtpCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnOtpCsv.Name = "rbtnOtpCsv";
            this.rbtnOtpCsv.Size = new System.Drawing.Size(99, 17);
            this.rbtnOtpCsv.TabIndex = 14;
            this.rbtnOtpCsv.TabStop = true;
            this.rbtnOtpCsv.Tag = "csv";
            this.rbtnOtpCsv.Text = "OTPdirekt (csv)";
            this.rbtnOtpCsv.UseVisualStyleBackColor = true;
            this.rbtnOtpCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnOfszCsv
            // 
            this.rbtnOfszCsv.AutoSize = true;
            this.rbtnOfszCsv.Location = new System.Drawing.Point(257, 19);
            this.rbtnOfszCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnOfszCsv.Name = "rbtnOfszCsv";
            this.rbtnOfszCsv.Size = new System.Drawing.Size(188, 17);
            this.rbtnOfszCsv.TabIndex = 13;
            this.rbtnOfszCsv.TabStop = true;
            this.rbtnOfszCsv.Tag = "csv";
            this.rbtnOfszCsv.Text = "Országos Fizetési Szolgáltató (csv)";
            this.rbtnOfszCsv.UseVisualStyleBackColor = true;
            this.rbtnOfszCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnOberbankSta
            // 
            this.rbtnOberbankSta.AutoSize = true;
            this.rbtnOberbankSta.Location = new System.Drawing.Point(5, 269);
            this.rbtnOberbankSta.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnOberbankSta.Name = "rbtnOberbankSta";
            this.rbtnOberbankSta.Size = new System.Drawing.Size(102, 17);
            this.rbtnOberbankSta.TabIndex = 12;
            this.rbtnOberbankSta.TabStop = true;
            this.rbtnOberbankSta.Tag = "STA";
            this.rbtnOberbankSta.Text = "Oberbank (STA)";
            this.rbtnOberbankSta.UseVisualStyleBackColor = true;
            this.rbtnOberbankSta.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnMkbCsv
            // 
            this.rbtnMkbCsv.AutoSize = true;
            this.rbtnMkbCsv.Location = new System.Drawing.Point(5, 227);
            this.rbtnMkbCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnMkbCsv.Name = "rbtnMkbCsv";
            this.rbtnMkbCsv.Size = new System.Drawing.Size(74, 17);
            this.rbtnMkbCsv.TabIndex = 10;
            this.rbtnMkbCsv.TabStop = true;
            this.rbtnMkbCsv.Tag = "csv";
            this.rbtnMkbCsv.Text = "MKB (csv)";
            this.rbtnMkbCsv.UseVisualStyleBackColor = true;
            this.rbtnMkbCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnMagnetXls
            // 
            this.rbtnMagnetXls.AutoSize = true;
            this.rbtnMagnetXls.Location = new System.Drawing.Point(5, 206);
            this.rbtnMagnetXls.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnMagnetXls.Name = "rbtnMagnetXls";
            this.rbtnMagnetXls.Size = new System.Drawing.Size(110, 17);
            this.rbtnMagnetXls.TabIndex = 9;
            this.rbtnMagnetXls.TabStop = true;
            this.rbtnMagnetXls.Tag = "xls";
            this.rbtnMagnetXls.Text = "Magnet Bank (xls)";
            this.rbtnMagnetXls.UseVisualStyleBackColor = true;
            this.rbtnMagnetXls.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnKhElectra
            // 
            this.rbtnKhElectra.AutoSize = true;
            this.rbtnKhElectra.Location = new System.Drawing.Point(5, 185);
            this.rbtnKhElectra.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnKhElectra.Name = "rbtnKhElectra";
            this.rbtnKhElectra.Size = new System.Drawing.Size(108, 17);
            this.rbtnKhElectra.TabIndex = 8;
            this.rbtnKhElectra.TabStop = true;
            this.rbtnKhElectra.Tag = "csv";
            this.rbtnKhElectra.Text = "K&&H Electra (csv)";
            this.rbtnKhElectra.UseVisualStyleBackColor = true;
            this.rbtnKhElectra.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnKinizsiBank
            // 
            this.rbtnKinizsiBank.AutoSize = true;
            this.rbtnKinizsiBank.Location = new System.Drawing.Point(5, 143);
            this.rbtnKinizsiBank.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnKinizsiBank.Name = "rbtnKinizsiBank";
            this.rbtnKinizsiBank.Size = new System.Drawing.Size(108, 17);
            this.rbtnKinizsiBank.TabIndex = 6;
            this.rbtnKinizsiBank.TabStop = true;
            this.rbtnKinizsiBank.Tag = "csv";
            this.rbtnKinizsiBank.Text = "Kinizsi Bank (csv)";
            this.rbtnKinizsiBank.UseVisualStyleBackColor = true;
            this.rbtnKinizsiBank.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnKhXls
            // 
            this.rbtnKhXls.AutoSize = true;
            this.rbtnKhXls.Location = new System.Drawing.Point(5, 164);
            this.rbtnKhXls.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnKhXls.Name = "rbtnKhXls";
            this.rbtnKhXls.Size = new System.Drawing.Size(103, 17);
            this.rbtnKhXls.TabIndex = 7;
            this.rbtnKhXls.Tag = "xls";
            this.rbtnKhXls.Text = "K&&H e-bank (xls)";
            this.rbtnKhXls.UseVisualStyleBackColor = true;
            this.rbtnKhXls.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnGranitBankXml
            // 
            this.rbtnGranitBankXml.AutoSize = true;
            this.rbtnGranitBankXml.Location = new System.Drawing.Point(5, 122);
            this.rbtnGranitBankXml.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnGranitBankXml.Name = "rbtnGranitBankXml";
            this.rbtnGranitBankXml.Size = new System.Drawing.Size(105, 17);
            this.rbtnGranitBankXml.TabIndex = 5;
            this.rbtnGranitBankXml.TabStop = true;
            this.rbtnGranitBankXml.Tag = "xml";
            this.rbtnGranitBankXml.Text = "Gránit Bank (xml)";
            this.rbtnGranitBankXml.UseVisualStyleBackColor = true;
            this.rbtnGranitBankXml.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // cbxErste2KarakterKodolas
            // 
            this.cbxErste2KarakterKodolas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxErste2KarakterKodolas.FormattingEnabled = true;
            this.cbxErste2KarakterKodolas.Items.AddRange(new object[] {
            "windows-1250",
            "ibm852"});
            this.cbxErste2KarakterKodolas.Location = new System.Drawing.Point(144, 102);
            this.cbxErste2KarakterKodolas.Name = "cbxErste2KarakterKodolas";
            this.cbxErste2KarakterKodolas.Size = new System.Drawing.Size(100, 21);
            this.cbxErste2KarakterKodolas.TabIndex = 5;
            // 
            // rbtnErste2
            // 
            this.rbtnErste2.AutoSize = true;
            this.rbtnErste2.Location = new System.Drawing.Point(5, 103);
            this.rbtnErste2.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnErste2.Name = "rbtnErste2";
            this.rbtnErste2.Size = new System.Drawing.Size(134, 17);
            this.rbtnErste2.TabIndex = 4;
            this.rbtnErste2.TabStop = true;
            this.rbtnErste2.Tag = "csv";
            this.rbtnErste2.Text = "Erste 2 - Netbank (csv)";
            this.rbtnErste2.UseVisualStyleBackColor = true;
            this.rbtnErste2.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnErste1
            // 
            this.rbtnErste1.AutoSize = true;
            this.rbtnErste1.Location = new System.Drawing.Point(5, 82);
            this.rbtnErste1.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnErste1.Name = "rbtnErste1";
            this.rbtnErste1.Size = new System.Drawing.Size(84, 17);
            this.rbtnErste1.TabIndex = 3;
            this.rbtnErste1.TabStop = true;
            this.rbtnErste1.Tag = "csv";
            this.rbtnErste1.Text = "Erste 1 (csv)";
            this.rbtnErste1.UseVisualStyleBackColor = true;
            this.rbtnErste1.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnBudapestBankCsv
            // 
            this.rbtnBudapestBankCsv.AutoSize = true;
            this.rbtnBudapestBankCsv.Location = new System.Drawing.Point(5, 61);
            this.rbtnBudapestBankCsv.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnBudapestBankCsv.Name = "rbtnBudapestBankCsv";
            this.rbtnBudapestBankCsv.Size = new System.Drawing.Size(170, 17);
            this.rbtnBudapestBankCsv.TabIndex = 2;
            this.rbtnBudapestBankCsv.TabStop = true;
            this.rbtnBudapestBankCsv.Tag = "csv";
            this.rbtnBudapestBankCsv.Text = "MKB (volt Budapest Bank csv)";
            this.rbtnBudapestBankCsv.UseVisualStyleBackColor = true;
            this.rbtnBudapestBankCsv.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnCibBusinessTerminalXls
            // 
            this.rbtnCibBusinessTerminalXls.AutoSize = true;
            this.rbtnCibBusinessTerminalXls.Location = new System.Drawing.Point(5, 40);
            this.rbtnCibBusinessTerminalXls.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnCibBusinessTerminalXls.Name = "rbtnCibBusinessTerminalXls";
            this.rbtnCibBusinessTerminalXls.Size = new System.Drawing.Size(151, 17);
            this.rbtnCibBusinessTerminalXls.TabIndex = 1;
            this.rbtnCibBusinessTerminalXls.TabStop = true;
            this.rbtnCibBusinessTerminalXls.Tag = "xls";
            this.rbtnCibBusinessTerminalXls.Text = "CIB Business Terminál (xls)";
            this.rbtnCibBusinessTerminalXls.UseVisualStyleBackColor = true;
            this.rbtnCibBusinessTerminalXls.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtnCibXls
            // 
            this.rbtnCibXls.AutoSize = true;
            this.rbtnCibXls.Location = new System.Drawing.Point(5, 19);
            this.rbtnCibXls.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnCibXls.Name = "rbtnCibXls";
            this.rbtnCibXls.Size = new System.Drawing.Size(63, 17);
            this.rbtnCibXls.TabIndex = 0;
            this.rbtnCibXls.Tag = "xls";
            this.rbtnCibXls.Text = "CIB (xls)";
            this.rbtnCibXls.UseVisualStyleBackColor = true;
            this.rbtnCibXls.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // dtpIg
            // 
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpIg.Location = new System.Drawing.Point(163, 319);
            this.dtpIg.Margin = new System.Windows.Forms.Padding(2);
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(84, 20);
            this.dtpIg.TabIndex = 5;
            this.dtpIg.ValueChanged += new System.EventHandler(this.DtpIg_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(152, 326);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "-";
            // 
            // dtpTol
            // 
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTol.Location = new System.Drawing.Point(64, 319);
            this.dtpTol.Margin = new System.Windows.Forms.Padding(2);
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(84, 20);
            this.dtpTol.TabIndex = 3;
            this.dtpTol.ValueChanged += new System.EventHandler(this.DtpTol_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 319);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Időszak:";
            // 
            // btnEltavolit
            // 
            this.btnEltavolit.AutoSize = true;
            this.btnEltavolit.Location = new System.Drawing.Point(111, 344);
            this.btnEltavolit.Name = "btnEltavolit";
            this.btnEltavolit.Size = new System.Drawing.Size(99, 23);
            this.btnEltavolit.TabIndex = 7;
            this.btnEltavolit.Text = "Eltávolít (Ctrl - E)";
            this.btnEltavolit.UseVisualStyleBackColor = true;
            this.btnEltavolit.Click += new System.EventHandler(this.BtnEltavolit_Click);
            // 
            // btnTalloz
            // 
            this.btnTalloz.AutoSize = true;
            this.btnTalloz.Location = new System.Drawing.Point(9, 345);
            this.btnTalloz.Margin = new System.Windows.Forms.Padding(2);
            this.btnTalloz.Name = "btnTalloz";
            this.btnTalloz.Size = new System.Drawing.Size(97, 23);
            this.btnTalloz.TabIndex = 6;
            this.btnTalloz.Text = "Tallóz... (Ctrl - T)";
            this.btnTalloz.UseVisualStyleBackColor = true;
            this.btnTalloz.Click += new System.EventHandler(this.BtnTalloz_Click);
            // 
            // btnKilepes
            // 
            this.btnKilepes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKilepes.AutoSize = true;
            this.btnKilepes.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKilepes.Location = new System.Drawing.Point(464, 476);
            this.btnKilepes.Name = "btnKilepes";
            this.btnKilepes.Size = new System.Drawing.Size(78, 23);
            this.btnKilepes.TabIndex = 10;
            this.btnKilepes.Text = "Kilépés (Esc)";
            this.btnKilepes.UseVisualStyleBackColor = true;
            this.btnKilepes.Click += new System.EventHandler(this.BtnKilepes_Click);
            // 
            // lbxFileNames
            // 
            this.lbxFileNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxFileNames.Location = new System.Drawing.Point(9, 373);
            this.lbxFileNames.MinimumSize = new System.Drawing.Size(4, 100);
            this.lbxFileNames.Name = "lbxFileNames";
            this.lbxFileNames.Size = new System.Drawing.Size(643, 95);
            this.lbxFileNames.TabIndex = 8;
            // 
            // btnImportalas
            // 
            this.btnImportalas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportalas.AutoSize = true;
            this.btnImportalas.Location = new System.Drawing.Point(548, 476);
            this.btnImportalas.Name = "btnImportalas";
            this.btnImportalas.Size = new System.Drawing.Size(104, 23);
            this.btnImportalas.TabIndex = 9;
            this.btnImportalas.Text = "Importálás (Ctrl - I)";
            this.btnImportalas.UseVisualStyleBackColor = true;
            this.btnImportalas.Click += new System.EventHandler(this.BtnImportalas_Click);
            // 
            // cbxMkbStmKarakterKodolas
            // 
            this.cbxMkbStmKarakterKodolas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMkbStmKarakterKodolas.FormattingEnabled = true;
            this.cbxMkbStmKarakterKodolas.Items.AddRange(new object[] {
            "windows-1250",
            "ibm852"});
            this.cbxMkbStmKarakterKodolas.Location = new System.Drawing.Point(144, 247);
            this.cbxMkbStmKarakterKodolas.Name = "cbxMkbStmKarakterKodolas";
            this.cbxMkbStmKarakterKodolas.Size = new System.Drawing.Size(100, 21);
            this.cbxMkbStmKarakterKodolas.TabIndex = 25;
            // 
            // BankiTetelekBeolvasasaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(664, 511);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dtpIg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpTol);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEltavolit);
            this.Controls.Add(this.btnTalloz);
            this.Controls.Add(this.btnKilepes);
            this.Controls.Add(this.lbxFileNames);
            this.Controls.Add(this.btnImportalas);
            this.Name = "BankiTetelekBeolvasasaView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Banki tételek beolvasása";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer container released by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnKilepes;
        private System.Windows.Forms.Button btnImportalas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpTol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpIg;
        private System.Windows.Forms.Button btnTalloz;
        private System.Windows.Forms.Button btnEltavolit;
        /// <summary>
        /// Holds the full paths of the files to import; it is cleared whenever the format changes
        /// or a new browse is confirmed.
        /// </summary>
        private System.Windows.Forms.ListBox lbxFileNames;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// Text mode buttons in groupBox2; the first one is checked by the designer as the default.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnKozlemenyPluszPontosvesszoPluszPartnernev;
        private System.Windows.Forms.RadioButton rbtnKozlemeny;
        private System.Windows.Forms.RadioButton rbtnPartnernev;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Bank format radio buttons in groupBox1; each one's Tag is the file extension used by
        /// FajlSzuro, and each is wired to RadioButton_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnRaiffeisenCsv;
        private System.Windows.Forms.RadioButton rbtnUniCreditSpectraNetCsv;
        private System.Windows.Forms.RadioButton rbtnKinizsiBank;
        private System.Windows.Forms.RadioButton rbtnGranitBankXml;
        private System.Windows.Forms.RadioButton rbtnBudapestBankCsv;
        private System.Windows.Forms.RadioButton rbtnKhElectra;
        private System.Windows.Forms.RadioButton rbtnErste2;
        private System.Windows.Forms.RadioButton rbtnErste1;
        private System.Windows.Forms.RadioButton rbtnOtpCsv;
        private System.Windows.Forms.RadioButton rbtnCibXls;
        private System.Windows.Forms.RadioButton rbtnKhXls;
        private System.Windows.Forms.RadioButton rbtnOtpXls;
        private System.Windows.Forms.RadioButton rbtnUniCreditCam;
        private System.Windows.Forms.RadioButton rbtnMagnetXls;
        private System.Windows.Forms.RadioButton rbtnPolgariBankXml;
        private System.Windows.Forms.RadioButton rbtnOfszCsv;
        private System.Windows.Forms.RadioButton rbtnTakarekbankStm;
        private System.Windows.Forms.RadioButton rbtnOberbankSta;
        private System.Windows.Forms.RadioButton rbtnCibBusinessTerminalXls;
        private System.Windows.Forms.RadioButton rbtnMkbCsv;
        private System.Windows.Forms.RadioButton rbtnMkbStm;
        private System.Windows.Forms.RadioButton rbtnBudapestBankTerminalCsv;
        private System.Windows.Forms.RadioButton rbtnTransferwise;
        private System.Windows.Forms.RadioButton rbtnKozlemenyPluszSzokozPluszPartnernev;
        private System.Windows.Forms.RadioButton rbtnBarion;
        private System.Windows.Forms.RadioButton rbtnCibBusinessOnlineCsv;
        /// <summary>
        /// Encoding choices for the Erste 2 and MKB STM formats, enabled only while their format is
        /// selected.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxErste2KarakterKodolas;
        private System.Windows.Forms.ComboBox cbxMkbStmKarakterKodolas;
    }
}
