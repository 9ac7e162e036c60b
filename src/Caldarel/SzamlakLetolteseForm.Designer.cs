namespace Konverter.Caldarel
{
  partial class SzamlakLetolteseForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.dtpTol = new System.Windows.Forms.DateTimePicker();
      this.label2 = new System.Windows.Forms.Label();
      this.dtpIg = new System.Windows.Forms.DateTimePicker();
      this.btnSzamlakKivonatosLekerese = new System.Windows.Forms.Button();
      this.btnSzamlakLetoltese = new System.Windows.Forms.Button();
      this.btnLeallitas = new System.Windows.Forms.Button();
      this.btnSzamlaKivonatExport = new System.Windows.Forms.Button();
      this.cbxMindenSzamlaBetoltese = new System.Windows.Forms.CheckBox();
      this.dgvLetoltendoSzamlak = new System.Windows.Forms.DataGridView();
      this.selectedInvoiceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.szamlaszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.nevOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.kibocsatasDatumaOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.teljesitesDatumaOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.fizetesiModOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bruttoVegosszegOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.uzenetOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.letoltveOszlop = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.adoszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.csoportTagAdoszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tranzakcioAzonositoOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.szamlaMuveletOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.szamlaTipusOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.valaszidoOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.btnTovabb = new System.Windows.Forms.Button();
      this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
      this.lblSzamlakSzama = new System.Windows.Forms.Label();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.tableLayoutPanel1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLetoltendoSzamlak)).BeginInit();
      this.tableLayoutPanel2.SuspendLayout();
      this.flowLayoutPanel2.SuspendLayout();
      this.flowLayoutPanel3.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.dgvLetoltendoSzamlak, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 707);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.AutoSize = true;
      this.flowLayoutPanel1.Controls.Add(this.label1);
      this.flowLayoutPanel1.Controls.Add(this.dtpTol);
      this.flowLayoutPanel1.Controls.Add(this.label2);
      this.flowLayoutPanel1.Controls.Add(this.dtpIg);
      this.flowLayoutPanel1.Controls.Add(this.btnSzamlakKivonatosLekerese);
      this.flowLayoutPanel1.Controls.Add(this.btnSzamlakLetoltese);
      this.flowLayoutPanel1.Controls.Add(this.btnLeallitas);
      this.flowLayoutPanel1.Controls.Add(this.btnSzamlaKivonatExport);
      this.flowLayoutPanel1.Controls.Add(this.cbxMindenSzamlaBetoltese);
      this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 2);
      this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(914, 29);
      this.flowLayoutPanel1.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(2, 8);
      this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(47, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Időszak:";
      // 
      // dtpTol
      // 
      this.dtpTol.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpTol.Location = new System.Drawing.Point(53, 4);
      this.dtpTol.Margin = new System.Windows.Forms.Padding(2);
      this.dtpTol.Name = "dtpTol";
      this.dtpTol.Size = new System.Drawing.Size(82, 20);
      this.dtpTol.TabIndex = 1;
      this.dtpTol.ValueChanged += new System.EventHandler(this.DtpTol_ValueChanged);
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(139, 8);
      this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(10, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "-";
      // 
      // dtpIg
      // 
      this.dtpIg.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpIg.Location = new System.Drawing.Point(153, 4);
      this.dtpIg.Margin = new System.Windows.Forms.Padding(2);
      this.dtpIg.Name = "dtpIg";
      this.dtpIg.Size = new System.Drawing.Size(82, 20);
      this.dtpIg.TabIndex = 3;
      this.dtpIg.ValueChanged += new System.EventHandler(this.DtpIg_ValueChanged);
      // 
      // btnSzamlakKivonatosLekerese
      // 
      this.btnSzamlakKivonatosLekerese.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.btnSzamlakKivonatosLekerese.AutoSize = true;
      this.btnSzamlakKivonatosLekerese.Location = new System.Drawing.Point(239, 3);
      this.btnSzamlakKivonatosLekerese.Margin = new System.Windows.Forms.Padding(2);
      this.btnSzamlakKivonatosLekerese.Name = "btnSzamlakKivonatosLekerese";
      this.btnSzamlakKivonatosLekerese.Size = new System.Drawing.Size(189, 23);
      this.btnSzamlakKivonatosLekerese.TabIndex = 4;
      this.btnSzamlakKivonatosLekerese.Text = "Számlák kivonatos lekérése (Ctrl - S)";
      this.btnSzamlakKivonatosLekerese.UseVisualStyleBackColor = true;
      this.btnSzamlakKivonatosLekerese.Click += new System.EventHandler(this.BtnSzamlakKivonatosLekerese_ClickAsync);
      // 
      // btnSzamlakLetoltese
      // 
      this.btnSzamlakLetoltese.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.btnSzamlakLetoltese.AutoSize = true;
      this.btnSzamlakLetoltese.Enabled = false;
      this.btnSzamlakLetoltese.Location = new System.Drawing.Point(432, 3);
      this.btnSzamlakLetoltese.Margin = new System.Windows.Forms.Padding(2);
      this.btnSzamlakLetoltese.Name = "btnSzamlakLetoltese";
      this.btnSzamlakLetoltese.Size = new System.Drawing.Size(138, 23);
      this.btnSzamlakLetoltese.TabIndex = 1;
      this.btnSzamlakLetoltese.Text = "Számlák letöltése (Ctrl - L)";
      this.btnSzamlakLetoltese.UseVisualStyleBackColor = true;
      this.btnSzamlakLetoltese.Click += new System.EventHandler(this.BtnSzamlakLetoltese_Click);
      // 
      // btnLeallitas
      // 
      this.btnLeallitas.AutoSize = true;
      this.btnLeallitas.Location = new System.Drawing.Point(575, 3);
      this.btnLeallitas.Name = "btnLeallitas";
      this.btnLeallitas.Size = new System.Drawing.Size(97, 23);
      this.btnLeallitas.TabIndex = 5;
      this.btnLeallitas.Text = "Leállítás (Ctrl - X)";
      this.btnLeallitas.UseVisualStyleBackColor = true;
      this.btnLeallitas.Click += new System.EventHandler(this.BtnLeallitas_Click);
      // 
      // btnSzamlaKivonatExport
      // 
      this.btnSzamlaKivonatExport.AutoSize = true;
      this.btnSzamlaKivonatExport.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.btnSzamlaKivonatExport.Location = new System.Drawing.Point(678, 3);
      this.btnSzamlaKivonatExport.Name = "btnSzamlaKivonatExport";
      this.btnSzamlaKivonatExport.Size = new System.Drawing.Size(47, 23);
      this.btnSzamlaKivonatExport.TabIndex = 6;
      this.btnSzamlaKivonatExport.Text = "Export";
      this.btnSzamlaKivonatExport.UseVisualStyleBackColor = false;
      this.btnSzamlaKivonatExport.Visible = false;
      this.btnSzamlaKivonatExport.Click += new System.EventHandler(this.BtnExport_Click);
      // 
      // cbxMindenSzamlaBetoltese
      // 
      this.cbxMindenSzamlaBetoltese.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.cbxMindenSzamlaBetoltese.AutoSize = true;
      this.cbxMindenSzamlaBetoltese.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.cbxMindenSzamlaBetoltese.Location = new System.Drawing.Point(731, 6);
      this.cbxMindenSzamlaBetoltese.Name = "cbxMindenSzamlaBetoltese";
      this.cbxMindenSzamlaBetoltese.Size = new System.Drawing.Size(180, 17);
      this.cbxMindenSzamlaBetoltese.TabIndex = 7;
      this.cbxMindenSzamlaBetoltese.Text = "Minden számla kivonat betöltése";
      this.cbxMindenSzamlaBetoltese.UseVisualStyleBackColor = false;
      // 
      // dgvLetoltendoSzamlak
      // 
      this.dgvLetoltendoSzamlak.AllowUserToAddRows = false;
      this.dgvLetoltendoSzamlak.AllowUserToDeleteRows = false;
      this.dgvLetoltendoSzamlak.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvLetoltendoSzamlak.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvLetoltendoSzamlak.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvLetoltendoSzamlak.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectedInvoiceColumn,
            this.szamlaszamOszlop,
            this.nevOszlop,
            this.kibocsatasDatumaOszlop,
            this.teljesitesDatumaOszlop,
            this.fizetesiModOszlop,
            this.bruttoVegosszegOszlop,
            this.uzenetOszlop,
            this.letoltveOszlop,
            this.adoszamOszlop,
            this.csoportTagAdoszamOszlop,
            this.tranzakcioAzonositoOszlop,
            this.szamlaMuveletOszlop,
            this.szamlaTipusOszlop,
            this.valaszidoOszlop});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvLetoltendoSzamlak.DefaultCellStyle = dataGridViewCellStyle2;
      this.dgvLetoltendoSzamlak.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvLetoltendoSzamlak.Location = new System.Drawing.Point(2, 35);
      this.dgvLetoltendoSzamlak.Margin = new System.Windows.Forms.Padding(2);
      this.dgvLetoltendoSzamlak.MultiSelect = false;
      this.dgvLetoltendoSzamlak.Name = "dgvLetoltendoSzamlak";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvLetoltendoSzamlak.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgvLetoltendoSzamlak.RowHeadersVisible = false;
      this.dgvLetoltendoSzamlak.RowTemplate.Height = 24;
      this.dgvLetoltendoSzamlak.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvLetoltendoSzamlak.Size = new System.Drawing.Size(1004, 631);
      this.dgvLetoltendoSzamlak.TabIndex = 1;
      // 
      // selectedInvoiceColumn
      // 
      this.selectedInvoiceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.selectedInvoiceColumn.HeaderText = "";
      this.selectedInvoiceColumn.Name = "selectedInvoiceColumn";
      this.selectedInvoiceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.selectedInvoiceColumn.Width = 5;
      // 
      // szamlaszamOszlop
      // 
      this.szamlaszamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.szamlaszamOszlop.HeaderText = "Számlaszám";
      this.szamlaszamOszlop.Name = "szamlaszamOszlop";
      this.szamlaszamOszlop.ReadOnly = true;
      this.szamlaszamOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.szamlaszamOszlop.Width = 71;
      // 
      // nevOszlop
      // 
      this.nevOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.nevOszlop.HeaderText = "Név";
      this.nevOszlop.Name = "nevOszlop";
      this.nevOszlop.ReadOnly = true;
      this.nevOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.nevOszlop.Width = 33;
      // 
      // kibocsatasDatumaOszlop
      // 
      this.kibocsatasDatumaOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.kibocsatasDatumaOszlop.HeaderText = "Kibocsátás dátuma";
      this.kibocsatasDatumaOszlop.Name = "kibocsatasDatumaOszlop";
      this.kibocsatasDatumaOszlop.ReadOnly = true;
      this.kibocsatasDatumaOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.kibocsatasDatumaOszlop.Width = 93;
      // 
      // teljesitesDatumaOszlop
      // 
      this.teljesitesDatumaOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.teljesitesDatumaOszlop.HeaderText = "Teljesítés dátuma";
      this.teljesitesDatumaOszlop.Name = "teljesitesDatumaOszlop";
      this.teljesitesDatumaOszlop.ReadOnly = true;
      this.teljesitesDatumaOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.teljesitesDatumaOszlop.Width = 87;
      // 
      // fizetesiModOszlop
      // 
      this.fizetesiModOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.fizetesiModOszlop.HeaderText = "Fizetési mód";
      this.fizetesiModOszlop.Name = "fizetesiModOszlop";
      this.fizetesiModOszlop.ReadOnly = true;
      this.fizetesiModOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.fizetesiModOszlop.Width = 64;
      // 
      // bruttoVegosszegOszlop
      // 
      this.bruttoVegosszegOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      dataGridViewCellStyle4.NullValue = null;
      this.bruttoVegosszegOszlop.DefaultCellStyle = dataGridViewCellStyle4;
      this.bruttoVegosszegOszlop.HeaderText = "Bruttó végösszeg";
      this.bruttoVegosszegOszlop.Name = "bruttoVegosszegOszlop";
      this.bruttoVegosszegOszlop.ReadOnly = true;
      this.bruttoVegosszegOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.bruttoVegosszegOszlop.Width = 86;
      // 
      // uzenetOszlop
      // 
      this.uzenetOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.uzenetOszlop.HeaderText = "Üzenet";
      this.uzenetOszlop.Name = "uzenetOszlop";
      this.uzenetOszlop.ReadOnly = true;
      this.uzenetOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // letoltveOszlop
      // 
      this.letoltveOszlop.HeaderText = "Letöltve";
      this.letoltveOszlop.Name = "letoltveOszlop";
      this.letoltveOszlop.ReadOnly = true;
      this.letoltveOszlop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.letoltveOszlop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // adoszamOszlop
      // 
      this.adoszamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.adoszamOszlop.HeaderText = "Adószám";
      this.adoszamOszlop.Name = "adoszamOszlop";
      this.adoszamOszlop.ReadOnly = true;
      this.adoszamOszlop.Width = 75;
      // 
      // csoportTagAdoszamOszlop
      // 
      this.csoportTagAdoszamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.csoportTagAdoszamOszlop.HeaderText = "Csoport tag adószám";
      this.csoportTagAdoszamOszlop.Name = "csoportTagAdoszamOszlop";
      this.csoportTagAdoszamOszlop.ReadOnly = true;
      this.csoportTagAdoszamOszlop.Width = 120;
      // 
      // tranzakcioAzonositoOszlop
      // 
      this.tranzakcioAzonositoOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.tranzakcioAzonositoOszlop.HeaderText = "Tranzakcio azonosító";
      this.tranzakcioAzonositoOszlop.Name = "tranzakcioAzonositoOszlop";
      this.tranzakcioAzonositoOszlop.Width = 123;
      // 
      // szamlaMuveletOszlop
      // 
      this.szamlaMuveletOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.szamlaMuveletOszlop.HeaderText = "Számla művelet";
      this.szamlaMuveletOszlop.Name = "szamlaMuveletOszlop";
      this.szamlaMuveletOszlop.Width = 97;
      // 
      // szamlaTipusOszlop
      // 
      this.szamlaTipusOszlop.HeaderText = "Számla típus";
      this.szamlaTipusOszlop.Name = "szamlaTipusOszlop";
      // 
      // valaszidoOszlop
      // 
      this.valaszidoOszlop.HeaderText = "Válaszidő";
      this.valaszidoOszlop.Name = "valaszidoOszlop";
      this.valaszidoOszlop.ReadOnly = true;
      this.valaszidoOszlop.Visible = false;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.AutoSize = true;
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 0, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 671);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(1002, 33);
      this.tableLayoutPanel2.TabIndex = 2;
      // 
      // flowLayoutPanel2
      // 
      this.flowLayoutPanel2.AutoSize = true;
      this.flowLayoutPanel2.Controls.Add(this.btnTovabb);
      this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flowLayoutPanel2.Location = new System.Drawing.Point(503, 2);
      this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      this.flowLayoutPanel2.Size = new System.Drawing.Size(497, 29);
      this.flowLayoutPanel2.TabIndex = 3;
      // 
      // btnTovabb
      // 
      this.btnTovabb.AutoSize = true;
      this.btnTovabb.Location = new System.Drawing.Point(413, 3);
      this.btnTovabb.Name = "btnTovabb";
      this.btnTovabb.Size = new System.Drawing.Size(81, 23);
      this.btnTovabb.TabIndex = 1;
      this.btnTovabb.Text = "Tovább (Esc)";
      this.btnTovabb.UseVisualStyleBackColor = true;
      this.btnTovabb.Click += new System.EventHandler(this.BtnTovabb_Click);
      // 
      // flowLayoutPanel3
      // 
      this.flowLayoutPanel3.AutoSize = true;
      this.flowLayoutPanel3.Controls.Add(this.lblSzamlakSzama);
      this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      this.flowLayoutPanel3.Size = new System.Drawing.Size(495, 27);
      this.flowLayoutPanel3.TabIndex = 4;
      // 
      // lblSzamlakSzama
      // 
      this.lblSzamlakSzama.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblSzamlakSzama.AutoSize = true;
      this.lblSzamlakSzama.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.lblSzamlakSzama.Location = new System.Drawing.Point(3, 0);
      this.lblSzamlakSzama.Name = "lblSzamlakSzama";
      this.lblSzamlakSzama.Size = new System.Drawing.Size(107, 13);
      this.lblSzamlakSzama.TabIndex = 0;
      this.lblSzamlakSzama.Text = "Számlák száma: 0 db";
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
      this.statusStrip1.Location = new System.Drawing.Point(0, 707);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
      this.statusStrip1.Size = new System.Drawing.Size(1008, 22);
      this.statusStrip1.TabIndex = 1;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // toolStripStatusLabel
      // 
      this.toolStripStatusLabel.Name = "toolStripStatusLabel";
      this.toolStripStatusLabel.Size = new System.Drawing.Size(118, 17);
      this.toolStripStatusLabel.Text = "toolStripStatusLabel1";
      // 
      // SzamlakLetolteseForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1008, 729);
      this.ControlBox = false;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.statusStrip1);
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "SzamlakLetolteseForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Számlák letöltése a NAV Online Számla rendszerből";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SzamlakLetolteseNavOnlineSzamlaRendszerbolForm_FormClosing);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLetoltendoSzamlak)).EndInit();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.flowLayoutPanel2.ResumeLayout(false);
      this.flowLayoutPanel2.PerformLayout();
      this.flowLayoutPanel3.ResumeLayout(false);
      this.flowLayoutPanel3.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DateTimePicker dtpTol;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dtpIg;
    private System.Windows.Forms.Button btnSzamlakKivonatosLekerese;
    private System.Windows.Forms.DataGridView dgvLetoltendoSzamlak;
    private System.Windows.Forms.Button btnSzamlakLetoltese;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
    private System.Windows.Forms.Button btnLeallitas;
    private System.Windows.Forms.Button btnSzamlaKivonatExport;
    private System.Windows.Forms.CheckBox cbxMindenSzamlaBetoltese;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.Button btnTovabb;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
    private System.Windows.Forms.Label lblSzamlakSzama;
    private System.Windows.Forms.DataGridViewCheckBoxColumn selectedInvoiceColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn szamlaszamOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn nevOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn kibocsatasDatumaOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn teljesitesDatumaOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn fizetesiModOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn bruttoVegosszegOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn uzenetOszlop;
    private System.Windows.Forms.DataGridViewCheckBoxColumn letoltveOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn adoszamOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn csoportTagAdoszamOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn tranzakcioAzonositoOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn szamlaMuveletOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn szamlaTipusOszlop;
    private System.Windows.Forms.DataGridViewTextBoxColumn valaszidoOszlop;
  }
}
