/*
 * Lists invoices in an unbound grid whose columns are created once by the container constructor,
 * while UpdateRows replaces every row from a list of Szamla objects on each call. Each row carries
 * its invoice in Tag and gets a background colour from the invoice's state, and an invoice that
 * can't be processed gets a grey read-only placeholder row. UpdateRows wraps the rebuild in
 * SaveSorting and RestoreSorting, which share the oldSortOrder and oldSortColumn fields, and
 * afterwards reselects and scrolls to the row at the previously selected position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A bejövő számlák megjelenítésére szolgáló tábla.
    /// </summary>
    public class SzamlaDataGridView : DataGridView
    {
        /// <summary>
        /// Assigned only by the container constructor; UpdateRows writes cells through their Index
        /// values, so a grid made with the parameterless constructor can't be filled by UpdateRows.
        /// </summary>
        private readonly DataGridViewCheckBoxColumn skipInvoiceColumn;
        private readonly DataGridViewTextBoxColumn partnerIdColumn;
        private readonly DataGridViewTextBoxColumn nameColumn;
        private readonly DataGridViewTextBoxColumn taxNumberColumn;
        private readonly DataGridViewTextBoxColumn communityTaxNumberColumn;
        private readonly DataGridViewComboBoxColumn invoiceType2Column;
        private readonly DataGridViewTextBoxColumn invoiceNumberColumn;
        private readonly DataGridViewTextBoxColumn netAmountColumn;
        private readonly DataGridViewTextBoxColumn vatAmountColumn;
        private readonly DataGridViewTextBoxColumn grossAmountColumn;
        private readonly DataGridViewTextBoxColumn currencyCodeColumn;
        private readonly DataGridViewTextBoxColumn exchangeRateColumn;
        private readonly DataGridViewTextBoxColumn deliveryDateColumn;
        private readonly DataGridViewTextBoxColumn issueDateColumn;
        private readonly DataGridViewTextBoxColumn fizetesiHataridoOszlop;
        private readonly DataGridViewButtonColumn pdfShowColumn;

        /// <summary>
        /// Applies only to DateTime values; a date cell holding a string, as the payment deadline
        /// and placeholder rows can, is shown as it is.
        /// </summary>
        private const string DATE_FORMAT_STRING = "yyyy.MM.dd";

        /// <summary>
        /// Scratch state written by SaveSorting and read by RestoreSorting within a single
        /// UpdateRows call.
        /// </summary>
        private ListSortDirection oldSortOrder;
        private DataGridViewColumn oldSortColumn;

        public SzamlaDataGridView()
        {
        }

        /// <summary>
        /// A bejövő számlák megjelenítésére szolgáló tábla konstruktor.
        /// </summary>
        public SzamlaDataGridView(System.ComponentModel.IContainer container)
        {
            // Adding the grid to the container ties its disposal to that container.
            container.Add(this);

            // Columns are defined below and cells are filled by UpdateRows, so none are generated
            // from a data source.
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersVisible = false;
            // Whole rows are selected one at a time, which UpdateRows relies on when it reads
            // SelectedRows[0].
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AllowUserToResizeRows = false;
            this.MultiSelect = false;

            this.DoubleBuffered = true;

            // Added first, so it is column 0; UpdateRows places the current cell on this checkbox
            // column when it reselects a row. It is the only editable column apart from the
            // direction combo.
            this.skipInvoiceColumn = new DataGridViewCheckBoxColumn
            {
                Name = "SKIP_INVOICE",
                HeaderText = "*",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.Columns.Add(this.skipInvoiceColumn);
            this.partnerIdColumn = new DataGridViewTextBoxColumn
            {
                Name = "ID",
                HeaderText = "Partner\nkódja",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.partnerIdColumn.DefaultCellStyle.BackColor = Color.Cornsilk;
            this.Columns.Add(this.partnerIdColumn);
            // Fills the spare width but never gets narrower than 150 pixels; together with the
            // issue-date column it is one of the two columns users can sort by clicking the
            // header.
            this.nameColumn = new DataGridViewTextBoxColumn
            {
                Name = "NAME",
                HeaderText = "Cég neve",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 150,
                SortMode = DataGridViewColumnSortMode.Automatic,
            };
            this.Columns.Add(this.nameColumn);
            this.taxNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "TAX_NUMBER",
                HeaderText = "Adószám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.Columns.Add(this.taxNumberColumn);
            // Editable combo whose items are the SzamlaIranya names; UpdateRows writes the enum's
            // ToString(), which matches one of them. Placeholder rows get the literal "B", so it
            // has to stay among those names for the combo cell to accept it.
            this.invoiceType2Column = new DataGridViewComboBoxColumn
            {
                Name = "TYPE2",
                HeaderText = "**",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                FlatStyle = FlatStyle.Popup,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.invoiceType2Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The bold font is derived from the grid's font as it is at construction, and because
            // it is set explicitly later font changes of the grid don't reach this column.
            this.invoiceType2Column.DefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            this.invoiceType2Column.Items.AddRange(Enum.GetNames(typeof(SzamlaIranya)));
            this.Columns.Add(this.invoiceType2Column);
            this.invoiceNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_NUMBER",
                HeaderText = "Számlaszám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.invoiceNumberColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Columns.Add(this.invoiceNumberColumn);
            this.netAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "NET_AMOUNT",
                HeaderText = "Nettó összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,

            };
            this.netAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Groups thousands and shows at most two decimals without trailing zeros: 1234.5
            // appears as 1,234.5, using the current culture's separators; the VAT and gross
            // columns below use the same format.
            this.netAmountColumn.DefaultCellStyle.Format = "#,0.##";
            this.Columns.Add(this.netAmountColumn);
            this.vatAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "VAT_AMOUNT",
                HeaderText = "Áfa összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.vatAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.vatAmountColumn.DefaultCellStyle.Format = "#,0.##";
            this.Columns.Add(this.vatAmountColumn);
            this.grossAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "GROSS_AMOUNT",
                HeaderText = "Bruttó összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.grossAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grossAmountColumn.DefaultCellStyle.Format = "#,0.##";
            this.Columns.Add(this.grossAmountColumn);
            this.currencyCodeColumn = new DataGridViewTextBoxColumn
            {
                Name = "CURRENCY_CODE",
                HeaderText = "Deviza-\nnem",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.currencyCodeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.currencyCodeColumn);
            this.exchangeRateColumn = new DataGridViewTextBoxColumn
            {
                Name = "EXCHANGE_RATE",
                HeaderText = "Árfolyam",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            // No Format is set, so the rate is shown with its default text form.
            this.exchangeRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Columns.Add(this.exchangeRateColumn);
            this.deliveryDateColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_DELIVERY_DATE",
                HeaderText = "Teljesítés",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            // Delivery, issue and payment-deadline columns share DATE_FORMAT_STRING, so a DateTime
            // shows as year, month and day separated by dots.
            this.deliveryDateColumn.DefaultCellStyle.Format = DATE_FORMAT_STRING;
            this.deliveryDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.deliveryDateColumn);
            this.issueDateColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_ISSUE_DATE",
                HeaderText = "Kibocsátás",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.Automatic,
            };
            this.issueDateColumn.DefaultCellStyle.Format = DATE_FORMAT_STRING;
            this.issueDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.issueDateColumn);
            this.fizetesiHataridoOszlop = new DataGridViewTextBoxColumn
            {
                Name = "FIZETESI_HATARIDO",
                HeaderText = "Fizetési határidő",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.fizetesiHataridoOszlop.DefaultCellStyle.Format = DATE_FORMAT_STRING;
            this.fizetesiHataridoOszlop.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.fizetesiHataridoOszlop);
            // Every row's button shows the column's Text "Megtekint" instead of a cell value
            // because UseColumnTextForButtonValue is set; UpdateRows writes nothing to this
            // column.
            this.pdfShowColumn = new DataGridViewButtonColumn
            {
                Name = "PDF_SHOW",
                HeaderText = "Kép",
                Text = "Megtekint",
                UseColumnTextForButtonValue = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.Columns.Add(this.pdfShowColumn);
            // Added last, so it is the rightmost column even though UpdateRows fills it right
            // after the tax number.
            this.communityTaxNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "COMMUNITY_TAX_NUMBER",
                HeaderText = "EU-adószám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            this.Columns.Add(this.communityTaxNumberColumn);
        }

        /// <summary>
        /// Exposes the direction column's Name ("TYPE2") so outside code can recognise that column
        /// without repeating the literal.
        /// </summary>
        public string InvoiceType2ColumnName
        {
            get
            {
                return this.invoiceType2Column.Name;
            }
        }

        /// <summary>
        /// A bejövő számlákat megjelenítő grid oszlopainak frissítése.
        /// </summary>
        public void UpdateRows(List<Szamla> invoices, bool update = true)
        {
            // Position to restore afterwards: the first selected row when update is true and a row
            // is selected, otherwise 0. It is a position in the current display order, so after
            // the rebuild the row at that position is selected, which need not be the same
            // invoice.
            int lastRowIndex = (SelectedRows.Count < 1 || !update) ? 0 : SelectedRows[0].Index;

            // The sort is recorded before Rows.Clear, which resets the grid's SortedColumn, so it
            // can be re-applied after the rebuild.
            this.SaveSorting();

            this.Rows.Clear();

            // Rows are collected here and added in one AddRange call instead of one at a time.
            var rowList = new List<DataGridViewRow>();

            foreach (var invoice in invoices)
            {
                // Cloning RowTemplate keeps the template's settings, and CreateCells(this) gives
                // the row one cell per grid column so the Index lookups below line up.
                DataGridViewRow row = (DataGridViewRow)this.RowTemplate.Clone();
                row.CreateCells(this);
                if (invoice.Feldolgozhato)
                {
                    // The checkbox mirrors the invoice's skip flag; placeholder rows below are
                    // always checked.
                    row.Cells[this.skipInvoiceColumn.Index].Value = invoice.KihagyasraJelolt;                    
                    row.Cells[this.partnerIdColumn.Index].Value = invoice.Szallito.Id;
                    row.Cells[this.nameColumn.Index].Value = invoice.Szallito.Nev;
                    row.Cells[this.taxNumberColumn.Index].Value = invoice.Szallito.FormazottAdoszam;
                    row.Cells[this.communityTaxNumberColumn.Index].Value = invoice.Szallito.KozossegiAdoszam;
                    row.Cells[this.invoiceType2Column.Index].Value = invoice.SzamlaIranya.ToString();
                    row.Cells[this.invoiceNumberColumn.Index].Value = invoice.SzamlaSorszam;
                    row.Cells[this.netAmountColumn.Index].Value = invoice.NettoOsszeg;
                    row.Cells[this.vatAmountColumn.Index].Value = invoice.AfaOsszeg;
                    row.Cells[this.grossAmountColumn.Index].Value = invoice.BruttoOsszeg;
                    row.Cells[this.currencyCodeColumn.Index].Value = invoice.Devizanem;
                    row.Cells[this.exchangeRateColumn.Index].Value = invoice.Arfolyam;
                    row.Cells[this.deliveryDateColumn.Index].Value = invoice.TeljesitesDatuma;
                    row.Cells[this.issueDateColumn.Index].Value = invoice.KibocsatasDatuma;

                    // When no deadline is specified the cell gets an empty string instead of a
                    // date.
                    if (invoice.FizetesiHataridoSpecifikalva)
                    {
                        row.Cells[this.fizetesiHataridoOszlop.Index].Value = invoice.FizetesiHatarido;
                    }
                    else
                    {
                        row.Cells[this.fizetesiHataridoOszlop.Index].Value = "";
                    }

                    // Tag holds the invoice so code working with a row can get back to its Szamla;
                    // placeholder rows set it too.
                    row.Tag = invoice;

                    // Colour priority: magenta whenever AnalitikaEsKonyvelesElter is true,
                    // whatever the balance; otherwise yellow for any non-zero Kontir.Egyenleg such
                    // as 0.01 or -5, and white only at exactly zero.
                    if (invoice.AnalitikaEsKonyvelesElter)
                        row.DefaultCellStyle.BackColor = Color.Magenta;
                    else
                    {
                        if (invoice.Kontir.Egyenleg != decimal.Zero)
                            row.DefaultCellStyle.BackColor = Color.Yellow;
                        else
                            row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    // Placeholder for an invoice that isn't processable: read-only, grey and
                    // marked for skipping, with only the invoice number and issue date carried
                    // over, zero amounts, blank texts and the payment-deadline cell left unset.
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = Color.Gray;
                    row.Cells[this.skipInvoiceColumn.Index].Value = true;                    
                    row.Cells[this.partnerIdColumn.Index].Value = string.Empty;
                    row.Cells[this.nameColumn.Index].Value = string.Empty;
                    row.Cells[this.taxNumberColumn.Index].Value = string.Empty;
                    row.Cells[this.communityTaxNumberColumn.Index].Value = string.Empty;
                    row.Cells[this.invoiceType2Column.Index].Value = "B";
                    row.Cells[this.invoiceNumberColumn.Index].Value = invoice.SzamlaSorszam;
                    row.Cells[this.netAmountColumn.Index].Value = 0;
                    row.Cells[this.vatAmountColumn.Index].Value = 0;
                    row.Cells[this.grossAmountColumn.Index].Value = 0;
                    row.Cells[this.currencyCodeColumn.Index].Value = string.Empty;
                    row.Cells[this.exchangeRateColumn.Index].Value = string.Empty;
                    row.Cells[this.deliveryDateColumn.Index].Value = string.Empty;
                    row.Cells[this.issueDateColumn.Index].Value = invoice.KibocsatasDatuma;
                    row.Tag = invoice;
                }
                rowList.Add(row);
            }

            this.Rows.AddRange(rowList.ToArray());

            // Re-applies the saved sort to the new rows; since the columns are never recreated,
            // looking the column up by Name finds the same column object.
            this.RestoreSorting();

            // With no invoices nothing is selected. Otherwise the position is clamped to the last
            // row: a saved position of 7 with only 5 rows becomes 4.
            if (this.Rows.Count > 0)
            {
                if (lastRowIndex >= this.Rows.Count)
                    lastRowIndex = this.Rows.Count - 1;

                // Setting CurrentCell moves the current cell to the row's checkbox, then the row
                // is selected and scrolled to the top of the visible area.
                this.CurrentCell = this.Rows[lastRowIndex].Cells[0];
                this.Rows[lastRowIndex].Selected = true;

                this.FirstDisplayedScrollingRowIndex = lastRowIndex;
            }
        }

        private void SaveSorting()
        {
            // When the grid is unsorted SortOrder is None, which maps to Descending here;
            // SortedColumn is then null, so RestoreSorting skips the sort and the direction goes
            // unused.
            this.oldSortOrder = this.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            this.oldSortColumn = this.SortedColumn;
        }

        private void RestoreSorting()
        {
            if (oldSortColumn != null)
            {
                // Sorts the rows in place by the saved column and direction, so row positions
                // afterwards follow the restored order.
                var sortColumn = this.Columns[oldSortColumn.Name];
                this.Sort(sortColumn, oldSortOrder);
            }
        }
    }
}
