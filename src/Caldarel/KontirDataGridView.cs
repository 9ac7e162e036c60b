/*
 * Shows the posting lines of one account assignment in a grid whose seven columns bind, through
 * DataPropertyName, to properties of the bound items. The container constructor first lets
 * InitializeComponent attach three handlers, for CellValueChanged, EditingControlShowing and
 * DataError, and then builds the columns. Setting the T/K value of the first row rewrites every
 * bound KontirTetel so that row 0 takes that side and every other row the opposite one. That
 * rewrite, and any change in the amount column, raises BalanceDisplayUpdatingEvent so a listener
 * can refresh the balance. Key filters limit what can be typed into the T/K, ledger account and
 * amount editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Caldarel
{
    /// <summary>
    /// Kontírozási terület adateinek megjelenítésére szolgáló tábla.
    /// </summary>
    public class KontirDataGridView : DataGridView
    {
        /// <summary>
        /// Set only by the container constructor, which is also the only place the handlers get
        /// attached, so the parameterless constructor gives a grid with neither columns nor
        /// handlers.
        /// </summary>
        private readonly DataGridViewComboBoxColumn tkColumn;
        private readonly DataGridViewTextBoxColumn generalLedgerAccountColumn;
        private readonly DataGridViewTextBoxColumn amountColumn;
        private readonly DataGridViewComboBoxColumn vatDirectionColumn;
        private readonly DataGridViewComboBoxColumn vatRateColumn;
        private readonly DataGridViewComboBoxColumn vatCollectorColumn;
        private readonly DataGridViewTextBoxColumn collectorColumn;

        /// <summary>
        /// Raised with no arguments when a T/K rewrite or an amount edit may have changed the
        /// balance; subscribers read the new state themselves.
        /// </summary>
        public event BalanceDisplayUpdatingEventHander BalanceDisplayUpdatingEvent;

        public delegate void BalanceDisplayUpdatingEventHander();

        public KontirDataGridView()
        {
        }

        /// <summary>
        /// Kontírozási terület adateinek megjelenítésére szolgáló tábla konstruktor.
        /// </summary>
        public KontirDataGridView(System.ComponentModel.IContainer container)
        {
            // Adding the grid to the container ties its disposal to that container.
            container.Add(this);
            // Attaches the three grid event handlers; the columns below are added afterwards.
            this.InitializeComponent();

            this.DoubleBuffered = true;

            // Rows come only from the data source: users can't add, delete or resize them, and
            // only one cell is selected at a time.
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.MultiSelect = false;

            // Added first, so it sits at column index 0, which the CellValueChanged handler tests
            // directly instead of reading tkColumn.Index.
            this.tkColumn = new DataGridViewComboBoxColumn
            {
                Name = "TK",
                HeaderText = "T/K",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "TK",
                ValueMember = "Key",
                ValueType = typeof(TKType)
            };
            var tkDataSource = new Dictionary<TKType, string> { { TKType.T, "T" }, { TKType.K, "K" } };
            // The dictionary becomes a list of KeyValuePair entries whose Key is read through
            // ValueMember, so cell values are TKType members, and the change handler compares
            // their ToString() text with "T" and "K".
            this.tkColumn.DataSource = tkDataSource.ToList();
            this.tkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.tkColumn);

            // Account numbers are capped at 8 characters here and limited to digits by
            // GeneralLedgerAccountColumn_KeyPress.
            this.generalLedgerAccountColumn = new DataGridViewTextBoxColumn
            {
                Name = "GENERAL_LEDGER_ACCOUNT",
                HeaderText = "Főkönyvi számla",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                MaxInputLength = 8,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DataPropertyName = "GeneralLedgerAccount"
            };
            this.Columns.Add(this.generalLedgerAccountColumn);

            this.amountColumn = new DataGridViewTextBoxColumn
            {
                Name = "AMOUNT",
                HeaderText = "Összeg",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DataPropertyName = "Amount"
            };
            this.amountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Groups thousands and shows at most two decimals without trailing zeros: 1234.5
            // displays as 1,234.5 and 1234 as 1,234, using the current culture's separators.
            this.amountColumn.DefaultCellStyle.Format = "#,0.##";
            this.Columns.Add(this.amountColumn);

            this.vatDirectionColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_DIRECTION",
                HeaderText = "Ir.",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "VatDirection"
            };
            this.vatDirectionColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The leading empty item allows the direction to be left blank.
            this.vatDirectionColumn.Items.AddRange(String.Empty, "FA", "FF", "LA", "LF", "EA", "EF", "XA", "XF");
            this.Columns.Add(this.vatDirectionColumn);

            this.vatRateColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_RATE",
                HeaderText = "%",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "VatRate"
            };
            this.vatRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // A blank entry followed by the rate values defined in Configurations; a bound VatRate
            // value that matches none of these items makes the grid raise DataError, which the
            // handler below reports only for the amount column.
            this.vatRateColumn.Items.AddRange(String.Empty,
                Configurations.AFA_KULCS_27, Configurations.AFA_KULCS_18, Configurations.AFA_KULCS_05,
                Configurations.AFA_KULCS_0, Configurations.AFA_KULCS_FA, Configurations.AFA_KULCS_07,
                Configurations.AFA_KULCS_12, Configurations.AFA_KULCS_20, Configurations.AFA_KULCS_25);
            this.Columns.Add(this.vatRateColumn);

            this.vatCollectorColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_COLLECTOR",
                HeaderText = "Áfa-\ngyűjtő",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup,
                DataPropertyName = "VatCollector"
            };
            this.vatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Builds 100 choices: a blank, then "01" to "95" padded to two digits (7 becomes
            // "07"), then four letter codes.
            this.vatCollectorColumn.Items.Add(String.Empty);
            for (int i = 1; i <= 95; i++)
                this.vatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
            this.vatCollectorColumn.Items.AddRange("E5", "E8", "EF", "TA");

            this.Columns.Add(this.vatCollectorColumn);

            this.collectorColumn = new DataGridViewTextBoxColumn
            {
                Name = "COLLECTOR",
                HeaderText = "Gyűjtő",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                MaxInputLength = 6,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DataPropertyName = "Collector"
            };
            this.collectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Columns.Add(this.collectorColumn);
        }

        /// <summary>
        /// ResumeLayout(false) ends the layout suspension without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.CellValueChanged += new DataGridViewCellEventHandler(this.DgvAccountAssigment_CellValueChanged);
            this.DataError += new DataGridViewDataErrorEventHandler(this.AccountAssigmentDataGridView_DataError);
            this.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DgvAccountAssigment_EditingControlShowing);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both T/K branches require row 0 and column index 0, the T/K column by position; an edit
        /// of the T/K cell in any other row matches neither, nor the amount test, so it raises
        /// nothing.
        /// </summary>
        private void DgvAccountAssigment_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == 0 && e.ColumnIndex == 0 && this.Rows[0].Cells[0].Value.ToString() == "K")
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    // With row 0 at "K", row 0 gets TKType value 1 and every other row value 0;
                    // with "T" the two numbers swap. Rows whose DataBoundItem isn't a KontirTetel
                    // are skipped.
                    if (this.Rows[i].DataBoundItem is KontirTetel tetel)
                        tetel.TK = (TKType)(i == 0 ? 1 : 0);
                }
                // Raised only after every row has been rewritten, so listeners see the final
                // sides.
                BalanceDisplayUpdatingEvent?.Invoke();
            }
            else if (e.RowIndex == 0 && e.ColumnIndex == 0 && this.Rows[0].Cells[0].Value.ToString() == "T")
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    if (this.Rows[i].DataBoundItem is KontirTetel tetel)
                        tetel.TK = (TKType)(i == 0 ? 0 : 1);
                }
                BalanceDisplayUpdatingEvent?.Invoke();
            }
            else if (e.ColumnIndex == this.amountColumn.Index)
            {
                // An amount edit in any row changes the balance but leaves the sides as they are.
                BalanceDisplayUpdatingEvent?.Invoke();
            }
        }

        private void DgvAccountAssigment_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control per cell type across cells, so each filter is
            // first detached and reattached only for its own column; without the removal a filter
            // would keep acting on later cells of other columns or be attached twice. Removing a
            // handler that isn't attached does nothing.
            e.Control.KeyPress -= this.TKColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.tkColumn.Index)
            {
                // Only a TextBox editor gets the T/K filter.
                if (e.Control is TextBox tkTextBox)
                    tkTextBox.KeyPress += this.TKColumn_KeyPress;
            }

            e.Control.KeyPress -= this.GeneralLedgerAccountColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.generalLedgerAccountColumn.Index)
            {
                if (e.Control is TextBox generalLedgerAccountTextBox)
                    generalLedgerAccountTextBox.KeyPress += this.GeneralLedgerAccountColumn_KeyPress;
            }

            e.Control.KeyPress -= this.AmountColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.amountColumn.Index)
            {
                if (e.Control is TextBox amountTextBox)
                    amountTextBox.KeyPress += this.AmountColumn_KeyPress;
            }
        }

        private void TKColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking a key handled drops the character, so only uppercase T and K reach the
            // editor; Backspace and other control characters are dropped as well.
            if (e.KeyChar != 'T' && e.KeyChar != 'K')
                e.Handled = true;
        }

        private void AmountColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, the minus sign and control characters such as Backspace pass; any other
            // character is dropped, so typing "-12a" leaves "-12".
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '-')
                e.Handled = true;
        }

        private void GeneralLedgerAccountColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and control characters pass; anything else is discarded.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void AccountAssigmentDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only amount-column errors get a message, for example when typed text can't be
            // converted to the bound amount; because a handler is attached, errors in other
            // columns show no default grid dialog either.
            if (e.ColumnIndex == this.amountColumn.Index)
            {
                SegedProgramok.MegjelenitErrorMsgBox("Hibás összeg!");
            }
        }
    }
}
