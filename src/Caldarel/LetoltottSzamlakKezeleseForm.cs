/*
 * Shows one company's downloaded invoice XML records from the shared KonverterContext in a left
 * grid, filtered by search text and by the checked status menu items. The user moves LETOLTOTT
 * records into a right-hand processing list. Moving a record in marks it FELDOLGOZATLAN only in
 * memory. Removing it, or the reload done at processing time and on close, undoes that marker.
 * Processing decodes each queued record's XML, deserializes it into a NAV schema 2 or 3
 * InvoiceData, refills the caller's invoiceDatas list, raises InvoiceProcessingEvent and closes.
 * Side menus delete the company's records, bulk-change stored states or XML, and export selected
 * rows as CSV or XML files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CsvHelper;

using Konverter.Core;
using Konverter.Core.CsvClassMaps;

using log4net;

namespace Konverter.Caldarel
{
    public class LetoltottSzamlakKezeleseForm : Form
    {
        /// <summary>
        /// Company whose records are shown. Its Id filters both the database load and the
        /// predicate, and it also appears in the delete prompt and the CSV file name.
        /// </summary>
        private readonly Ceg ceg;

        /// <summary>
        /// The caller's list, held by reference. Processing clears and refills it, so the caller
        /// sees the deserialized invoices when InvoiceProcessingEvent fires.
        /// </summary>
        private readonly List<object> invoiceDatas;

        /// <summary>
        /// Filter applied on every repopulation of the left grid. It is built in the constructor
        /// because it reads the form's search box and menu items.
        /// </summary>
        private readonly Func<SzamlaXmlAdat, bool> predicate;

        /// <summary>
        /// Records queued for processing, bound to the right grid. Only LETOLTOTT records are
        /// added, and adding switches them to FELDOLGOZATLAN.
        /// </summary>
        private readonly List<SzamlaXmlAdat> feldolgozandoSzamlaXmlAdatok = new List<SzamlaXmlAdat>();

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These four tables are only passed on to the download dialog; this form does not read
        /// them itself.
        /// </summary>
        private readonly DataTable szall;
        private readonly DataTable besz;
        private readonly DataTable kulbesz;
        private readonly DataTable nf;

        public LetoltottSzamlakKezeleseForm(Ceg ceg,
                                            List<object> invoiceDatas,
                                            DataTable szall,
                                            DataTable besz,
                                            DataTable kulbesz,
                                            DataTable nf)
        {
            // The controls must exist before the rest of the constructor touches the grids and
            // menus.
            InitializeComponent();

            this.ceg = ceg ?? throw new ArgumentNullException(nameof(ceg));

            this.invoiceDatas = invoiceDatas ?? throw new ArgumentNullException(nameof(invoiceDatas));

            this.szall = szall;
            this.besz = besz;
            this.kulbesz = kulbesz;
            this.nf = nf;

            // The processing grid hides its status, XML version and view columns.
            dgvFeldolgozandoSzamlaXmlAdatok.AllapotColumn.Visible = false;
            dgvFeldolgozandoSzamlaXmlAdatok.XmlVerzioColumn.Visible = false;
            dgvFeldolgozandoSzamlaXmlAdatok.MegtekintColumn.Visible = false;

            // Reads the search box and the status menu items at call time, so each repopulation
            // reflects the current UI. Local may also hold other companies' invoices, which never
            // pass. The search test is a chain of ANDs, so the inner parentheses do not change the
            // result. Empty search text matches every field, because IndexOf("") returns 0, and the
            // status filter then decides alone. A null DeliveryDate gives null >= 0, which is
            // false, so it counts as not matching. With no status item checked, no row passes.
            predicate = (SzamlaXmlAdat x) =>
            {
                if (x.CompanyId != ceg.Id)
                {
                    return false;
                }

                if ((x.InvoiceNumber.IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0 &&
                    x.TaxNumber.IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0 &&
                    x.Name.IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0 &&
                    !(x.DeliveryDate?.ToString("yyyy.MM.dd").IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) >= 0) &&
                    x.IssueDate.ToString("yyyy.MM.dd").IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0) &&
                    x.GrossAmount.ToString().IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0 &&
                    x.Currency.ToString().IndexOf(tbxKereses.Text, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return false;
                }

                else if ((tsmiLetoltott.Checked && x.Status == SzamlaXmlAdatAllapot.LETOLTOTT) ||
                         (tsmiElutasitott.Checked && x.Status == SzamlaXmlAdatAllapot.ELUTASITOTT) ||
                         (tsmiFeldolgozott.Checked && x.Status == SzamlaXmlAdatAllapot.FELDOLGOZOTT) ||
                         (tsmiKonyvelt.Checked && x.Status == SzamlaXmlAdatAllapot.KONYVELT) ||
                         (tsmiFeldolgozatlan.Checked && x.Status == SzamlaXmlAdatAllapot.FELDOLGOZATLAN) ||
                         (tsmiTorolt.Checked && x.Status == SzamlaXmlAdatAllapot.TOROLT))
                {
                    return true;
                }

                return false;
            };

            // Load pulls this company's rows into the context's Local cache. Every later
            // repopulation reads Local, not the database.
            KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Where(i => i.CompanyId == ceg.Id).Load();

            List<SzamlaXmlAdat> bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList();

            dgvLetoltottSzamlaXmlAdatok.PopulateDataGridView(bejovoSzamlaXmlAdatok, predicate);

            // Bound to the list object itself. Add and Remove call PopulateDataGridView afterwards
            // to redisplay it.
            dgvFeldolgozandoSzamlaXmlAdatok.DataSource = feldolgozandoSzamlaXmlAdatok;

            // However the form closes, the unsaved FELDOLGOZATLAN markers do not stay on the
            // shared context.
            FormClosed += (sender, e) => ReloadUnprocessedInvoiceFromDatabase();

            // The two bulk state and XML menu items appear only in test mode.
            tsmiAllapotModositasaKonyveltrolToroltre.Visible = Program.tesztMod;
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Visible = Program.tesztMod;

            ActiveControl = tbxKereses;

            // Matches the designer defaults, where only LETOLTOTT and FELDOLGOZATLAN start
            // checked. TsmiStatusFilter_CheckedChanged rebuilds the label after any change.
            lblAllapotSzurok.Text = "Szűrés: " + tsmiLetoltott.Text + " | " + tsmiFeldolgozatlan.Text + " | ";
        }

        #region Events

        /// <summary>
        /// Raised after invoiceDatas has been refilled. Handlers take the processed invoices from
        /// that list.
        /// </summary>
        public delegate void InvoiceProcessingEventHandler();
        public event InvoiceProcessingEventHandler InvoiceProcessingEvent;

        #endregion Events

        #region WindowsFormEvents

        /// <summary>
        /// Opens the download dialog with fresh lists of its own, so this form's invoiceDatas is
        /// not touched. When the dialog raises its processing event, the left grid is rebuilt from
        /// Local so newly loaded records show.
        /// </summary>
        private void BtnSzamlakLetoltese_Click(object sender, EventArgs e)
        {
            List<object> invoiceDatas = new List<object>();
            List<string> letoltottXmlek = new List<string>();

            using (SzamlakLetolteseForm dlg = new SzamlakLetolteseForm(ceg,
                                                                       invoiceDatas,
                                                                       letoltottXmlek,
                                                                       szall,
                                                                       besz,
                                                                       kulbesz,
                                                                       nf))
            {
                dlg.InvoiceProcessingEvent += FrissitDgvLetoltottSzamlaXmlAdatok;
                dlg.ShowDialog();
            }
        }

        private void BtnTechnikaiMuveletek_Click(object sender, EventArgs e)
        {
            // Each of the three menu buttons opens its context menu just below the button's
            // lower-left corner.
            cmsTechnikaiMuveletek.Show(btnTechnikaiMuveletek, new Point(0, btnTechnikaiMuveletek.Height));
        }

        private void BtnAllapot_Click(object sender, EventArgs e)
        {
            cmsAllapotSzuro.Show(btnAllapot, new Point(0, btnAllapot.Height));
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            cmsExport.Show(btnExport, new Point(0, btnExport.Height));
        }

        /// <summary>
        /// Queues the selected left-grid rows. Buttons are disabled while it runs and are
        /// re-enabled in finally.
        /// </summary>
        private void BtnHozzaad_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                btnSzamlakLetoltese.Enabled = false;
                btnHozzad.Enabled = false;
                btnEltavolit.Enabled = false;
                btnKilepes.Enabled = false;
                btnSzamlakFeldolgozasa.Enabled = false;

                // Walks the selection from last to first. Only LETOLTOTT rows are queued; rows in
                // any other state are skipped without a message.
                for (int i = dgvLetoltottSzamlaXmlAdatok.SelectedRows.Count - 1; i >= 0; i--)
                {
                    SzamlaXmlAdat szamlaXmlAdat = (SzamlaXmlAdat)dgvLetoltottSzamlaXmlAdatok.SelectedRows[i].DataBoundItem;

                    if (szamlaXmlAdat.Status == SzamlaXmlAdatAllapot.LETOLTOTT)
                    {
                        feldolgozandoSzamlaXmlAdatok.Add(szamlaXmlAdat);
                        // The processing grid is repopulated after each addition, so queuing three
                        // rows rebuilds it three times.
                        dgvFeldolgozandoSzamlaXmlAdatok.PopulateDataGridView(feldolgozandoSzamlaXmlAdatok);
                        // This status lives only in memory. CellValueChanged hides it around
                        // SaveChanges, and ReloadUnprocessedInvoiceFromDatabase discards it.
                        szamlaXmlAdat.Status = SzamlaXmlAdatAllapot.FELDOLGOZATLAN;
                    }
                }

                if (dgvFeldolgozandoSzamlaXmlAdatok.Rows.Count > 0)
                {
                    // Moves the current cell to the first cell of the processing grid's last row.
                    dgvFeldolgozandoSzamlaXmlAdatok.CurrentCell = dgvFeldolgozandoSzamlaXmlAdatok.Rows[dgvFeldolgozandoSzamlaXmlAdatok.Rows.Count - 1].Cells[0];
                }

                // Repaints the left grid so the changed statuses become visible.
                dgvLetoltottSzamlaXmlAdatok.Refresh();
            }
            finally
            {
                Cursor = Cursors.Default;

                btnSzamlakLetoltese.Enabled = true;
                btnHozzad.Enabled = true;
                btnEltavolit.Enabled = true;
                btnKilepes.Enabled = true;
                btnSzamlakFeldolgozasa.Enabled = true;
            }
        }

        private void BtnEltavolit_Click(object sender, EventArgs e)
        {
            try
            {
                // On an empty processing grid this returns early, and the finally block still
                // resets the cursor and buttons.
                if (dgvFeldolgozandoSzamlaXmlAdatok.Rows.Count < 1)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                btnSzamlakLetoltese.Enabled = false;
                btnHozzad.Enabled = false;
                btnEltavolit.Enabled = false;
                btnKilepes.Enabled = false;
                btnSzamlakFeldolgozasa.Enabled = false;

                foreach (DataGridViewRow row in dgvFeldolgozandoSzamlaXmlAdatok.SelectedRows)
                {
                    SzamlaXmlAdat szamlaXmlAdat = (SzamlaXmlAdat)row.DataBoundItem;

                    // Only the in-memory marker is undone. A queued record with any other status
                    // keeps that status but is still removed from the list.
                    if (szamlaXmlAdat.Status == SzamlaXmlAdatAllapot.FELDOLGOZATLAN)
                    {
                        szamlaXmlAdat.Status = SzamlaXmlAdatAllapot.LETOLTOTT;
                    }

                    feldolgozandoSzamlaXmlAdatok.Remove(szamlaXmlAdat);  // dgvFeldolgozandoSzamlaXmlAdatok.SelectedRows ROW eltávolítása feldolgozandoSzamlaXmlAdatok listából
                }

                // The grid is rebuilt once after the loop, from the reduced list.
                dgvFeldolgozandoSzamlaXmlAdatok.PopulateDataGridView(feldolgozandoSzamlaXmlAdatok);
                dgvLetoltottSzamlaXmlAdatok.Refresh();
                dgvFeldolgozandoSzamlaXmlAdatok.Refresh();
            }
            finally
            {
                Cursor = Cursors.Default;

                btnSzamlakLetoltese.Enabled = true;
                btnHozzad.Enabled = true;
                btnEltavolit.Enabled = true;
                btnKilepes.Enabled = true;
                btnSzamlakFeldolgozasa.Enabled = true;
            }
        }

        private void BtnKilepes_Click(object sender, EventArgs e)
        {
            // The FormClosed handler drops the unsaved FELDOLGOZATLAN markers.
            Close();
        }

        /// <summary>
        /// Turns the queued records into InvoiceData objects for the caller. With an empty queue it
        /// only shows a message and the form stays open.
        /// </summary>
        private void BtnSzamlakFeldolgozasa_Click(object sender, EventArgs e)
        {
            if (feldolgozandoSzamlaXmlAdatok.Count == 0)
            {
                SegedProgramok.MegjelenitInformationMsgBox("Nincs feldolgozandó számla kiválasztva!");
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                // Clears the caller's list so that it holds only this run's invoices.
                invoiceDatas.Clear();

                // Puts every FELDOLGOZATLAN record back to its stored values before handing off.
                // The queue still holds the same entity objects; only their status reverts.
                ReloadUnprocessedInvoiceFromDatabase();

                foreach (SzamlaXmlAdat szamlaXmlAdat in feldolgozandoSzamlaXmlAdatok)
                {
                    // Xml holds UTF-8 encoded bytes of the invoice document.
                    string xml = Encoding.UTF8.GetString(szamlaXmlAdat.Xml);

                    // NAV20 selects schema 2; every other XmlVersion value is read with schema 3.
                    if (szamlaXmlAdat.XmlVersion == LetoltottXmlVerzio.NAV20)
                    {
                        Konverter.Semak.NavOnlineSzamlaSema2.InvoiceData invoiceData = SegedProgramok.Deserialize<Konverter.Semak.NavOnlineSzamlaSema2.InvoiceData>(xml);
                        invoiceDatas.Add(invoiceData);
                    }
                    else
                    {
                        Konverter.Semak.NavOnlineSzamlaSema3.InvoiceData invoiceData = SegedProgramok.Deserialize<Konverter.Semak.NavOnlineSzamlaSema3.InvoiceData>(xml);
                        invoiceDatas.Add(invoiceData);
                    }
                }

                // If a deserialization throws, the event and Close are skipped. The finally block
                // only resets the cursor, and the exception leaves the handler.
                InvoiceProcessingEvent?.Invoke();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            Close();
        }

        private void TbxKereses_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke rebuilds the left grid from Local with the current predicate.
            List<SzamlaXmlAdat> bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList();

            dgvLetoltottSzamlaXmlAdatok.PopulateDataGridView(bejovoSzamlaXmlAdatok, predicate);
        }

        /// <summary>
        /// Shared by all six status items. It rebuilds the grid, then lists each checked item's
        /// text, for example "Szűrés: LETÖLTÖTT | KÖNYVELT | ".
        /// </summary>
        private void TsmiStatusFilter_CheckedChanged(object sender, EventArgs e)
        {
            List<SzamlaXmlAdat> bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList();

            dgvLetoltottSzamlaXmlAdatok.PopulateDataGridView(bejovoSzamlaXmlAdatok, predicate);

            lblAllapotSzurok.Text = "Szűrés: ";
            lblAllapotSzurok.Text += tsmiLetoltott.Checked ? tsmiLetoltott.Text + " | " : "";
            lblAllapotSzurok.Text += tsmiElutasitott.Checked ? tsmiElutasitott.Text + " | " : "";
            lblAllapotSzurok.Text += tsmiFeldolgozott.Checked ? tsmiFeldolgozott.Text + " | " : "";
            lblAllapotSzurok.Text += tsmiKonyvelt.Checked ? tsmiKonyvelt.Text + " | " : "";
            lblAllapotSzurok.Text += tsmiFeldolgozatlan.Checked ? tsmiFeldolgozatlan.Text + " | " : "";
            lblAllapotSzurok.Text += tsmiTorolt.Checked ? tsmiTorolt.Text + " | " : "";
        }

        private void DgvLetoltottSzamlaXmlAdatok_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // A change to FELDOLGOZATLAN is not saved, matching its role as an unsaved marker. Any
            // other status edit in this column triggers SaveChanges, with the markers of the
            // processing list set back to LETOLTOTT for the save only.
            if (dgv.Columns[e.ColumnIndex] == dgvLetoltottSzamlaXmlAdatok.AllapotColumn && (SzamlaXmlAdatAllapot)dgv[e.ColumnIndex, e.RowIndex].Value != SzamlaXmlAdatAllapot.FELDOLGOZATLAN)
            {
                List<SzamlaXmlAdat> jeloltek = feldolgozandoSzamlaXmlAdatok.Where(x => x.Status == SzamlaXmlAdatAllapot.FELDOLGOZATLAN).ToList();
                jeloltek.ForEach(x => x.Status = SzamlaXmlAdatAllapot.LETOLTOTT);
                // SaveChanges writes every pending change on the shared context. That is why the
                // queued markers are swapped out first and restored right after.
                KonverterContext.GetDb().SaveChanges();
                jeloltek.ForEach(x => x.Status = SzamlaXmlAdatAllapot.FELDOLGOZATLAN);
            }
        }

        private void DgvLetoltottSzamlak_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Records whose XML was cleared cannot have their status edited. Cancelling here stops
            // the editor before any value change can reach CellValueChanged.
            if (dgv.Columns[e.ColumnIndex] == dgvLetoltottSzamlaXmlAdatok.AllapotColumn && ((SzamlaXmlAdat)dgv.CurrentRow.DataBoundItem).Xml == null)
            {
                SegedProgramok.MegjelenitInformationMsgBox("A számla XML tartalma törölve lett, ezért a számla állapota nem módosítható!");
                e.Cancel = true; // Az érték nem módosítható
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each handled shortcut returns true, so the key is not passed on to the focused
            // control.
            if (keyData == (Keys.Control | Keys.L))
            {
                btnSzamlakLetoltese.PerformClick();
                return true;
            }

            if (keyData == Keys.Escape)
            {
                btnKilepes.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.F))
            {
                btnSzamlakFeldolgozasa.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.K))
            {
                ActiveControl = tbxKereses;
                return true;
            }

            // Keys.Left is 37 and Keys.Space is 32, so Left | Space is still 37 and this test
            // matches Ctrl+Left. Right, 39, ORed with Space likewise stays 39.
            if (keyData == (Keys.Left | Keys.Control | Keys.Space))
            {
                btnEltavolit.PerformClick();
                return true;
            }

            if (keyData == (Keys.Right | Keys.Control | Keys.Space))
            {
                btnHozzad.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion WindowsFormEvents

        #region Metódusok

        /// <summary>
        /// Handler for the download dialog's event. It rebuilds the left grid from Local with the
        /// current filter.
        /// </summary>
        private void FrissitDgvLetoltottSzamlaXmlAdatok()
        {
            List<SzamlaXmlAdat> bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList();
            dgvLetoltottSzamlaXmlAdatok.PopulateDataGridView(bejovoSzamlaXmlAdatok, predicate);
        }

        /// <summary>
        /// Reloads each FELDOLGOZATLAN entity found in Local from the database, replacing its
        /// in-memory values, the marker included, with the stored ones. It iterates a list copy of
        /// Local. Entities in other states keep any unsaved edits.
        /// </summary>
        private static void ReloadUnprocessedInvoiceFromDatabase()
        {
            foreach (SzamlaXmlAdat szamlaXmlAdat in KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList())
            {
                if (szamlaXmlAdat.Status == SzamlaXmlAdatAllapot.FELDOLGOZATLAN)
                {
                    KonverterContext.GetDb().Entry(szamlaXmlAdat).Reload();
                }
            }
        }

        #endregion Metódusok

        /// <summary>
        /// After confirmation, deletes every stored record of this company with one SaveChanges. It
        /// then rebuilds the grid from Local, where the deleted entities no longer appear.
        /// </summary>
        private void TsmiSzamlakTorlese_Click(object sender, EventArgs e)
        {
            try
            {
                if (SegedProgramok.MegjelenitQuestionMsgBox("Törli a " + ceg.Id + " - " + ceg.Nev + " számláit?") == DialogResult.No)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                List<SzamlaXmlAdat> bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Where(i => i.CompanyId == ceg.Id).ToList();

                KonverterContext.GetDb().BejovoSzamlaXmlAdatok.RemoveRange(bejovoSzamlaXmlAdatok);
                KonverterContext.GetDb().SaveChanges();

                bejovoSzamlaXmlAdatok = KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Local.ToList();

                dgvLetoltottSzamlaXmlAdatok.PopulateDataGridView(bejovoSzamlaXmlAdatok, predicate);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SegedProgramok.MegjelenitErrorMsgBox("Hiba lépett fel a számlák törlése során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the selected rows to a UTF-8 CSV file with CsvHelper. InvoiceXmlDataClassMap
        /// defines the columns, and hu-HU formatting makes numbers use a decimal comma.
        /// </summary>
        private void TsmiMentesCsvFajlba_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvLetoltottSzamlaXmlAdatok.SelectedRows.Count == 0)
                {
                    SegedProgramok.MegjelenitInformationMsgBox("Nincs kiválasztott számla!");
                    return;
                }

                List<SzamlaXmlAdat> szamlaXmlAdatok = new List<SzamlaXmlAdat>();

                // Rows are collected last to first, as in BtnHozzaad_Click.
                for (int i = dgvLetoltottSzamlaXmlAdatok.SelectedRows.Count - 1; i >= 0; i--)
                {
                    szamlaXmlAdatok.Add((SzamlaXmlAdat)dgvLetoltottSzamlaXmlAdatok.SelectedRows[i].DataBoundItem);
                }

                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // The default name is the company Id, an underscore and a fourteen-digit
                    // timestamp.
                    dialog.FileName = ceg.Id + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    dialog.DefaultExt = "csv";
                    dialog.Filter = "CSV fájl | *.csv";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;

                        // The false argument overwrites an existing file instead of appending to
                        // it.
                        using (StreamWriter textWriter = new StreamWriter(dialog.FileName, false, Encoding.UTF8))
                        using (CsvWriter writer = new CsvWriter(textWriter))
                        {
                            writer.Configuration.CultureInfo = CultureInfo.GetCultureInfo("hu-HU");
                            writer.Configuration.RegisterClassMap<InvoiceXmlDataClassMap>();
                            writer.WriteRecords(szamlaXmlAdatok);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SegedProgramok.MegjelenitErrorMsgBox("Hiba lépett fel a fájl létrehozása során. A hiba további részletei: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves each selected record's XML as a separate file in a folder the user picks.
        /// </summary>
        private void TsmiMentesXmlFajlba_Click(object sender, EventArgs e)
        {
            if (dgvLetoltottSzamlaXmlAdatok.SelectedRows.Count == 0)
            {
                SegedProgramok.MegjelenitInformationMsgBox("Nincs kiválasztott számla!");
                return;
            }

            List<SzamlaXmlAdat> szamlaXmlAdatok = new List<SzamlaXmlAdat>();

            foreach (DataGridViewRow row in dgvLetoltottSzamlaXmlAdatok.SelectedRows)
            {
                szamlaXmlAdatok.Add((SzamlaXmlAdat)row.DataBoundItem);
            }

            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;

                        XmlDocument xmlDocument = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external DTDs or entities.
                        xmlDocument.XmlResolver = null;

                        foreach (SzamlaXmlAdat szamlaXmlAdat in szamlaXmlAdatok)
                        {
                            // Two records with the same invoice and tax number map to the same
                            // file name, so the later one replaces the earlier file.
                            string fileName = szamlaXmlAdat.InvoiceNumber + "_" + szamlaXmlAdat.TaxNumber + ".xml";
                            fileName = SegedProgramok.RemoveInvalidFileNameChars(fileName);

                            string fullFileName = Path.Combine(dialog.SelectedPath, fileName);

                            // A TÖRÖLT row whose XML was cleared has nothing to save.
                            if (szamlaXmlAdat.Xml == null)
                            {
                                continue;
                            }

                            string content = Encoding.UTF8.GetString(szamlaXmlAdat.Xml);

                            // The bytes are parsed before saving, so malformed XML throws and ends
                            // the loop. Files written earlier in the loop remain.
                            xmlDocument.LoadXml(content);
                            xmlDocument.Save(fullFileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SegedProgramok.MegjelenitErrorMsgBox("Hiba lépett fel a fájl(ok) mentése során! A hiba további részletei: " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Test-mode bulk change: every KONYVELT record of the company becomes TOROLT. SaveChanges
        /// runs after each one, so an error midway leaves the earlier changes stored.
        /// </summary>
        private void TsmiAllapotModositasaKonyveltrolToroltre_Click(object sender, EventArgs e)
        {
            if (SegedProgramok.MegjelenitQuestionMsgBox("Biztosan minden KÖNYVELT számlát TÖRÖLT állapotúra módosít?") == DialogResult.No)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (SzamlaXmlAdat szamlaXmlAdat in ceg.BejovoSzamlaXmlek)
                {
                    if (szamlaXmlAdat.Status == SzamlaXmlAdatAllapot.KONYVELT)
                    {
                        szamlaXmlAdat.Status = SzamlaXmlAdatAllapot.TOROLT;
                        KonverterContext.GetDb().SaveChanges();
                    }
                }

                dgvLetoltottSzamlaXmlAdatok.Refresh();
            }
            catch (Exception ex)
            {
                SegedProgramok.MegjelenitErrorMsgBox("Adatbázis hiba! A hiba további részletei: " + ex.Message);
                log.Error(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Test-mode bulk clear of the Xml bytes of TOROLT records, saved one at a time. Afterwards
        /// those records can no longer have their status edited, and XML export skips them.
        /// </summary>
        private void TsmiToroltAllapotuSzamlaXmlAdatbolXmlTartalomTorlese_Click(object sender, EventArgs e)
        {
            if (SegedProgramok.MegjelenitQuestionMsgBox("Biztosan törli a TÖRÖLT állapotú számlákhoz kapcsolódó XML-eket?") == DialogResult.No)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (SzamlaXmlAdat szamlaXmlAdat in ceg.BejovoSzamlaXmlek)
                {
                    if (szamlaXmlAdat.Status == SzamlaXmlAdatAllapot.TOROLT && szamlaXmlAdat.Xml != null)
                    {
                        szamlaXmlAdat.Xml = null;
                        KonverterContext.GetDb().SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                SegedProgramok.MegjelenitErrorMsgBox("Adatbázis hiba! A hiba további részletei: " + ex.Message);
                log.Error(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Highlights the search box and selects its text so that typing replaces the previous
        /// search.
        /// </summary>
        private void TbxKereses_Enter(object sender, EventArgs e)
        {
            tbxKereses.BackColor = SystemColors.Info;
            tbxKereses.SelectAll();
        }

        private void TbxKereses_Leave(object sender, EventArgs e)
        {
            tbxKereses.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Builds the layout. LETOLTOTT and FELDOLGOZATLAN start checked, all six status items use
        /// CheckOnClick, and they all share TsmiStatusFilter_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnSzamlakLetoltese = new Button();
            btnTechnikaiMuveletek = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            flowLayoutPanel2 = new FlowLayoutPanel();
            label3 = new Label();
            tbxKereses = new TextBox();
            btnAllapot = new Button();
            btnExport = new Button();
            flowLayoutPanel3 = new FlowLayoutPanel();
            btnHozzad = new Button();
            btnEltavolit = new Button();
            label1 = new Label();
            label2 = new Label();
            flowLayoutPanel4 = new FlowLayoutPanel();
            btnKilepes = new Button();
            btnSzamlakFeldolgozasa = new Button();
            flowLayoutPanel5 = new FlowLayoutPanel();
            lblAllapotSzurok = new Label();
            cmsAllapotSzuro = new ContextMenuStrip(components);
            tsmiLetoltott = new ToolStripMenuItem();
            tsmiElutasitott = new ToolStripMenuItem();
            tsmiFeldolgozott = new ToolStripMenuItem();
            tsmiKonyvelt = new ToolStripMenuItem();
            tsmiFeldolgozatlan = new ToolStripMenuItem();
            tsmiTorolt = new ToolStripMenuItem();
            cmsTechnikaiMuveletek = new ContextMenuStrip(components);
            tsmiSzamlakTorlese = new ToolStripMenuItem();
            tsmiAllapotModositasaKonyveltrolToroltre = new ToolStripMenuItem();
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese = new ToolStripMenuItem();
            cmsExport = new ContextMenuStrip(components);
            tsmiMentesCsvFajlba = new ToolStripMenuItem();
            tsmiMentesXmlFajlba = new ToolStripMenuItem();
            toolTip1 = new ToolTip(components);
            dgvLetoltottSzamlaXmlAdatok = new LetoltottSzamlakKezeleseDataGridView(components);
            dgvFeldolgozandoSzamlaXmlAdatok = new LetoltottSzamlakKezeleseDataGridView(components);
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            cmsAllapotSzuro.SuspendLayout();
            cmsTechnikaiMuveletek.SuspendLayout();
            cmsExport.SuspendLayout();
            ((ISupportInitialize)dgvLetoltottSzamlaXmlAdatok).BeginInit();
            ((ISupportInitialize)dgvFeldolgozandoSzamlaXmlAdatok).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel4, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(1008, 729);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnSzamlakLetoltese);
            flowLayoutPanel1.Controls.Add(btnTechnikaiMuveletek);
            flowLayoutPanel1.Location = new Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(266, 29);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // btnSzamlakLetoltese
            // 
            btnSzamlakLetoltese.AutoSize = true;
            btnSzamlakLetoltese.Location = new Point(3, 3);
            btnSzamlakLetoltese.Name = "btnSzamlakLetoltese";
            btnSzamlakLetoltese.Size = new Size(138, 23);
            btnSzamlakLetoltese.TabIndex = 0;
            btnSzamlakLetoltese.Text = "Számlák letöltése (Ctrl - L)";
            btnSzamlakLetoltese.UseVisualStyleBackColor = true;
            btnSzamlakLetoltese.Click += BtnSzamlakLetoltese_Click;
            // 
            // btnTechnikaiMuveletek
            // 
            btnTechnikaiMuveletek.AutoSize = true;
            btnTechnikaiMuveletek.Location = new Point(147, 3);
            btnTechnikaiMuveletek.Name = "btnTechnikaiMuveletek";
            btnTechnikaiMuveletek.Size = new Size(116, 23);
            btnTechnikaiMuveletek.TabIndex = 2;
            btnTechnikaiMuveletek.Text = "Technikai műveletek";
            btnTechnikaiMuveletek.Click += BtnTechnikaiMuveletek_Click;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(flowLayoutPanel2, 0, 1);
            tableLayoutPanel2.Controls.Add(flowLayoutPanel3, 1, 2);
            tableLayoutPanel2.Controls.Add(dgvLetoltottSzamlaXmlAdatok, 0, 2);
            tableLayoutPanel2.Controls.Add(flowLayoutPanel5, 0, 3);
            tableLayoutPanel2.Controls.Add(dgvFeldolgozandoSzamlaXmlAdatok, 2, 2);
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(label2, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 38);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(1002, 653);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.AutoSize = true;
            flowLayoutPanel2.Controls.Add(label3);
            flowLayoutPanel2.Controls.Add(tbxKereses);
            flowLayoutPanel2.Controls.Add(btnAllapot);
            flowLayoutPanel2.Controls.Add(btnExport);
            flowLayoutPanel2.Location = new Point(3, 23);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(458, 29);
            flowLayoutPanel2.TabIndex = 0;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new Point(3, 8);
            label3.Name = "label3";
            label3.Size = new Size(88, 13);
            label3.TabIndex = 3;
            label3.Text = "Keresés (Ctrl - K):";
            // 
            // tbxKereses
            // 
            tbxKereses.Anchor = AnchorStyles.Left;
            tbxKereses.Location = new Point(97, 4);
            tbxKereses.Name = "tbxKereses";
            tbxKereses.Size = new Size(250, 20);
            tbxKereses.TabIndex = 0;
            tbxKereses.TextChanged += TbxKereses_TextChanged;
            tbxKereses.Enter += TbxKereses_Enter;
            tbxKereses.Leave += TbxKereses_Leave;
            // 
            // btnAllapot
            // 
            btnAllapot.Anchor = AnchorStyles.Left;
            btnAllapot.AutoSize = true;
            btnAllapot.Location = new Point(353, 3);
            btnAllapot.Name = "btnAllapot";
            btnAllapot.Size = new Size(49, 23);
            btnAllapot.TabIndex = 1;
            btnAllapot.Text = "Állapot";
            btnAllapot.UseVisualStyleBackColor = true;
            btnAllapot.Click += BtnAllapot_Click;
            // 
            // btnExport
            // 
            btnExport.Anchor = AnchorStyles.Left;
            btnExport.AutoSize = true;
            btnExport.Location = new Point(408, 3);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(47, 23);
            btnExport.TabIndex = 2;
            btnExport.Text = "Export";
            btnExport.Click += BtnExport_Click;
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.Anchor = AnchorStyles.None;
            flowLayoutPanel3.AutoSize = true;
            flowLayoutPanel3.Controls.Add(btnHozzad);
            flowLayoutPanel3.Controls.Add(btnEltavolit);
            flowLayoutPanel3.Location = new Point(486, 304);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Size = new Size(29, 72);
            flowLayoutPanel3.TabIndex = 2;
            // 
            // btnHozzad
            // 
            btnHozzad.AutoSize = true;
            btnHozzad.Location = new Point(3, 3);
            btnHozzad.Margin = new Padding(3, 3, 3, 10);
            btnHozzad.Name = "btnHozzad";
            btnHozzad.Size = new Size(23, 23);
            btnHozzad.TabIndex = 0;
            btnHozzad.Text = ">";
            toolTip1.SetToolTip(btnHozzad, "Ctrl - Jobbra nyíl");
            btnHozzad.UseVisualStyleBackColor = true;
            btnHozzad.Click += BtnHozzaad_Click;
            // 
            // btnEltavolit
            // 
            btnEltavolit.AutoSize = true;
            btnEltavolit.Location = new Point(3, 46);
            btnEltavolit.Margin = new Padding(3, 10, 3, 3);
            btnEltavolit.Name = "btnEltavolit";
            btnEltavolit.Size = new Size(23, 23);
            btnEltavolit.TabIndex = 1;
            btnEltavolit.Text = "<";
            toolTip1.SetToolTip(btnEltavolit, "Ctrl - Balra nyíl");
            btnEltavolit.UseVisualStyleBackColor = true;
            btnEltavolit.Click += BtnEltavolit_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(103, 13);
            label1.TabIndex = 5;
            label1.Text = "Letöltött számlák";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            label2.Location = new Point(522, 0);
            label2.Name = "label2";
            label2.Size = new Size(138, 13);
            label2.TabIndex = 5;
            label2.Text = "Feldolgozandó számlák";
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            flowLayoutPanel4.AutoSize = true;
            flowLayoutPanel4.Controls.Add(btnKilepes);
            flowLayoutPanel4.Controls.Add(btnSzamlakFeldolgozasa);
            flowLayoutPanel4.Location = new Point(757, 697);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new Size(248, 29);
            flowLayoutPanel4.TabIndex = 2;
            // 
            // btnKilepes
            // 
            btnKilepes.AutoSize = true;
            btnKilepes.Location = new Point(3, 3);
            btnKilepes.Name = "btnKilepes";
            btnKilepes.Size = new Size(78, 23);
            btnKilepes.TabIndex = 1;
            btnKilepes.Text = "Kilépés (Esc)";
            btnKilepes.UseVisualStyleBackColor = true;
            btnKilepes.Click += BtnKilepes_Click;
            // 
            // btnSzamlakFeldolgozasa
            // 
            btnSzamlakFeldolgozasa.AutoSize = true;
            btnSzamlakFeldolgozasa.Location = new Point(87, 3);
            btnSzamlakFeldolgozasa.Name = "btnSzamlakFeldolgozasa";
            btnSzamlakFeldolgozasa.Size = new Size(158, 23);
            btnSzamlakFeldolgozasa.TabIndex = 0;
            btnSzamlakFeldolgozasa.Text = "Számlák feldolgozása (Ctrl - F)";
            btnSzamlakFeldolgozasa.UseVisualStyleBackColor = true;
            btnSzamlakFeldolgozasa.Click += BtnSzamlakFeldolgozasa_Click;
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.AutoSize = true;
            flowLayoutPanel5.BackColor = SystemColors.GradientActiveCaption;
            flowLayoutPanel5.BorderStyle = BorderStyle.FixedSingle;
            flowLayoutPanel5.Controls.Add(lblAllapotSzurok);
            flowLayoutPanel5.Dock = DockStyle.Fill;
            flowLayoutPanel5.Location = new Point(3, 629);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new Size(477, 21);
            flowLayoutPanel5.TabIndex = 3;
            // 
            // lblAllapotSzurok
            // 
            lblAllapotSzurok.AutoSize = true;
            lblAllapotSzurok.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lblAllapotSzurok.Location = new Point(3, 3);
            lblAllapotSzurok.Margin = new Padding(3);
            lblAllapotSzurok.Name = "lblAllapotSzurok";
            lblAllapotSzurok.Size = new Size(98, 13);
            lblAllapotSzurok.TabIndex = 4;
            lblAllapotSzurok.Text = "lblAllapotSzurok";
            // 
            // cmsAllapotSzuro
            // 
            cmsAllapotSzuro.Items.AddRange(new ToolStripItem[] {
            tsmiLetoltott,
            tsmiElutasitott,
            tsmiFeldolgozott,
            tsmiKonyvelt,
            tsmiFeldolgozatlan,
            tsmiTorolt});
            cmsAllapotSzuro.Name = "cmsStatusFilter";
            cmsAllapotSzuro.Size = new Size(176, 136);
            // 
            // tsmiLetoltott
            // 
            tsmiLetoltott.Checked = true;
            tsmiLetoltott.CheckOnClick = true;
            tsmiLetoltott.CheckState = CheckState.Checked;
            tsmiLetoltott.Name = "tsmiLetoltott";
            tsmiLetoltott.Size = new Size(175, 22);
            tsmiLetoltott.Text = "LETÖLTÖTT";
            tsmiLetoltott.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // tsmiElutasitott
            // 
            tsmiElutasitott.CheckOnClick = true;
            tsmiElutasitott.Name = "tsmiElutasitott";
            tsmiElutasitott.Size = new Size(175, 22);
            tsmiElutasitott.Text = "ELUTASÍTOTT";
            tsmiElutasitott.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // tsmiFeldolgozott
            // 
            tsmiFeldolgozott.CheckOnClick = true;
            tsmiFeldolgozott.Name = "tsmiFeldolgozott";
            tsmiFeldolgozott.Size = new Size(175, 22);
            tsmiFeldolgozott.Text = "FELDOLGOZOTT";
            tsmiFeldolgozott.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // tsmiKonyvelt
            // 
            tsmiKonyvelt.CheckOnClick = true;
            tsmiKonyvelt.Name = "tsmiKonyvelt";
            tsmiKonyvelt.Size = new Size(175, 22);
            tsmiKonyvelt.Text = "KÖNYVELT";
            tsmiKonyvelt.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // tsmiFeldolgozatlan
            // 
            tsmiFeldolgozatlan.Checked = true;
            tsmiFeldolgozatlan.CheckOnClick = true;
            tsmiFeldolgozatlan.CheckState = CheckState.Checked;
            tsmiFeldolgozatlan.Name = "tsmiFeldolgozatlan";
            tsmiFeldolgozatlan.Size = new Size(175, 22);
            tsmiFeldolgozatlan.Text = "FELDOLGOZATLAN";
            tsmiFeldolgozatlan.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // tsmiTorolt
            // 
            tsmiTorolt.CheckOnClick = true;
            tsmiTorolt.Name = "tsmiTorolt";
            tsmiTorolt.Size = new Size(175, 22);
            tsmiTorolt.Text = "TÖRÖLT";
            tsmiTorolt.CheckedChanged += TsmiStatusFilter_CheckedChanged;
            // 
            // cmsTechnikaiMuveletek
            // 
            cmsTechnikaiMuveletek.Items.AddRange(new ToolStripItem[] {
            tsmiSzamlakTorlese,
            tsmiAllapotModositasaKonyveltrolToroltre,
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese});
            cmsTechnikaiMuveletek.Name = "cmsTechniaclOperations";
            cmsTechnikaiMuveletek.Size = new Size(338, 70);
            // 
            // tsmiSzamlakTorlese
            // 
            tsmiSzamlakTorlese.Name = "tsmiSzamlakTorlese";
            tsmiSzamlakTorlese.Size = new Size(337, 22);
            tsmiSzamlakTorlese.Text = "Számlák törlése";
            tsmiSzamlakTorlese.Click += TsmiSzamlakTorlese_Click;
            // 
            // tsmiAllapotModositasaKonyveltrolToroltre
            // 
            tsmiAllapotModositasaKonyveltrolToroltre.BackColor = SystemColors.ActiveCaption;
            tsmiAllapotModositasaKonyveltrolToroltre.Name = "tsmiAllapotModositasaKonyveltrolToroltre";
            tsmiAllapotModositasaKonyveltrolToroltre.Size = new Size(337, 22);
            tsmiAllapotModositasaKonyveltrolToroltre.Text = "Állapot módosítása: KÖNYVELT > TÖRÖLT";
            tsmiAllapotModositasaKonyveltrolToroltre.Visible = false;
            tsmiAllapotModositasaKonyveltrolToroltre.Click += TsmiAllapotModositasaKonyveltrolToroltre_Click;
            // 
            // tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese
            // 
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.BackColor = SystemColors.ActiveCaption;
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Name = "tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese";
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Size = new Size(337, 22);
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Text = "TÖRÖLT állapotú számlák XML tartalmának törlése";
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Visible = false;
            tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese.Click += TsmiToroltAllapotuSzamlaXmlAdatbolXmlTartalomTorlese_Click;
            // 
            // cmsExport
            // 
            cmsExport.Items.AddRange(new ToolStripItem[] {
            tsmiMentesCsvFajlba,
            tsmiMentesXmlFajlba});
            cmsExport.Name = "cmsExport";
            cmsExport.Size = new Size(218, 48);
            // 
            // tsmiMentesCsvFajlba
            // 
            tsmiMentesCsvFajlba.Name = "tsmiMentesCsvFajlba";
            tsmiMentesCsvFajlba.Size = new Size(217, 22);
            tsmiMentesCsvFajlba.Text = "Mentés CSV formátumban";
            tsmiMentesCsvFajlba.Click += TsmiMentesCsvFajlba_Click;
            // 
            // tsmiMentesXmlFajlba
            // 
            tsmiMentesXmlFajlba.Name = "tsmiMentesXmlFajlba";
            tsmiMentesXmlFajlba.Size = new Size(217, 22);
            tsmiMentesXmlFajlba.Text = "Mentés XML formátumban";
            tsmiMentesXmlFajlba.Click += TsmiMentesXmlFajlba_Click;
            // 
            // dgvLetoltottSzamlaXmlAdatok
            // 
            dgvLetoltottSzamlaXmlAdatok.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLetoltottSzamlaXmlAdatok.Dock = DockStyle.Fill;
            dgvLetoltottSzamlaXmlAdatok.Location = new Point(3, 58);
            dgvLetoltottSzamlaXmlAdatok.Name = "dgvLetoltottSzamlak";
            dgvLetoltottSzamlaXmlAdatok.Size = new Size(477, 565);
            dgvLetoltottSzamlaXmlAdatok.TabIndex = 3;
            dgvLetoltottSzamlaXmlAdatok.CellBeginEdit += DgvLetoltottSzamlak_CellBeginEdit;
            dgvLetoltottSzamlaXmlAdatok.CellValueChanged += DgvLetoltottSzamlaXmlAdatok_CellValueChanged;
            // 
            // dgvFeldolgozandoSzamlaXmlAdatok
            // 
            dgvFeldolgozandoSzamlaXmlAdatok.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFeldolgozandoSzamlaXmlAdatok.Dock = DockStyle.Fill;
            dgvFeldolgozandoSzamlaXmlAdatok.Location = new Point(522, 58);
            dgvFeldolgozandoSzamlaXmlAdatok.Name = "dgvFeldolgozandoSzamlak";
            dgvFeldolgozandoSzamlaXmlAdatok.Size = new Size(477, 565);
            dgvFeldolgozandoSzamlaXmlAdatok.TabIndex = 4;
            // 
            // LetoltottSzamlakKezeleseForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1008, 729);
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new Size(1024, 768);
            Name = "LetoltottSzamlakKezeleseForm";
            Text = "Letöltött számlák kezelése";
            WindowState = FormWindowState.Maximized;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.PerformLayout();
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel4.PerformLayout();
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel5.PerformLayout();
            cmsAllapotSzuro.ResumeLayout(false);
            cmsTechnikaiMuveletek.ResumeLayout(false);
            cmsExport.ResumeLayout(false);
            ((ISupportInitialize)dgvLetoltottSzamlaXmlAdatok).EndInit();
            ((ISupportInitialize)dgvFeldolgozandoSzamlaXmlAdatok).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menus, tooltip and grids created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region UI

        /// <summary>
        /// Container passed to the menus, tooltip and both grids, so that Dispose releases them
        /// together.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnSzamlakLetoltese;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel2;
        private TextBox tbxKereses;
        private Button btnAllapot;
        private FlowLayoutPanel flowLayoutPanel3;
        private Button btnHozzad;
        private Button btnEltavolit;
        private FlowLayoutPanel flowLayoutPanel4;
        private Button btnSzamlakFeldolgozasa;
        private LetoltottSzamlakKezeleseDataGridView dgvLetoltottSzamlaXmlAdatok;
        private LetoltottSzamlakKezeleseDataGridView dgvFeldolgozandoSzamlaXmlAdatok;
        private Button btnKilepes;
        private ContextMenuStrip cmsAllapotSzuro;
        private ToolStripMenuItem tsmiLetoltott;
        private ToolStripMenuItem tsmiElutasitott;
        private ToolStripMenuItem tsmiFeldolgozott;
        private ToolStripMenuItem tsmiKonyvelt;
        private ToolStripMenuItem tsmiFeldolgozatlan;
        private Label label1;
        private Label label2;
        private Button btnTechnikaiMuveletek;
        private Button btnExport;
        private ContextMenuStrip cmsTechnikaiMuveletek;
        private ToolStripMenuItem tsmiAllapotModositasaKonyveltrolToroltre;
        private ContextMenuStrip cmsExport;
        private ToolStripMenuItem tsmiMentesCsvFajlba;
        private ToolStripMenuItem tsmiMentesXmlFajlba;
        private ToolStripMenuItem tsmiSzamlakTorlese;
        private ToolStripMenuItem tsmiTorolt;
        private ToolStripMenuItem tsmiToroltAllapotuSzamlakXmlTartalmanakTorlese;
        private Label label3;
        private ToolTip toolTip1;
        private FlowLayoutPanel flowLayoutPanel5;
        private Label lblAllapotSzurok;

        #endregion UI

        #endregion Windows Form Designer generated code
    }
}
