/*
 * Reads a cash register's daily closing data from an xls workbook into an editable grid, then
 * turns it into posting files in the company's accounting directory. The user picks a file
 * (Tallóz), which enables Beolvas. Beolvas filters rows by a chosen period, requires a single
 * register that is known for the company, fills the grid and enables Feladás. Edits to the grid
 * recompute cash and rounding, and Feladás writes one header record and several line records per
 * row. ptgadatok, bound to the grid, and beolvasottApSzam carry the read state over to posting.
 * The Ctrl shortcuts only press the buttons, so the same enable rules apply.
 */
using Konverter.Core;
using Konverter.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Konverter
{
    public partial class PenztargepUserControl : UserControl
    {
        /// <summary>
        /// Class-wide log4net logger. Read and posting failures go here, and in test mode so does
        /// one debug line per imported row.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The hosting form. Closing this control restores that form's menu state, removes the
        /// control from its layout panel and re-enables company selection.
        /// </summary>
        private readonly KonverterForm foForm;
        /// <summary>
        /// Company whose register master records, accounting directory, VAT mode and
        /// accounting-program flags drive both the lookup and the generated posting files.
        /// </summary>
        private readonly Ceg ceg;
        /// <summary>
        /// Path chosen in the file dialog. It stays null until a file is picked, and Beolvas is
        /// disabled until then.
        /// </summary>
        private string fajlNev;
        /// <summary>
        /// Rows shown in the grid through bindingSource1. Beolvas replaces its contents only after
        /// every check has passed, and Feladás reads the edited values back from it.
        /// </summary>
        private readonly BindingList<Ptgadat> ptgadatok;
        /// <summary>
        /// Register number from the last successful read. Posting uses it to find the register's
        /// master record and puts it into each header's text.
        /// </summary>
        private string beolvasottApSzam;

        /// <summary>
        /// Side codes for the line records. T is the debit line, used only for the cash account; K
        /// is each credit line.
        /// </summary>
        private const string TARTOZIK = "T";
        private const string KOVETEL = "K";
        /// <summary>
        /// Tags for VAT-bearing credit lines. FA marks the net revenue line and FF marks the VAT
        /// line that belongs to it.
        /// </summary>
        private const string FA = "FA";
        private const string FF = "FF";
        /// <summary>
        /// Each pair that follows is a rate code and its group code. They are posted together on
        /// both the net line and the VAT line of the same rate.
        /// </summary>
        private const string AFAKOD_05 = "05";
        private const string AFAGYKOD_05 = "05";
        private const string AFAKOD_18 = "18";
        private const string AFAGYKOD_06 = "06";
        private const string AFAKOD_27 = "27";
        private const string AFAGYKOD_07 = "07";
        private const string AFAKOD_ME = "ME";
        private const string AFAGYKOD_08 = "08";

        /// <summary>
        /// Builds the grid binding first and then loads the company's register master records. Both
        /// the read check and the posting lookup search that collection. A missing ACE OLEDB
        /// provider only brings up an information dialog, and construction still finishes.
        /// </summary>
        public PenztargepUserControl(KonverterForm foForm, Ceg ceg)
        {
            this.foForm = foForm;
            this.ceg = ceg;

            InitializeComponent();

            lblCim.Text = "Pénztárgép (PTGADAT) OPG_Adat_xml.xls fájlból";
            this.Dock = DockStyle.Fill;
            ptgadatok = new BindingList<Ptgadat>();
            bindingSource1.DataSource = ptgadatok;
            lblApSzam.Text = "";

            // DoubleBuffered is an extension on the grid that turns double buffering on.
            dgvPtgadat.DoubleBuffered(true);
            KonverterContext.GetDb().Entry(ceg).Collection(c => c.PenztargepTorzsek).Load();

            // The xls reader depends on this provider. The check warns the user but does not
            // disable any button.
            if (!Segedprogramok.VanTelepitveAceOledb_12_0())
            {
                using (var infoForm = new InfoForm("Hiányzó segédprogram!", "Az adatátvételhez telepítse az alábbi linkről letölthető segédprogramot!",
                    "https://downloads.example/letoltes/segedprogram/AccessDatabaseEngine.exe")) { infoForm.ShowDialog(); }
            }
        }

        /// <summary>
        /// Asks for confirmation before closing, because unposted grid data is lost. Answering No
        /// leaves everything as it is.
        /// </summary>
        private void BtnBezar_Click(object sender, EventArgs e)
        {
            if (Segedprogramok.MegjelenitQuestionMsgBox("Biztosan bezárja a képernyőt? A megkezdett munkája elveszik") == DialogResult.No) { return; }
            foForm.BeallitMenuAllapot(true);
            // Removes whatever control sits at index 0 of the main form's layout panel, and this
            // control is expected to be there.
            foForm.TableLayoutPanel.Controls.RemoveAt(0);
            foForm.CegKivalasztasa.Enabled = true;
        }

        /// <summary>
        /// Accepts only files with the .xls extension. Cancelling the dialog keeps the earlier path
        /// and the earlier enabled state of Beolvas.
        /// </summary>
        private void BtnTalloz_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "(*.xls)|*.xls";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fajlNev = openFileDialog.FileName;
                    btnBeolvas.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Checks the file, asks for a period and refuses a locked file before any reading starts.
        /// All rows are collected into a temporary list, so a failed check or an exception leaves
        /// the grid, the register label and the posting button as they were.
        /// </summary>
        private void BtnBeolvas_Click(object sender, EventArgs e)
        {
            try
            {
                // File.Exists returns false for a null path, so this also covers the case where no
                // file has been chosen.
                if (!File.Exists(fajlNev))
                {
                    Segedprogramok.MegjelenitErrorMsgBox("A kiválasztott fájl nem található vagy a felhasználó nem rendelkezik elegendő jogosultsággal a fájl olvasásához!");
                    return;
                }

                DateTime tol, ig;
                // tol and ig are assigned only when the period dialog returns OK. Cancelling
                // returns before they are used.
                using (var idoszakMegadasaForm = new IdoszakMegadasaForm()) { if (idoszakMegadasaForm.ShowDialog() != DialogResult.OK) { return; }; tol = idoszakMegadasaForm.Tol; ig = idoszakMegadasaForm.Ig; }
                // A workbook held open by another program is rejected before the cursor changes
                // and before any reading.
                if (Segedprogramok.ZaroltFajl(new FileInfo(fajlNev))) { Segedprogramok.MegjelenitWarningMsgBox("A fájl használatban van. A feldolgozáshoz zárja be a fájlt!"); return; }

                Cursor = Cursors.WaitCursor;
                var beolvasottTetelek = new List<Ptgadat>();

                // The first row of each sheet gives the column names, which is where names such as
                // "AP szám" come from.
                var munkalapok = Segedprogramok.BeolvasXlsFajl(fajlNev);

                {
                    // Only sheets whose table name ends in "$'" are processed, and the other
                    // tables are ignored. ToList takes a snapshot, so removing tables during the
                    // loop does not break the enumeration. Each table is removed before it is
                    // added because a DataTable can belong to only one DataSet.
                    var set = new DataSet();
                    foreach (DataTable munkalap in munkalapok.Tables.Cast<DataTable>().ToList())
                    {
                        var tableName = munkalap.TableName;
                        if (tableName.EndsWith("$'"))
                        {
                            munkalapok.Tables.Remove(munkalap);
                            set.Tables.Add(munkalap);
                        }
                    }

                    foreach (DataTable dt in set.Tables)
                    {
                        // The patterns are not anchored, so any column whose name contains a
                        // letter followed by two digits matches. For example, "A01" and "A12" both
                        // add into Bevetel5. A name that contains two of the patterns is counted
                        // in both totals.
                        var regexA = new Regex("A[0-9][0-9]");
                        var regexB = new Regex("B[0-9][0-9]");
                        var regexC = new Regex("C[0-9][0-9]");
                        var regexD = new Regex("D[0-9][0-9]");
                        var regexE = new Regex("E[0-9][0-9]");
                        var hA = new List<string>();
                        var hB = new List<string>();
                        var hC = new List<string>();
                        var hD = new List<string>();
                        var hE = new List<string>();
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (regexA.IsMatch(column.ColumnName)) { hA.Add(column.ColumnName); }
                            if (regexB.IsMatch(column.ColumnName)) { hB.Add(column.ColumnName); }
                            if (regexC.IsMatch(column.ColumnName)) { hC.Add(column.ColumnName); }
                            if (regexD.IsMatch(column.ColumnName)) { hD.Add(column.ColumnName); }
                            if (regexE.IsMatch(column.ColumnName)) { hE.Add(column.ColumnName); }
                        }

                        // Rows are expected in sheet order. The first row with an empty register
                        // number ends that sheet, and the remaining rows are not read.
                        foreach (DataRow r in dt.Rows)
                        {
                            if (string.IsNullOrWhiteSpace(r.Field<string>("AP szám"))) { break; }

                            // The text in Dátum is parsed with the current culture, and the time
                            // is dropped. Both ends of the period are inclusive.
                            var datum = DateTime.Parse(r.Field<string>("Dátum")).Date;
                            if (datum < tol || datum > ig) { continue; }

                            // Zárás sorszám and Napi forgalom are read as double, so those cells
                            // must be numeric. The daily total becomes a decimal for the money
                            // arithmetic.
                            var ptgadat = new Ptgadat { ApSzam = r.Field<string>("AP szám"), ZarasSorszam = r.Field<double>("Zárás sorszám"), Datum = datum, NapiForgalom = Convert.ToDecimal(r.Field<double>("Napi forgalom")) };

                            // At read time card, voucher and other are still zero. Cash is
                            // therefore the daily total plus the rounding difference that the
                            // helper returns for it.
                            var kerekites = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(ptgadat.NapiForgalom);
                            ptgadat.Keszpenz = ptgadat.NapiForgalom + kerekites;
                            ptgadat.Kerekites = kerekites;

                            if (Program.TesztMod) { log.Debug(dt.TableName + " | " + r.Field<object>("AP szám")?.ToString() + " | " + r.Field<object>("Zárás sorszám")?.ToString()); }

                            // Each listed column is summed into its revenue field. An empty cell
                            // comes back as null and counts as 0.
                            hA.ForEach(x => ptgadat.Bevetel5 += Convert.ToDecimal(r.Field<object>(x) ?? 0));
                            hB.ForEach(x => ptgadat.Bevetel18 += Convert.ToDecimal(r.Field<object>(x) ?? 0));
                            hC.ForEach(x => ptgadat.Bevetel27 += Convert.ToDecimal(r.Field<object>(x) ?? 0));
                            hD.ForEach(x => ptgadat.BevetelAjt += Convert.ToDecimal(r.Field<object>(x) ?? 0));
                            hE.ForEach(x => ptgadat.BevetelTam += Convert.ToDecimal(r.Field<object>(x) ?? 0));
                            beolvasottTetelek.Add(ptgadat);
                        }
                    }
                }

                // Checking for an empty list first means the [0] lookups below always have an
                // element.
                if (beolvasottTetelek.Count == 0) { Segedprogramok.MegjelenitInformationMsgBox("A megadott időszakban nincs adat!"); return; }
                // Grouping by register number tells a single-register file from a multi-register
                // one. Two or more distinct numbers reject the whole read.
                if (beolvasottTetelek.GroupBy(x => x.ApSzam).Count() > 1) { Segedprogramok.MegjelenitErrorMsgBox("A beolvasott fájl több pénztárgép adatát tartalmazza, ezért a feldolgozás nem lehetséges!"); return; }

                // Posting looks the register up again in this list. The register, like the grid
                // and the posting button, is taken over only after this check passes.
                if (!ceg.PenztargepTorzsek.Any(x => x.ApSzam == beolvasottTetelek[0].ApSzam))
                {
                    Segedprogramok.MegjelenitErrorMsgBox("A(z) " + beolvasottTetelek[0].ApSzam + " sorszámú pénztárgép még nem szerepel a törzsben!");
                    return;
                }
                beolvasottApSzam = beolvasottTetelek[0].ApSzam;
                lblApSzam.Text = beolvasottApSzam;

                // The existing rows are replaced only now, after every check has passed, so the
                // grid never holds a mix of old and new files.
                ptgadatok.Clear();
                beolvasottTetelek.ForEach(x => ptgadatok.Add(x));
                btnFeladas.Enabled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Hiba lépett fel a fájl beolvasása során. A hiba további részletei: " + ex.Message);
            }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// The steps run in a fixed order: the directory must exist, the register's journal must
        /// have no unposted entries, existing posting files are overwritten only when the user
        /// agrees, and an optional backup is made. Only after all of these does it build the
        /// records. Each refusal returns before any file is written.
        /// </summary>
        private void BtnFeladas_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(ceg.KonyvelesiAllomanyEleresiUtvonala))
                {
                    Segedprogramok.MegjelenitErrorMsgBox("A feladás nem lehetséges, a cég könyvtára (" + ceg.KonyvelesiAllomanyEleresiUtvonala + ") nem létezik!");
                    return;
                }

                // Looks the register up again by the number stored at read time, which the read
                // step had already checked against this collection.
                var pzt = ceg.PenztargepTorzsek.FirstOrDefault(x => x.ApSzam == beolvasottApSzam);
                var naplok = new[] { pzt.Naplo };
                var feladasModel = new Caldarel.Model.FeladasModel(ceg, new Caldarel.DbfOlvaso());
                // The check reads the journal of this single register from the accounting data. If
                // entries there are not yet posted, it warns and stops.
                if (feladasModel.VannakRogzitetlenNaplokKonyvelesben(out var hibauzenet, naplok)) { MessageBox.Show(hibauzenet, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                if (Segedprogramok.TartalmazFeladasiFajlt(ceg.KonyvelesiAllomanyEleresiUtvonala))
                {
                    if (Segedprogramok.MegjelenitQuestionMsgBox("A cég könyvtára tartalmaz feladási fájlokat. Felülírja őket ? ") == DialogResult.Yes) { Segedprogramok.TorolFeladasiFajlokat(ceg.KonyvelesiAllomanyEleresiUtvonala); }
                    else return;
                }

                // A failed backup aborts the posting. Cancelling the folder dialog skips the
                // backup and the posting goes on.
                if (Segedprogramok.MegjelenitQuestionMsgBox("Készítsen mentést a program a könyvelési állományról? Mentés előtt lépjen ki mindenki a könyvelő programban a cégből!") == DialogResult.Yes)
                {
                    try
                    {
                        using (var folderBrowserDialog = new FolderBrowserDialog())
                        {
                            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                            {
                                var datetime = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                                // The archive name is the company code followed by a timestamp to
                                // the second, so repeated backups into one folder get distinct
                                // names.
                                var fileName = folderBrowserDialog.SelectedPath + @"\" + ceg.CegKodjaKonyvelesben + "_" + datetime + ".zip";
                                Segedprogramok.Backup(ceg.KonyvelesiAllomanyEleresiUtvonala, fileName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Segedprogramok.MegjelenitErrorMsgBox("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei:\n" + ex.Message);
                        return;
                    }
                }

                var nfs = new List<NfElem>();
                var nts = new List<NtElem>();
                var id = 1;

                Cursor = Cursors.WaitCursor;

                // Every grid row becomes one header record and its line records, and all of them
                // share one register number. In this loop, ptgadat is the grid row being turned
                // into records.
                foreach (var ptgadat in ptgadatok)
                {
                    // The register number is the running id padded on the left with spaces to five
                    // characters. For example, 1 becomes four spaces followed by 1.
                    var regiszterszam = id.ToString().PadLeft(5);
                    // The header takes the last two digits of the year and the two-digit month and
                    // day. The closing sequence number becomes the document number.
                    nfs.Add(new NfElem(pzt.Naplo, regiszterszam) { Bizev = ptgadat.Datum.Year.ToString().Substring(2, 2), Honap = ptgadat.Datum.ToString("MM"), Bizdat = ptgadat.Datum.ToString("dd"), Bizszam = ptgadat.ZarasSorszam.ToString(), Szoveg = "Napi zárás " + beolvasottApSzam, Teljdat = ptgadat.Datum.Date });
                    // The only debit line carries the cash amount. When the five revenue sums
                    // equal the daily total, the credit lines below add up to the same amount.
                    nts.Add(new NtElem(pzt.Naplo, regiszterszam, TARTOZIK, pzt.PenztarFokszam, ptgadat.Keszpenz) { Gyujto = pzt.Gyujto });

                    var bevEllFokSzamIgenyles = false;
                    // A negative rounding goes to the loss account and a positive one to the gain
                    // account, each with its sign kept. Card, voucher and other are posted
                    // negated, so they reduce the credit total.
                    if (ptgadat.Kerekites < 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.KerekitesVesztesegFokszam, ptgadat.Kerekites) { Gyujto = pzt.Gyujto }); }
                    if (ptgadat.Kerekites > 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.KerekitesNyeresegFokszam, ptgadat.Kerekites) { Gyujto = pzt.Gyujto }); }
                    if (ptgadat.Bankkartya != 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.BankkartyaFokszam, -ptgadat.Bankkartya) { Gyujto = pzt.Gyujto }); }
                    if (ptgadat.Utalvany != 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.UtalvanyFokszam, -ptgadat.Utalvany) { Gyujto = pzt.Gyujto }); }
                    if (ptgadat.Egyeb != 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.EgyebFokszam, -ptgadat.Egyeb) { Gyujto = pzt.Gyujto }); }

                    if (ptgadat.Bevetel5 != 0)
                    {
                        // Gross is split into net and VAT, rounding midpoints away from zero. For
                        // example, 1000 gross at 5% gives 1000/1.05 = 952.38, so net is 952 and
                        // VAT is 48. At 27%, 1270 gives a net of 1000 and VAT of 270.
                        var bevetelNetto = Math.Round(ptgadat.Bevetel5 / 1.05M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Bevetel5 - bevetelNetto;
                        bevEllFokSzamIgenyles = true;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel5Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_05, Afagykod = AFAGYKOD_05, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afa5Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_05, Afagykod = AFAGYKOD_05, Gyujto = pzt.Gyujto });
                    }

                    if (ptgadat.Bevetel18 != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        var bevetelNetto = Math.Round(ptgadat.Bevetel18 / 1.18M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Bevetel18 - bevetelNetto;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel18Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_18, Afagykod = AFAGYKOD_06, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afa18Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_18, Afagykod = AFAGYKOD_06, Gyujto = pzt.Gyujto });
                    }

                    if (ptgadat.Bevetel27 != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        var bevetelNetto = Math.Round(ptgadat.Bevetel27 / 1.27M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Bevetel27 - bevetelNetto;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel27Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_27, Afagykod = AFAGYKOD_07, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afak27Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_27, Afagykod = AFAGYKOD_07, Gyujto = pzt.Gyujto });
                    }

                    // AJT revenue is posted as one line, with no net and VAT split and no VAT
                    // codes.
                    if (ptgadat.BevetelAjt != 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.ArbevetelAjtFokszam, ptgadat.BevetelAjt) { Gyujto = pzt.Gyujto }); }

                    // TAM revenue is posted gross on one line. It has the ME codes unless the
                    // company's VAT mode is MENTES, in which case all three code fields stay
                    // empty.
                    if (ptgadat.BevetelTam != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.ArbevetelTamFokszam, ptgadat.BevetelTam)
                        {
                            Alapafa = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : FA,
                            Afakod = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : AFAKOD_ME,
                            Afagykod = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : AFAGYKOD_08,
                            Gyujto = pzt.Gyujto
                        });
                    }

                    // Corrections post to the same revenue and VAT accounts as the matching
                    // revenue column and are split in the same way, so a correction simply adds to
                    // that day's revenue.
                    if (ptgadat.Korrekcio5 != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        var bevetelNetto = Math.Round(ptgadat.Korrekcio5 / 1.05M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Korrekcio5 - bevetelNetto;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel5Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_05, Afagykod = AFAGYKOD_05, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afa5Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_05, Afagykod = AFAGYKOD_05, Gyujto = pzt.Gyujto });
                    }

                    if (ptgadat.Korrekcio18 != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        var bevetelNetto = Math.Round(ptgadat.Korrekcio18 / 1.18M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Korrekcio18 - bevetelNetto;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel18Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_18, Afagykod = AFAGYKOD_06, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afa18Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_18, Afagykod = AFAGYKOD_06, Gyujto = pzt.Gyujto });
                    }

                    if (ptgadat.Korrekcio27 != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        var bevetelNetto = Math.Round(ptgadat.Korrekcio27 / 1.27M, MidpointRounding.AwayFromZero);
                        var bevetelAfa = ptgadat.Korrekcio27 - bevetelNetto;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Arbevetel27Fokszam, bevetelNetto) { Alapafa = FA, Afakod = AFAKOD_27, Afagykod = AFAGYKOD_07, Gyujto = pzt.Gyujto });
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.Afak27Fokszam, bevetelAfa) { Alapafa = FF, Afakod = AFAKOD_27, Afagykod = AFAGYKOD_07, Gyujto = pzt.Gyujto });
                    }

                    if (ptgadat.KorrekcioAjt != 0) { bevEllFokSzamIgenyles = true; nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.ArbevetelAjtFokszam, ptgadat.KorrekcioAjt) { Gyujto = pzt.Gyujto }); }

                    if (ptgadat.KorrekcioTam != 0)
                    {
                        bevEllFokSzamIgenyles = true;
                        nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.ArbevetelTamFokszam, ptgadat.KorrekcioTam)
                        {
                            Alapafa = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : FA,
                            Afakod = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : AFAKOD_ME,
                            Afagykod = ceg.AfaElszamolasMod == AfaElszamolasMod.MENTES ? "" : AFAGYKOD_08,
                            Gyujto = pzt.Gyujto
                        });
                    }

                    // Ha a pénztár tételén kívül egyetlen követel tétel sem készült, egy 0 Ft-os kerekítési tétel kerül rögzítésre
                    if (!bevEllFokSzamIgenyles) { nts.Add(new NtElem(pzt.Naplo, regiszterszam, KOVETEL, pzt.KerekitesNyeresegFokszam, 0M) { Gyujto = pzt.Gyujto }); }

                    // The id increases only once per grid row, which keeps each row's header and
                    // lines on one register number.
                    id++;
                }

                // The headers and the lines are written as two separate files into the company's
                // accounting directory, in the format chosen for the company's accounting program.
                var dbfGeneralo = new DbfGeneralo(ceg.Konyveloprogram);
                dbfGeneralo.GeneralFelnfDbfFajl(ceg.KonyvelesiAllomanyEleresiUtvonala, nfs);
                dbfGeneralo.GeneralFelntDbfFajl(ceg.KonyvelesiAllomanyEleresiUtvonala, nts);

                // Which import menu path is shown depends on the company's accounting-program
                // flags. The count given is the number of header records, that is, one per grid
                // row.
                if (ceg.UjegykeFelhasznalo) { Segedprogramok.MegjelenitInformationMsgBox(string.Format("A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: 8 Egyéb funkciók - C Átvétel külső prg.\n\nÁtadott tételek:\n-könyvelési tételek: {0} db", nfs.Count)); }
                else if (ceg.WujegykeFelhasznalo) { Segedprogramok.MegjelenitInformationMsgBox(string.Format("A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: Egyéb funkciók - Átvétel külső programból\n\nÁtadott tételek:\n-könyvelési tételek: {0} db", nfs.Count)); }
                else Segedprogramok.MegjelenitInformationMsgBox(string.Format("A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: 6 Egyéb funkciók - 7 Átvétel külső programból\n\nÁtadott tételek:\n-könyvelési tételek: {0} db", nfs.Count));
            }
            catch (Exception ex)
            {
                Segedprogramok.MegjelenitErrorMsgBox("Hiba lépett fel a feladási fájlok létrehozása során! A hiba további részletei: " + ex.Message);
                log.Error(ex);
            }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Each shortcut only calls PerformClick, and PerformClick raises no Click on a disabled
        /// button. The key is still passed on to the base handler afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.T)) { btnTalloz.PerformClick(); }
            else if (keyData == (Keys.Control | Keys.B)) { btnBeolvas.PerformClick(); }
            else if (keyData == (Keys.Control | Keys.F)) { btnFeladas.PerformClick(); }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Recalculates rounding and cash for the edited row. The daily total plus all corrections,
        /// minus card, voucher and other, is rounded by the helper. kerekitetlenKeszpenz holds that unrounded
        /// cash amount, and the cash cell gets it plus the rounding difference. The casts expect
        /// every listed cell to hold a decimal. The two cells it sets raise this event again, so
        /// changes to them are skipped.
        /// </summary>
        private void DgvPtgadat_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events have a negative row index. Skipping the rounding and cash columns
            // stops the two assignments below from calling this handler again.
            if (e.RowIndex < 0 || e.ColumnIndex == kerekitesOszlop.Index || e.ColumnIndex == keszpenzOszlop.Index) { return; }
            var row = dgvPtgadat.Rows[e.RowIndex];

            var napiForgalom = ((decimal)row.Cells[napiForgalomOszlop.Name].Value);
            var bankkartya = ((decimal)row.Cells[bankkartyaOszlop.Name].Value);
            var utalvany = ((decimal)row.Cells[utalvanyOszlop.Name].Value);
            var egyeb = ((decimal)row.Cells[egyebOszlop.Name].Value);

            var korrekcio5 = ((decimal)row.Cells[korrekcio5Oszlop.Name].Value);
            var korrekcio18 = ((decimal)row.Cells[korrekcio18Oszlop.Name].Value);
            var korrekcio27 = ((decimal)row.Cells[korrekcio27Oszlop.Name].Value);
            var korrekcioAjt = ((decimal)row.Cells[korrekcioAjtOszlop.Name].Value);
            var korrekcioTam = ((decimal)row.Cells[korrekcioTamOszlop.Name].Value);

            var napiZaras = napiForgalom + korrekcio5 + korrekcio18 + korrekcio27 + korrekcioAjt + korrekcioTam;
            // For example, with a daily total of 10000, no corrections and 3002 paid by card, the
            // unrounded cash is 6998. Cash then becomes 6998 plus the helper's difference.
            var kerekitetlenKeszpenz = napiZaras - bankkartya - utalvany - egyeb;
            var kepzettKerekites = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(kerekitetlenKeszpenz);
            row.Cells[kerekitesOszlop.Name].Value = kepzettKerekites;
            row.Cells[keszpenzOszlop.Name].Value = kerekitetlenKeszpenz + kepzettKerekites;
        }

        /// <summary>
        /// Having any handler attached keeps the grid from showing its default error dialog when a
        /// cell value can't be converted. The handler itself only sets Cancel to false.
        /// </summary>
        private void DgvPtgadat_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }
    }
}
