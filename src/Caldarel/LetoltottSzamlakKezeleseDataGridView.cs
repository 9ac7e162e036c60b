using System.Linq;
using System.Windows.Forms;

namespace Konverter.Caldarel
{
    public class LetoltottSzamlakKezeleseDataGridView : System.Windows.Forms.DataGridView
    {
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn szamlaszamOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn adoszamOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn nevOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn teljesitesDatumaOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn kibocsatasDatumaOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn bruttoOsszegOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn devizanemOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn tranzakcioAzonositoOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn szamlaMuveletOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn szamlaTipusOszlop;
        private readonly System.Windows.Forms.DataGridViewTextBoxColumn fizetesModOszlop;

        private System.Windows.Forms.DataGridViewColumn lastSortedColumn;
        private System.Windows.Forms.SortOrder lastSortOrder;

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // LetoltottSzamlakKezeleseDataGridView
            // 
            this.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LetoltottSzamlakKezeleseDataGridView_ColumnHeaderMouseClick);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        public LetoltottSzamlakKezeleseDataGridView()
        {
        }

        public LetoltottSzamlakKezeleseDataGridView(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            DoubleBuffered = true;
            RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;

            szamlaszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "INVOICE_NUMBER",
                HeaderText = "Számlaszám",
                DataPropertyName = "InvoiceNumber",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            Columns.Add(szamlaszamOszlop);
            
            adoszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "TAX_NUMBER",
                HeaderText = "Adószám",
                DataPropertyName = "TaxNumber",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            Columns.Add(adoszamOszlop);
            
            nevOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "NAME",
                HeaderText = "Név",
                DataPropertyName = "Name",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic,
                MinimumWidth = 100
            };
            Columns.Add(nevOszlop);
            
            teljesitesDatumaOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "DELIVERY_DATE",
                HeaderText = "Teljesítés dátuma",
                DataPropertyName = "DeliveryDate",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            teljesitesDatumaOszlop.DefaultCellStyle.Format = "yyyy.MM.dd";
            Columns.Add(teljesitesDatumaOszlop);
            
            kibocsatasDatumaOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "ISSUE_DATE",
                HeaderText = "Kibocsátás",
                DataPropertyName = "IssueDate",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            kibocsatasDatumaOszlop.DefaultCellStyle.Format = "yyyy.MM.dd";
            Columns.Add(kibocsatasDatumaOszlop);
            
            bruttoOsszegOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "GROSS_AMOUNT",
                HeaderText = "Bruttó összeg",
                DataPropertyName = "GrossAmount",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            bruttoOsszegOszlop.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            bruttoOsszegOszlop.DefaultCellStyle.Format = "#,0.##";
            Columns.Add(bruttoOsszegOszlop);
            
            devizanemOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "CURRENCY",
                HeaderText = "Devizanem",
                DataPropertyName = "Currency",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic
            };
            Columns.Add(devizanemOszlop);

            AllapotColumn = new System.Windows.Forms.DataGridViewComboBoxColumn
            {
                Name = "STATUS",
                HeaderText = "Állapot",
                DataPropertyName = "Status",
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable
            };
            AllapotColumn.ReadOnly = false;
            AllapotColumn.DisplayMember = "Value";
            AllapotColumn.ValueMember = "Key";
            AllapotColumn.ValueType = typeof(SzamlaXmlAdatAllapot);
            var dataSource = new System.Collections.Generic.Dictionary<SzamlaXmlAdatAllapot, string>
            {
                { SzamlaXmlAdatAllapot.LETOLTOTT, "LETÖLTÖTT" },
                { SzamlaXmlAdatAllapot.ELUTASITOTT, "ELUTASÍTOTT" },
                { SzamlaXmlAdatAllapot.FELDOLGOZOTT, "FELDOLGOZOTT" },
                { SzamlaXmlAdatAllapot.KONYVELT, "KÖNYVELT" },
                { SzamlaXmlAdatAllapot.FELDOLGOZATLAN, "FELDOLGOZATLAN" },
                { SzamlaXmlAdatAllapot.TOROLT, "TÖRÖLT" }
            };
            AllapotColumn.DataSource = dataSource.ToList();
            Columns.Add(AllapotColumn);

            XmlVerzioColumn = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "XML_VERSION",
                HeaderText = "Xml verzió",
                DataPropertyName = "XmlVersion",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Visible = Program.tesztMod
            };
            XmlVerzioColumn.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
            Columns.Add(XmlVerzioColumn);

            MegtekintColumn = new System.Windows.Forms.DataGridViewButtonColumn
            {
                Name = "VIEW",
                HeaderText = "Megtekint",
                ReadOnly = false,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Text = "Megtekint",
                UseColumnTextForButtonValue = true
            };
            Columns.Add(MegtekintColumn);
            MegtekintColumn.Visible = false;
            MegtekintColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ActiveCaption;

            tranzakcioAzonositoOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "TRANZAKCIO_AZONOSITO",
                HeaderText = "Tranzakció azonosító",
                DataPropertyName = "TranzakcioAzonosito",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Visible = Program.tesztMod
            };
            tranzakcioAzonositoOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
            Columns.Add(tranzakcioAzonositoOszlop);
            
            szamlaMuveletOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "SZAMLA_MUVELET",
                HeaderText = "Számla művelet",
                DataPropertyName = "SzamlaMuvelet",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Visible = Program.tesztMod
            };
            szamlaMuveletOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
            Columns.Add(szamlaMuveletOszlop);
            
            szamlaTipusOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "SZAMLA_TIPUS",
                HeaderText = "Számla típus",
                DataPropertyName = "SzamlaTipus",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Visible = Program.tesztMod
            };
            szamlaTipusOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
            Columns.Add(szamlaTipusOszlop);
            
            fizetesModOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn
            {
                Name = "FIZETES_MOD",
                HeaderText = "Fizetés mód",
                DataPropertyName = "FizetesMod",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable,
                Visible = Program.tesztMod
            };
            fizetesModOszlop.HeaderCell.Style.Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Italic);
            Columns.Add(fizetesModOszlop);
            
        }

        private void LetoltottSzamlakKezeleseDataGridView_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
            System.Windows.Forms.DataGridViewColumn newColumn = grid.Columns[e.ColumnIndex];
            if (new System.Windows.Forms.DataGridViewColumn[] { AllapotColumn, XmlVerzioColumn, MegtekintColumn, tranzakcioAzonositoOszlop, szamlaMuveletOszlop, szamlaTipusOszlop, fizetesModOszlop }.Contains(newColumn))
            {
                return;
            }

            lastSortOrder = System.Windows.Forms.SortOrder.None;
            if (newColumn.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.None ||
                newColumn.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Ascending)
            {
                lastSortOrder = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                lastSortOrder = System.Windows.Forms.SortOrder.Ascending;
            }
            lastSortedColumn = newColumn;
            var list = DataSource as System.Collections.Generic.List<SzamlaXmlAdat>;
            Sort(lastSortedColumn.Name, lastSortOrder, list);
            
            lastSortedColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
        }

        public System.Windows.Forms.DataGridViewComboBoxColumn AllapotColumn { get; }

        public System.Windows.Forms.DataGridViewTextBoxColumn XmlVerzioColumn { get; }

        public System.Windows.Forms.DataGridViewButtonColumn MegtekintColumn { get; }

        public void PopulateDataGridView(System.Collections.Generic.List<SzamlaXmlAdat> list)
        {
            if (lastSortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                Sort(lastSortedColumn.Name, lastSortOrder, list.ToList());
                lastSortedColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
            }
            else if (lastSortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                Sort(lastSortedColumn.Name, lastSortOrder, list.ToList());
                lastSortedColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
            }
            else
            {
                DataSource = list.ToList();
            }
        }

        public void PopulateDataGridView(System.Collections.Generic.List<SzamlaXmlAdat> list, System.Func<SzamlaXmlAdat, bool> predicate)
        {
            if (lastSortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                Sort(lastSortedColumn.Name, lastSortOrder, list.Where(predicate).ToList());
                lastSortedColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
            }
            else if (lastSortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                Sort(lastSortedColumn.Name, lastSortOrder, list.Where(predicate).ToList());
                lastSortedColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
            }
            else
            {
                DataSource = list.Where(predicate).ToList();
            }
        }

        private void Sort(string columnName, System.Windows.Forms.SortOrder sortOrder, System.Collections.Generic.List<SzamlaXmlAdat> list)
        {
            if (columnName == szamlaszamOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.InvoiceNumber).ToList() : list.OrderByDescending(x => x.InvoiceNumber).ToList();
            }
            else if (columnName == adoszamOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.TaxNumber).ToList() : list.OrderByDescending(x => x.TaxNumber).ToList();
            }
            else if (columnName == nevOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.Name).ToList() : list.OrderByDescending(x => x.Name).ToList();
            }
            else if (columnName == teljesitesDatumaOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.DeliveryDate).ToList() : list.OrderByDescending(x => x.DeliveryDate).ToList();
            }
            else if (columnName == kibocsatasDatumaOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.IssueDate).ToList() : list.OrderByDescending(x => x.IssueDate).ToList();
            }
            else if (columnName == bruttoOsszegOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.GrossAmount).ToList() : list.OrderByDescending(x => x.GrossAmount).ToList();
            }
            else if (columnName == devizanemOszlop.Name)
            {
                DataSource = sortOrder == System.Windows.Forms.SortOrder.Ascending ? list.OrderBy(x => x.Currency).ToList() : list.OrderByDescending(x => x.Currency).ToList();
            }
        }
    }
}
