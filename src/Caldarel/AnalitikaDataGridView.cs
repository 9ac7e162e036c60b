/*
 * Provides a grid for editing VAT breakdown rows, with the VAT rate, net amount, VAT amount and
 * two collector-code columns bound by DataPropertyName to properties of the data source. The
 * container constructor first wires the event handlers through InitializeComponent and then builds
 * the five columns. The parameterless constructor does neither, so it yields a bare grid.
 * Committed edits in either amount column raise SummaryDisplayUpdatingEvent so a subscriber can
 * refresh totals. A key filter limits typing in those two columns, and data errors there show a
 * message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Caldarel
{
    public class AnalitikaDataGridView : DataGridView
    {
        public delegate void SummaryDisplayUpdatingEventHandler();
        /// <summary>
        /// Carries no arguments, so subscribers must read the grid or its data source to recompute
        /// whatever summary they show.
        /// </summary>
        public event SummaryDisplayUpdatingEventHandler SummaryDisplayUpdatingEvent;

        /// <summary>
        /// Column references are kept so the handlers can compare event column indexes against
        /// them, even if columns are reordered.
        /// </summary>
        private readonly DataGridViewComboBoxColumn vatRateColumn;
        private readonly DataGridViewTextBoxColumn netAmountColumn;
        private readonly DataGridViewTextBoxColumn vatAmountColumn;
        private readonly DataGridViewComboBoxColumn deductibleVatCollectorColumn;
        private readonly DataGridViewComboBoxColumn payableVatCollectorColumn;

        public AnalitikaDataGridView() { }

        public AnalitikaDataGridView(IContainer container)
        {
            // Adding the grid to the container ties its disposal to the container's Dispose.
            container.Add(this);

            // Handlers are attached before any column exists, and every handler relies on the
            // column fields assigned below.
            InitializeComponent();

            DoubleBuffered = true;
            // Rows can come only from the data source, and sorting is disabled per column.
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;

            this.vatRateColumn = new DataGridViewComboBoxColumn()
            {
                Name = "VAT_RATE",
                HeaderText = "%",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "VatKey"
            };

            vatRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The nine rates are added in this order. A bound VatKey value that matches none of
            // them triggers the grid's DataError.
            vatRateColumn.Items.AddRange(
                Configurations.AFA_KULCS_27,
                Configurations.AFA_KULCS_18,
                Configurations.AFA_KULCS_05,
                Configurations.AFA_KULCS_0,
                Configurations.AFA_KULCS_FA);
            vatRateColumn.Items.AddRange(
                Configurations.AFA_KULCS_07,
                Configurations.AFA_KULCS_12,
                Configurations.AFA_KULCS_20,
                Configurations.AFA_KULCS_25);

            Columns.Add(vatRateColumn);

            this.netAmountColumn = new DataGridViewTextBoxColumn()
            {
                Name = "NET_AMOUNT",
                HeaderText = "Nettó",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                DataPropertyName = "NetAmount"
            };
            netAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // With "#,0.##", 1234.5 is shown with a group separator and at most two decimals,
            // using the current culture's separator characters.
            netAmountColumn.DefaultCellStyle.Format = "#,0.##";
            Columns.Add(netAmountColumn);

            this.vatAmountColumn = new DataGridViewTextBoxColumn()
            {
                Name = "VAT_AMOUNT",
                HeaderText = "Áfa",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                DataPropertyName = "VatAmount"
            };
            vatAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            vatAmountColumn.DefaultCellStyle.Format = "#,0.##";
            Columns.Add(vatAmountColumn);

            this.deductibleVatCollectorColumn = new DataGridViewComboBoxColumn()
            {
                Name = "DEDUCTIBLE_VAT_COLLECTOR",
                HeaderText = "Levonható á.gy.",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "LevonhatoAfagyujto"
            };

            deductibleVatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The empty entry lets a row have no collector code. The loop then adds "01" to "09"
            // (PadLeft to width 2), followed by "10" to "95" unchanged.
            deductibleVatCollectorColumn.Items.Add(string.Empty);

            for (int i = 1; i <= 95; i++)
            {
                deductibleVatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
            }

            // That gives 1 + 95 + 5 = 101 entries for the deductible list.
            deductibleVatCollectorColumn.Items.AddRange("E5", "E8", "EF", "TA", "XF");

            Columns.Add(deductibleVatCollectorColumn);

            this.payableVatCollectorColumn = new DataGridViewComboBoxColumn()
            {
                Name = "PAYABLE_VAT_COLLECTOR",
                HeaderText = "Fizetendő á.gy.",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "FelszamitottAfagyujto"
            };

            payableVatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            payableVatCollectorColumn.Items.Add(string.Empty);

            for (int i = 1; i <= 95; i++)
            {
                payableVatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
            }

            // This list matches the deductible one except that it has no "XF", leaving 100
            // entries.
            payableVatCollectorColumn.Items.AddRange("E5", "E8", "EF", "TA");

            Columns.Add(payableVatCollectorColumn);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.CellValueChanged += DgvAnalytics_CellValueChanged;
            this.DataError += AnalyticsDataGridView_DataError;
            this.EditingControlShowing += DgvAnalytics_EditingControlShowing;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private void DgvAnalytics_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes in the rate or collector columns do not trigger a summary refresh.
            if (e.ColumnIndex == netAmountColumn.Index || e.ColumnIndex == vatAmountColumn.Index)
            {
                SummaryDisplayUpdatingEvent?.Invoke();
            }
        }

        private void DgvAnalytics_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing TextBox can be reused across cells. Detaching first keeps the filter off
            // non-amount columns and stops it from being attached twice.
            e.Control.KeyPress -= AmountColumn_Keypress;
            if( CurrentCell.ColumnIndex == netAmountColumn.Index || CurrentCell.ColumnIndex == vatAmountColumn.Index)
            {
                // Gets the object associated with the editing control 
                // and attaches key press handler used to allow only numeric input.
                if (e.Control is TextBox tb)
                {
                    tb.KeyPress += AmountColumn_Keypress;
                }
            }
        }

        private void AmountColumn_Keypress(object sender, KeyPressEventArgs e)
        {
            // Accepts control keys such as Backspace, along with digits, '-' and ','. A '.' is
            // rejected, so decimals must be typed with a comma. The check runs per keystroke only.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != ',')
                e.Handled = true;
        }

        private void AnalyticsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because a handler is attached and ThrowException stays false, errors in other
            // columns, such as an unlisted combo value, pass with no message.
            if (e.ColumnIndex == netAmountColumn.Index || e.ColumnIndex == vatAmountColumn.Index)
            {
                SegedProgramok.MegjelenitErrorMsgBox(@"Hibás összeg!");
            }
        }
    }
}
