/*
 * Lets the user query incoming-invoice digests for a date range from the NAV Online Számla
 * service, choose invoices in a grid, and download their full data. The digest step splits the
 * range into windows of at most 35 days, pages through each window's responses, and fills the
 * grid; each row's Tag keeps its digest, which the download step later reads to build a data
 * request. Each downloaded invoice is saved to the database and added to the invoiceDataList and
 * letoltottXmlek lists that the constructor receives from the caller. Those lists are left for
 * whoever handles InvoiceProcessingEvent, which is raised when the user leaves with Tovább. The
 * digest step must run before the download step, because only the grid rows link the two. Both
 * network steps share one CancellationTokenSource, which the Leállítás button cancels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Konverter.Core;
using Konverter.NavOnlineSzamla3;
using Konverter.Semak.NavOnlineSzamlaSema3;
using log4net;
using XmlDocument = System.Xml.XmlDocument;

namespace Konverter.Caldarel
{
  public partial class SzamlakLetolteseForm : Form
  {
    /// <summary>
    /// Raised once, with no arguments, when the user leaves through Tovább; subscribers read the
    /// lists passed to the constructor.
    /// </summary>
    public delegate void InvoiceProcessingEventHandler();

    private static readonly ILog                                               log              = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    private readonly        Ceg                                                ceg;
    /// <summary>
    /// Owned by the caller; cleared at the start of each digest query and filled with deserialized
    /// invoice data objects of the version 2 or version 3 schema.
    /// </summary>
    private readonly        List<object>                                       invoiceDataList;
    /// <summary>
    /// Owned by the caller; receives the decoded invoice XML text of each invoice downloaded and
    /// saved without error, in the same order as invoiceDataList.
    /// </summary>
    private readonly        List<string>                                       letoltottXmlek;
    /// <summary>
    /// Digests kept from the last query, deduplicated unless the load-all checkbox is checked;
    /// FeltoltDataGridView builds one grid row from each.
    /// </summary>
    private readonly        List<InvoiceDigestType>                            szamlaKivonatok  = new List<InvoiceDigestType>();
    /// <summary>
    /// Raw XML of every digest response page, kept only so BtnExport_Click can write them to files.
    /// </summary>
    private readonly        List<string>                                       xmlSzamlaKivonatok = new List<string>();
    /// <summary>
    /// Replaced with a new source at the start of each network operation, so Leállítás cancels only
    /// the one running now.
    /// </summary>
    private                 CancellationTokenSource                            cancellationTokenSource;
    /// <summary>
    /// szall, besz, kulbesz and nf are only read by RogzitveKonyvelesben, which joins them to find
    /// out whether an invoice is already recorded in the bookkeeping data.
    /// </summary>
    private readonly        DataTable                                          szall;
    private readonly        DataTable                                          besz;
    private readonly        DataTable                                          kulbesz;
    private readonly        DataTable                                          nf;
    /// <summary>
    /// Reused for every invoice request in LetoltSzamlak; it measures the time from sending the
    /// request until the response arrives.
    /// </summary>
    private readonly        Stopwatch                                          stopperOra       = new Stopwatch();

    public event InvoiceProcessingEventHandler InvoiceProcessingEvent;

    /// <summary>
    /// Only ceg and the two lists are checked for null; the four tables are stored as given.
    /// </summary>
    public SzamlakLetolteseForm(Ceg ceg, List<object> invoiceDataList, List<string> letoltottXmlek, DataTable szall, DataTable besz, DataTable kulbesz, DataTable nf)
    {
      this.InitializeComponent();
      log.Info(this.GetType().Name + " megnyitása");

      this.ceg = ceg ?? throw new ArgumentNullException("ceg");
      this.invoiceDataList = invoiceDataList ?? throw new ArgumentNullException("invoiceDataList");
      this.letoltottXmlek = letoltottXmlek ?? throw new ArgumentNullException("letoltottXmlek");

      this.szall = szall;
      this.besz = besz;
      this.kulbesz = kulbesz;
      this.nf = nf;

      this.toolStripStatusLabel.Text = string.Empty;
      // The default range runs from the first day of the current month to yesterday, or to today
      // if today is the first. On the 15th, for example, it covers the 1st to the 14th.
      this.dtpTol.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
      this.dtpIg.Value = DateTime.Now.Day == 1 ? DateTime.Now : DateTime.Now.AddDays(-1);

      // Every extra column is shown only in test mode, with an italic header that marks it as a
      // diagnostic column.
      this.dgvLetoltendoSzamlak.DoubleBuffered(true);

      this.btnSzamlaKivonatExport.Visible = Program.tesztMod;

      this.letoltveOszlop.Visible = Program.tesztMod;
      this.letoltveOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.adoszamOszlop.Visible = Program.tesztMod;
      this.adoszamOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.csoportTagAdoszamOszlop.Visible = Program.tesztMod;
      this.csoportTagAdoszamOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.tranzakcioAzonositoOszlop.Visible = Program.tesztMod;
      this.tranzakcioAzonositoOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.szamlaMuveletOszlop.Visible = Program.tesztMod;
      this.szamlaMuveletOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.szamlaTipusOszlop.Visible = Program.tesztMod;
      this.szamlaTipusOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);

      this.cbxMindenSzamlaBetoltese.Visible = Program.tesztMod;

      this.lblSzamlakSzama.Visible = Program.tesztMod;

      this.valaszidoOszlop.Visible = Program.tesztMod;
      this.valaszidoOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
      this.valaszidoOszlop.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
    }

    /// <summary>
    /// The two pickers keep the rule start &lt;= end: moving the start past the end pulls the end
    /// up to match. The handler this triggers on dtpIg then finds the two equal and does nothing,
    /// so the calls do not recurse.
    /// </summary>
    private void DtpTol_ValueChanged(object sender, EventArgs e)
    {
      if (this.dtpTol.Value > this.dtpIg.Value)
      {
        this.dtpIg.Value = this.dtpTol.Value;
      }
    }

    /// <summary>
    /// The mirror rule: moving the end before the start pulls the start down to match.
    /// </summary>
    private void DtpIg_ValueChanged(object sender, EventArgs e)
    {
      if (this.dtpTol.Value > this.dtpIg.Value)
      {
        this.dtpTol.Value = this.dtpIg.Value;
      }
    }

    /// <summary>
    /// Runs a new digest query. It clears the results of earlier runs, including the caller's
    /// lists, disables the inputs while the query runs, and fills the grid only when at least one
    /// digest was kept. Each catch branch re-enables the controls. Only the cancellation branch
    /// leaves the download button enabled, even if nothing was loaded.
    /// </summary>
    private async void BtnSzamlakKivonatosLekerese_ClickAsync(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        this.toolStripStatusLabel.Text = "Számlák kivonatos letöltése ...";

        this.SetEnabledOrDisabledControls(state: false);
        this.szamlaKivonatok.Clear();
        // These lists belong to the caller, so a new query also throws away invoices downloaded in
        // an earlier round that Tovább has not yet handed on.
        this.invoiceDataList.Clear();
        this.letoltottXmlek.Clear();
        this.dgvLetoltendoSzamlak.Rows.Clear();
        this.btnTovabb.Enabled = false;
        this.cancellationTokenSource = new CancellationTokenSource();

        await this.LetoltSzamlakatKivonatosan(this.cancellationTokenSource.Token);

        // With no digests there is nothing to download, so the download button stays disabled
        // although the other controls come back.
        if (this.szamlaKivonatok.Count != 0)
        {
          this.FeltoltDataGridView();
          this.SetEnabledOrDisabledControls(state: true);
        }
        else
        {
          this.SetEnabledOrDisabledControls(state: true);
          this.btnSzamlakLetoltese.Enabled = false;
        }
      }
      catch (HttpRequestException ex)
      {
        log.Error(ex.ToString());
        SegedProgramok.MegjelenitErrorMsgBox(ex.Message);

        this.SetEnabledOrDisabledControls(state: true);
        this.btnSzamlakLetoltese.Enabled = false;
      }
      catch (OperationCanceledException ex)
      {
        log.Error(ex.ToString());
        SegedProgramok.MegjelenitWarningMsgBox(ex.Message);

        this.SetEnabledOrDisabledControls(state: true);
      }
      catch (Exception ex)
      {
        log.Error(ex.ToString());
        SegedProgramok.MegjelenitErrorMsgBox(ex.Message);

        this.SetEnabledOrDisabledControls(state: true);
        this.btnSzamlakLetoltese.Enabled = false;
      }
      finally
      {
        this.Cursor = Cursors.Default;
        this.toolStripStatusLabel.Text = string.Empty;
        this.nevOszlop.SortMode = DataGridViewColumnSortMode.Automatic;
        this.kibocsatasDatumaOszlop.SortMode = DataGridViewColumnSortMode.Automatic;
        this.btnTovabb.Enabled = true;
      }
    }

    /// <summary>
    /// Downloads the checked rows. While the loop runs, the selection column is read-only so the
    /// set of rows cannot change. An HttpRequestException from sending a request ends the whole
    /// loop, whereas other per-row failures are handled inside LetoltSzamlak.
    /// </summary>
    private async void BtnSzamlakLetoltese_Click(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        this.SetEnabledOrDisabledControls(state: false);
        this.dgvLetoltendoSzamlak.Columns[this.selectedInvoiceColumn.Index].ReadOnly = true;
        this.nevOszlop.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.kibocsatasDatumaOszlop.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.cancellationTokenSource = new CancellationTokenSource();

        await this.LetoltSzamlak(this.cancellationTokenSource.Token);
      }
      catch (HttpRequestException ex)
      {
        log.Error(ex.ToString());
        SegedProgramok.MegjelenitErrorMsgBox(ex.Message);
      }
      catch (OperationCanceledException ex)
      {
        log.Error(ex.ToString());
        SegedProgramok.MegjelenitWarningMsgBox(ex.Message);
      }
      finally
      {
        this.SetEnabledOrDisabledControls(state: true);
        this.Cursor = Cursors.Default;

        // Lets the user tick again every row whose Letöltve flag is still false, so a failed
        // invoice can be retried with another click.
        foreach (DataGridViewRow r in this.dgvLetoltendoSzamlak.Rows)
        {
          if (!(bool)r.Cells[this.letoltveOszlop.Index].Value)
            r.Cells[this.selectedInvoiceColumn.Index].ReadOnly = false;
        }
      }
    }

    /// <summary>
    /// Has no effect before the first network operation, because the source is still null then.
    /// </summary>
    private void BtnLeallitas_Click(object sender, EventArgs e)
    {
      this.cancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// The event fires before the form closes, so subscribers still see a live form and the filled
    /// lists.
    /// </summary>
    private void BtnTovabb_Click(object sender, EventArgs e)
    {
      log.Info(this.GetType().Name + " bezárva");

      this.InvoiceProcessingEvent?.Invoke();
      this.BezarForm();
    }

    /// <summary>
    /// Blocks every close request, including Alt+F4. The form closes only through BezarForm, which
    /// unhooks this handler first.
    /// </summary>
    private void SzamlakLetolteseNavOnlineSzamlaRendszerbolForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = true;
    }

    /// <summary>
    /// Keyboard shortcuts that mirror the button labels. They go through PerformClick, which does
    /// nothing on a disabled button, so a shortcut cannot start an operation the UI has turned off.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == (Keys.S | Keys.Control))
      {
        this.btnSzamlakKivonatosLekerese.PerformClick();
        return true;
      }

      if (keyData == (Keys.L | Keys.Control))
      {
        this.btnSzamlakLetoltese.PerformClick();
        return true;
      }

      if (keyData == (Keys.X | Keys.Control))
      {
        this.btnLeallitas.PerformClick();
        return true;
      }

      if (keyData == Keys.Escape)
      {
        this.btnTovabb.PerformClick();
        return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Sends digest queries window by window and page by page, and appends the kept digests to
    /// szamlaKivonatok. A non-OK response is parsed as a NAV error and thrown as a plain Exception,
    /// which ends the whole query.
    /// </summary>
    private async Task LetoltSzamlakatKivonatosan(CancellationToken token)
    {
      using (HttpClient kliens = new HttpClient())
      {
        kliens.BaseAddress = new Uri(Configurations.NAV_ALAP_URL);

        NavOnlineSzamla3KeresFactory keresFactory = new NavOnlineSzamla3KeresFactory(this.ceg);

        this.xmlSzamlaKivonatok.Clear();

        DateTime reszIdoszakKezdete = this.dtpTol.Value;
        // Each window spans at most 35 calendar days, from its start to start+34, and is cut off
        // at the end date. From Jan 1 to Mar 15 of a non-leap year the windows are Jan 1–Feb 4,
        // Feb 5–Mar 11 and Mar 12–Mar 15; the next start, Mar 16, ends the loop.
        DateTime reszIdoszakVege = reszIdoszakKezdete.AddDays(34) > this.dtpIg.Value ? this.dtpIg.Value : reszIdoszakKezdete.AddDays(34);

        while (reszIdoszakKezdete <= this.dtpIg.Value)
        {
          // Pages are numbered from 1. The total starts at 1 so that the first page is always
          // requested, and is then replaced by availablePage from each response.
          int aktualisLapSzam = 1;
          int osszesLapszam = 1;

          do
          {
            QueryInvoiceDigestRequest requestDto = keresFactory.GetQueryInvoiceDigestRequest(reszIdoszakKezdete, reszIdoszakVege, aktualisLapSzam);

            string requestXml = SegedProgramok.Serialize(requestDto);

            using (StringContent content = new StringContent(requestXml, Encoding.UTF8, "application/xml"))
            using (HttpResponseMessage responseMessage = await kliens.PostAsync(Configurations.QUERY_INVOICE_DIGEST_RESOURCE_V3, content, token))
            {
              if (responseMessage.StatusCode == HttpStatusCode.OK)
              {
                string responseXml = await responseMessage.Content.ReadAsStringAsync();

                QueryInvoiceDigestResponse responseDTO = SegedProgramok.Deserialize<QueryInvoiceDigestResponse>(responseXml);

                // The total is read before the null check below, so a page with no digests still
                // sets the count, but the break then ends the paging of this window at once.
                osszesLapszam = responseDTO.invoiceDigestResult.availablePage;

                this.xmlSzamlaKivonatok.Add(responseXml);

                // This break leaves the paging do-loop for the current window, skipping the status
                // update; the outer loop moves on to the next window.
                if (responseDTO.invoiceDigestResult.invoiceDigest == null)
                  break;

                foreach (InvoiceDigestType szamlaKivonat in responseDTO.invoiceDigestResult.invoiceDigest)
                {
                  // When load-all is checked, every digest is kept, duplicates and entries without
                  // a transaction ID included. Otherwise a digest needs a non-blank transactionId,
                  // and the same pair of transaction ID and invoice number must not have been kept
                  // before. Without load-all, digests with no transaction ID never reach the grid.
                  if (this.cbxMindenSzamlaBetoltese.Checked)
                  {
                    this.szamlaKivonatok.Add(szamlaKivonat);
                  }
                  else if (!string.IsNullOrWhiteSpace(szamlaKivonat.transactionId) && !this.szamlaKivonatok.Any(sz => sz.transactionId == szamlaKivonat.transactionId && sz.invoiceNumber == szamlaKivonat.invoiceNumber))
                  {
                    this.szamlaKivonatok.Add(szamlaKivonat);
                  }

                  // Updated for each digest in the page, kept or not, so the label always shows
                  // the current count.
                  this.lblSzamlakSzama.Text = $"Számlák száma: {this.szamlaKivonatok.Count}";
                }
              }
              else
              {
                string xml = await responseMessage.Content.ReadAsStringAsync();
                GeneralErrorResponse errorResponseDTO = SegedProgramok.Deserialize<GeneralErrorResponse>(xml);

                throw new Exception(errorResponseDTO.result.message);
              }
            }

            this.toolStripStatusLabel.Text = $"{aktualisLapSzam}/{osszesLapszam} letöltve...";
          }
          while (++aktualisLapSzam <= osszesLapszam);

          // The next window starts on the day after the previous window ended, so windows neither
          // overlap nor leave gaps.
          reszIdoszakKezdete = reszIdoszakVege.AddDays(1);
          reszIdoszakVege = reszIdoszakKezdete.AddDays(34) > this.dtpIg.Value ? this.dtpIg.Value : reszIdoszakKezdete.AddDays(34);
        }
      }
    }

    /// <summary>
    /// Switches the range pickers and the query, download and Tovább buttons together. Leállítás
    /// stays enabled so a running operation can always be cancelled.
    /// </summary>
    private void SetEnabledOrDisabledControls(bool state)
    {
      this.dtpTol.Enabled = state;
      this.dtpIg.Enabled = state;
      this.btnSzamlakKivonatosLekerese.Enabled = state;
      this.btnSzamlakLetoltese.Enabled = state;
      this.btnTovabb.Enabled = state;
    }

    /// <summary>
    /// Rebuilds the grid from szamlaKivonatok. Rows are collected in a list and added in one
    /// AddRange call instead of one at a time. A row starts ticked unless a matching invoice
    /// already exists among the company's stored incoming XMLs; such a row is greyed out, locked
    /// and marked as downloaded.
    /// </summary>
    private void FeltoltDataGridView()
    {
      this.dgvLetoltendoSzamlak.Rows.Clear();

      List<DataGridViewRow> ujSorok = new List<DataGridViewRow>();

      foreach (InvoiceDigestType szamlaKivonat in this.szamlaKivonatok)
      {
        DataGridViewRow r = (DataGridViewRow)this.dgvLetoltendoSzamlak.RowTemplate.Clone();
        r.CreateCells(this.dgvLetoltendoSzamlak);

        r.Cells[this.selectedInvoiceColumn.Index].Value = true;
        r.Cells[this.szamlaszamOszlop.Index].Value = szamlaKivonat.invoiceNumber;
        r.Cells[this.nevOszlop.Index].Value = szamlaKivonat.supplierName;
        r.Cells[this.kibocsatasDatumaOszlop.Index].Value = szamlaKivonat.invoiceIssueDate.ToString("yyyy.MM.dd");
        r.Cells[this.teljesitesDatumaOszlop.Index].Value = szamlaKivonat.invoiceDeliveryDateSpecified ? szamlaKivonat.invoiceDeliveryDate.ToString("yyyy.MM.dd") : string.Empty;

        // The gross total is shown only when net, VAT and currency are all present and the digest
        // has no batch index. HUF is rounded to whole units away from zero, so 1270.50 becomes
        // 1271 HUF. Other currencies use Math.Round with two decimals and its default to-even
        // rule, so 10.005 EUR becomes 10.00 EUR.
        if (szamlaKivonat.invoiceNetAmountSpecified && szamlaKivonat.invoiceVatAmountSpecified && szamlaKivonat.currency != null && !szamlaKivonat.batchIndexSpecified)
        {
          decimal bruttoVegosszeg = szamlaKivonat.invoiceNetAmount + szamlaKivonat.invoiceVatAmount;

          bruttoVegosszeg = szamlaKivonat.currency == "HUF" ? Math.Round(bruttoVegosszeg, MidpointRounding.AwayFromZero) : Math.Round(bruttoVegosszeg, 2);

          r.Cells[this.bruttoVegosszegOszlop.Index].Value = bruttoVegosszeg + " " + szamlaKivonat.currency;
        }
        else
        {
          r.Cells[this.bruttoVegosszegOszlop.Index].Value = string.Empty;
        }

        r.Cells[this.letoltveOszlop.Index].Value = false;
        r.Cells[this.adoszamOszlop.Index].Value = szamlaKivonat.supplierTaxNumber;
        r.Cells[this.csoportTagAdoszamOszlop.Index].Value = szamlaKivonat.supplierGroupMemberTaxNumber;
        r.Cells[this.tranzakcioAzonositoOszlop.Index].Value = string.IsNullOrEmpty(szamlaKivonat.transactionId) ? "" : szamlaKivonat.transactionId;

        this.BeallitFizetesModOszlop(szamlaKivonat, r);
        this.BeallitSzamlaTipusOszlop(szamlaKivonat, r);
        this.BeallitSzamlaMuveletOszlop(szamlaKivonat, r);

        // LetoltSzamlak reads the digest back from the Tag; rows without one are skipped there.
        r.Tag = szamlaKivonat;

        ujSorok.Add(r);

        // A stored invoice counts as already downloaded when its invoice number matches and its
        // first eight tax-number characters equal those of the supplier tax number, or equal the
        // group member tax number. If the digest has a transaction ID, an equal stored transaction
        // ID alone is also enough.
        Func<SzamlaXmlAdat, bool> adatPredicate;
        if (string.IsNullOrWhiteSpace(szamlaKivonat.transactionId))
          adatPredicate = i => i.InvoiceNumber == szamlaKivonat.invoiceNumber &&
                               (i.TaxNumber.Substring(0, 8) == szamlaKivonat.supplierTaxNumber.Substring(0, 8) ||
                                i.TaxNumber.Substring(0, 8) == szamlaKivonat.supplierGroupMemberTaxNumber);
        else
          adatPredicate = i => (i.TranzakcioAzonosito == szamlaKivonat.transactionId) || (i.InvoiceNumber == szamlaKivonat.invoiceNumber &&
                               (i.TaxNumber.Substring(0, 8) == szamlaKivonat.supplierTaxNumber.Substring(0, 8) ||
                                i.TaxNumber.Substring(0, 8) == szamlaKivonat.supplierGroupMemberTaxNumber));

        if (this.ceg.BejovoSzamlaXmlek.FirstOrDefault(adatPredicate) != null)
        {
          r.Cells[this.selectedInvoiceColumn.Index].Value = false;
          r.DefaultCellStyle.BackColor = System.Drawing.Color.Gray;
          r.Cells[this.selectedInvoiceColumn.Index].ReadOnly = true;
          r.Cells[this.letoltveOszlop.Index].Value = true;
        }
      }

      this.dgvLetoltendoSzamlak.Rows.AddRange(ujSorok.ToArray());
    }

    /// <summary>
    /// Digest values with no case here leave the cell empty; this holds for both grid-label helpers
    /// that follow.
    /// </summary>
    private void BeallitSzamlaMuveletOszlop(InvoiceDigestType szamlaKivonat, DataGridViewRow sor)
    {
      switch (szamlaKivonat.invoiceOperation)
      {
        case ManageInvoiceOperationType.CREATE:
          sor.Cells[this.szamlaMuveletOszlop.Index].Value = "EREDETI";
          break;
        case ManageInvoiceOperationType.MODIFY:
          sor.Cells[this.szamlaMuveletOszlop.Index].Value = "MÓDOSÍTÓ";
          break;
        case ManageInvoiceOperationType.STORNO:
          sor.Cells[this.szamlaMuveletOszlop.Index].Value = "SZTORNÓ";
          break;
      }
    }

    private void BeallitSzamlaTipusOszlop(InvoiceDigestType szamlaKivonat, DataGridViewRow sor)
    {
      switch (szamlaKivonat.invoiceCategory)
      {
        case InvoiceCategoryType.NORMAL:
          sor.Cells[this.szamlaTipusOszlop.Index].Value = "NORMÁL";
          break;
        case InvoiceCategoryType.SIMPLIFIED:
          sor.Cells[this.szamlaTipusOszlop.Index].Value = "EGYSZERŰSÍTETT";
          break;
        case InvoiceCategoryType.AGGREGATE:
          sor.Cells[this.szamlaTipusOszlop.Index].Value = "GYŰJTŐ";
          break;
      }
    }

    /// <summary>
    /// An unspecified payment method gives an empty cell, and a specified value with no case here
    /// leaves the cell unset.
    /// </summary>
    private void BeallitFizetesModOszlop(InvoiceDigestType szamlaKivonat, DataGridViewRow sor)
    {
      if (szamlaKivonat.paymentMethodSpecified)
      {
        switch (szamlaKivonat.paymentMethod)
        {
          case PaymentMethodType.TRANSFER:
            sor.Cells[this.fizetesiModOszlop.Index].Value = "banki utalás";
            break;
          case PaymentMethodType.CASH:
            sor.Cells[this.fizetesiModOszlop.Index].Value = "készpénz";
            break;
          case PaymentMethodType.CARD:
            sor.Cells[this.fizetesiModOszlop.Index].Value = "bankkártya";
            break;
          case PaymentMethodType.VOUCHER:
            sor.Cells[this.fizetesiModOszlop.Index].Value = "utalvány";
            break;
          case PaymentMethodType.OTHER:
            sor.Cells[this.fizetesiModOszlop.Index].Value = "egyéb";
            break;
        }
      }
      else
      {
        sor.Cells[this.fizetesiModOszlop.Index].Value = string.Empty;
      }
    }

    /// <summary>
    /// For each ticked row with a digest in its Tag, sends an invoice data request and records the
    /// outcome on the row: green for success, pink for errors or unsupported versions, yellow for a
    /// timeout. User cancellation is the only failure that stops the loop from inside this method.
    /// </summary>
    private async Task LetoltSzamlak(CancellationToken token)
    {
      using (HttpClient kliens = new HttpClient())
      {
        kliens.BaseAddress = new Uri(Configurations.NAV_ALAP_URL);

        NavOnlineSzamla3KeresFactory requestFactory = new NavOnlineSzamla3KeresFactory(this.ceg);

        foreach (DataGridViewRow r in this.dgvLetoltendoSzamlak.Rows)
        {
          if (!(r.Tag is InvoiceDigestType szamlaKivonat))
            continue;

          if ((bool)r.Cells[this.selectedInvoiceColumn.Index].Value)
          {
            QueryInvoiceDataRequest requestDto = requestFactory.GetQueryInvoiceDataRequest(szamlaKivonat.invoiceNumber, szamlaKivonat.supplierTaxNumber);
            string requestXml = SegedProgramok.Serialize(requestDto);

            try
            {
              // Restart clears the time left from the previous invoice, so each row's figure
              // covers only its own request.
              this.stopperOra.Restart();

              using (StringContent content = new StringContent(requestXml, Encoding.UTF8, "application/xml"))
              using (HttpResponseMessage response = await kliens.PostAsync(Configurations.QUERY_INVOICE_DATA_RESOURCE_V3, content, token))
              {
                // Failures while reading, parsing, decoding or saving are caught per row, so one
                // bad invoice does not stop the others.
                try
                {
                  this.stopperOra.Stop();
                  string xml = await response.Content.ReadAsStringAsync();

                  if (response.StatusCode == HttpStatusCode.OK)
                  {
                    QueryInvoiceDataResponse responseDTO = SegedProgramok.Deserialize<QueryInvoiceDataResponse>(xml);
                    string szamlaAdat;

                    // The invoice payload arrives as bytes; when the compressed flag is set it
                    // goes through SegedProgramok.Unzip, otherwise it is read as UTF-8 text.
                    if (responseDTO.invoiceDataResult.compressedContentIndicator)
                      szamlaAdat = SegedProgramok.Unzip(responseDTO.invoiceDataResult.invoiceData);
                    else
                      szamlaAdat = Encoding.UTF8.GetString(responseDTO.invoiceDataResult.invoiceData);

                    switch (responseDTO.invoiceDataResult.auditData.originalRequestVersion)
                    {
                      case OriginalRequestVersionType.Item10:
                      case OriginalRequestVersionType.Item11:

                        // The continue moves to the next row, so these invoices are neither saved
                        // nor added to any list, and their checkbox stays ticked and editable.
                        r.Cells[this.uzenetOszlop.Index].Value = "1.0-ás vagy 1.1-es adatszolgáltatással beküldött számla feldolgozása nem lehetséges!";
                        r.DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;

                        continue;
                      case OriginalRequestVersionType.Item20:

                        // The list receives objects of two different schema types, depending on
                        // the original submission version, which is why it is typed as object. The
                        // invoice is saved first, so a failed save adds it to neither list.
                        this.MentAdatbazisba(szamlaKivonat, szamlaAdat, LetoltottXmlVerzio.NAV20);
                        this.invoiceDataList.Add(SegedProgramok.Deserialize<Semak.NavOnlineSzamlaSema2.InvoiceData>(szamlaAdat));

                        break;
                      case OriginalRequestVersionType.Item30:

                        // Version 3.0 data is saved and parsed like the 2.0 branch, but against
                        // the version 3 schema.
                        this.MentAdatbazisba(szamlaKivonat, szamlaAdat, LetoltottXmlVerzio.NAV30);
                        this.invoiceDataList.Add(SegedProgramok.Deserialize<Semak.NavOnlineSzamlaSema3.InvoiceData>(szamlaAdat));

                        break;
                    }

                    // Reached after a save in the 2.0 or 3.0 branch. Clearing the tick and locking
                    // the cell keeps a later click from downloading the same invoice again.
                    this.letoltottXmlek.Add(szamlaAdat);

                    r.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    r.Cells[this.selectedInvoiceColumn.Index].Value = false;
                    r.Cells[this.selectedInvoiceColumn.Index].ReadOnly = true;
                    r.Cells[this.uzenetOszlop.Index].Value = "A számla letöltése sikeres!";
                    r.Cells[this.letoltveOszlop.Index].Value = true;
                    r.Cells[this.valaszidoOszlop.Index].Value = this.stopperOra.ElapsedMilliseconds.ToString() + " ms";

                    log.Info($"{szamlaKivonat.invoiceNumber} - válaszidő: {this.stopperOra.ElapsedMilliseconds}");
                  }
                  else
                  {
                    // A non-OK status is parsed as a NAV error and only its message is shown on
                    // the row; the row stays ticked.
                    GeneralErrorResponse errorResponse = SegedProgramok.Deserialize<GeneralErrorResponse>(xml);
                    r.Cells[this.uzenetOszlop.Index].Value = errorResponse.result.message;
                    r.DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                  }
                }
                catch (Exception ex)
                {
                  log.Error(ex.ToString());
                  r.Cells[this.uzenetOszlop.Index].Value = ex.Message;
                  r.DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                }
                finally
                {
                  this.stopperOra.Stop();
                }
              }
            }
            catch (TaskCanceledException ex)
            {
              if (token.IsCancellationRequested)
              {
                throw ex;
              }

              r.Cells[this.uzenetOszlop.Index].Value = "Nem érkezett válasz a NAV rendszeréből!";
              r.DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
            }
          }
        }
      }
    }

    /// <summary>
    /// Unhooking the FormClosing guard first is what makes Close succeed; without it the guard
    /// would cancel the close.
    /// </summary>
    private void BezarForm()
    {
      this.FormClosing -= this.SzamlakLetolteseNavOnlineSzamlaRendszerbolForm_FormClosing;
      this.Close();
    }

    /// <summary>
    /// Stores one downloaded invoice at once, with its own SaveChanges call per invoice. The tax
    /// number is cut to its first eight characters, from the group member number when one is
    /// present and otherwise from the supplier number. The status depends on whether the
    /// bookkeeping tables already hold the invoice.
    /// </summary>
    private void MentAdatbazisba(InvoiceDigestType szamlaKivonat, string xml, LetoltottXmlVerzio letoltottXmlVerzio)
    {
      // Missing net or VAT gives zero, and a batch-indexed digest also stores zero below, matching
      // the blank gross total shown in the grid.
      decimal grossAmount = szamlaKivonat.invoiceNetAmountSpecified && szamlaKivonat.invoiceVatAmountSpecified ?
        szamlaKivonat.invoiceNetAmount + szamlaKivonat.invoiceVatAmount : decimal.Zero;

      string taxNumber = string.IsNullOrWhiteSpace(szamlaKivonat.supplierGroupMemberTaxNumber) ? szamlaKivonat.supplierTaxNumber.Substring(0, 8) :
        szamlaKivonat.supplierGroupMemberTaxNumber.Substring(0, 8);
      SzamlaXmlAdatAllapot status = this.RogzitveKonyvelesben(taxNumber, szamlaKivonat.invoiceNumber) ? SzamlaXmlAdatAllapot.Konyvelve : SzamlaXmlAdatAllapot.LetoltveNemKonyvelhetoKesobb;

      SzamlaXmlAdat invoiceXmlData = new SzamlaXmlAdat
      {
        InvoiceNumber = szamlaKivonat.invoiceNumber,
        TaxNumber = taxNumber,
        Name = szamlaKivonat.supplierName,
        DeliveryDate = szamlaKivonat.invoiceDeliveryDate,
        IssueDate = szamlaKivonat.invoiceIssueDate,
        GrossAmount = szamlaKivonat.batchIndexSpecified ? decimal.Zero : grossAmount,
        Currency = szamlaKivonat.currency,
        Xml = Encoding.UTF8.GetBytes(xml),
        XmlVersion = letoltottXmlVerzio,
        Status = status,
        Company = this.ceg,
        TranzakcioAzonosito = szamlaKivonat.transactionId ?? ""
      };

      BeallitSzamlaMuvelet(szamlaKivonat, invoiceXmlData);
      BeallitSzamlaTipus(szamlaKivonat, invoiceXmlData);
      BeallitFizetesMod(szamlaKivonat, invoiceXmlData);

      KonverterContext.GetDb().BejovoSzamlaXmlAdatok.Add(invoiceXmlData);
      KonverterContext.GetDb().SaveChanges();
    }

    /// <summary>
    /// Values with no case here leave SzamlaTipus at whatever the new SzamlaXmlAdat holds; the same
    /// applies to the operation helper below.
    /// </summary>
    private static void BeallitSzamlaTipus(InvoiceDigestType szamlaKivonat, SzamlaXmlAdat invoiceXmlData)
    {
      switch (szamlaKivonat.invoiceCategory)
      {
        case InvoiceCategoryType.NORMAL:
          invoiceXmlData.SzamlaTipus = SzamlaTipusa.NORMAL;
          break;
        case InvoiceCategoryType.SIMPLIFIED:
          invoiceXmlData.SzamlaTipus = SzamlaTipusa.EGYSZERUSITETT;
          break;
        case InvoiceCategoryType.AGGREGATE:
          invoiceXmlData.SzamlaTipus = SzamlaTipusa.GYUJTO;
          break;
      }
    }

    private static void BeallitSzamlaMuvelet(InvoiceDigestType szamlaKivonat, SzamlaXmlAdat invoiceXmlData)
    {
      switch (szamlaKivonat.invoiceOperation)
      {
        case ManageInvoiceOperationType.CREATE:
          invoiceXmlData.SzamlaMuvelet = SzamlaMuveletTipus.EREDETI_SZAMLA;
          break;
        case ManageInvoiceOperationType.MODIFY:
          invoiceXmlData.SzamlaMuvelet = SzamlaMuveletTipus.MODOSITO_SZAMLA;
          break;
        case ManageInvoiceOperationType.STORNO:
          invoiceXmlData.SzamlaMuvelet = SzamlaMuveletTipus.SZTORNO_SZAMLA;
          break;
      }
    }

    /// <summary>
    /// Unlike the grid column, which stays empty, an unspecified payment method is stored as
    /// UTALAS.
    /// </summary>
    private static void BeallitFizetesMod(InvoiceDigestType szamlaKivonat, SzamlaXmlAdat invoiceXmlData)
    {
      if (szamlaKivonat.paymentMethodSpecified)
      {
        switch (szamlaKivonat.paymentMethod)
        {
          case PaymentMethodType.TRANSFER:
            invoiceXmlData.FizetesMod = FizetesModTipus.UTALAS;
            break;
          case PaymentMethodType.CASH:
            invoiceXmlData.FizetesMod = FizetesModTipus.KESZPENZ;
            break;
          case PaymentMethodType.CARD:
            invoiceXmlData.FizetesMod = FizetesModTipus.KARTYA;
            break;
          case PaymentMethodType.VOUCHER:
            invoiceXmlData.FizetesMod = FizetesModTipus.UTALVANY;
            break;
          case PaymentMethodType.OTHER:
            invoiceXmlData.FizetesMod = FizetesModTipus.EGYEB;
            break;
        }
      }
      else
      {
        invoiceXmlData.FizetesMod = FizetesModTipus.UTALAS;
      }
    }

    /// <summary>
    /// Builds the pairs of supplier tax number and invoice number known to the bookkeeping data,
    /// then looks for an exact match. The base set joins szall to besz on vsz. For UJEGYKE and
    /// WUJEGYKE it also joins kulbesz the same way, and nf via Nfvsz equal to "S" followed by
    /// szall's vsz. The joins are lazy and the search stops at the first match.
    /// </summary>
    private bool RogzitveKonyvelesben(string adotorzsszam, string szamlaszam)
    {
      var adatok = this.szall.AsEnumerable()
                                                        .Join(this.besz.AsEnumerable(),
                                                              szallRow => szallRow.Field<string>("vsz"),
                                                              beszRow => beszRow.Field<string>("vsz"),
                                                              (szallRow, beszRow) => new { Adoszam = szallRow.Field<string>("adoszam"), Szamlaszam = beszRow.Field<string>("szallszam") });

      if (this.ceg.Konyveloprogram == KonyveloprogramTipus.UJEGYKE || this.ceg.Konyveloprogram == KonyveloprogramTipus.WUJEGYKE)
      {
        var kulsoAdatok = this.szall.AsEnumerable()
                                                                    .Join(this.kulbesz.AsEnumerable(),
                                                                          szallRow => szallRow.Field<string>("vsz"),
                                                                          kulbeszRow => kulbeszRow.Field<string>("vsz"),
                                                                          (szallRow, kulbeszRow) => new { Adoszam = szallRow.Field<string>("adoszam"), Szamlaszam = kulbeszRow.Field<string>("szallszam") });

        adatok = adatok.Concat(kulsoAdatok);

        var nyilvantartottAdatok = this.szall.AsEnumerable().Join(this.nf.AsEnumerable(),
            szallRow => "S" + szallRow.Field<string>("vsz"),
            nfRow => nfRow.Field<string>("Nfvsz"),
            (szallRow, nfRow) => new { Adoszam = szallRow.Field<string>("adoszam"), Szamlaszam = nfRow.Field<string>("bizszam") });
        adatok = adatok.Concat(nyilvantartottAdatok);
      }

      foreach (var adat in adatok)
      {
        // Only the first eight characters of the stored tax number are compared. A stored value of
        // "12345678-2-41" matches "12345678", and values shorter than eight characters or blank
        // fields are skipped.
        if (!string.IsNullOrWhiteSpace(adat.Adoszam) && adat.Adoszam.Length >= 8 && !string.IsNullOrWhiteSpace(adat.Szamlaszam) &&
            adat.Adoszam.Substring(0, 8) == adotorzsszam && adat.Szamlaszam == szamlaszam)

          return true;
      }

      return false;
    }

    /// <summary>
    /// Writes each raw digest response page to the chosen folder as 1.xml, 2.xml and so on, in the
    /// order the pages were received. Each page is loaded into one reused XmlDocument before
    /// saving, and the null XmlResolver keeps that load from fetching external resources. The first
    /// failure stops the export, and files already written stay in the folder.
    /// </summary>
    private void BtnExport_Click(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;

        using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
        {
          if (folderDialog.ShowDialog() == DialogResult.OK)
          {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            int counter = 1;
            foreach (string xml in this.xmlSzamlaKivonatok)
            {
              string fileName = Path.Combine(folderDialog.SelectedPath, $"{counter++}.xml");
              xmlDocument.LoadXml(xml);
              xmlDocument.Save(fileName);
            }
          }
        }
      }
      catch (Exception exception)
      {
        log.Error(exception);
        SegedProgramok.MegjelenitErrorMsgBox("Hiba lépett fel a fájl(ok) mentése során! A hiba további részletei: " + exception.Message);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }
  }
}
