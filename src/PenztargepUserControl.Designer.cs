namespace Konverter
{
    partial class PenztargepUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnBezar = new System.Windows.Forms.Button();
            this.lblCim = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFeladas = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvPtgadat = new System.Windows.Forms.DataGridView();
            this.zarasSorszamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.datumOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.napiForgalomOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.keszpenzOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankkartyaOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.utalvanyOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.egyebOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kerekitesOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bevetel5Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bevetel18Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bevetel27Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bevetelAjtOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bevetelTamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korrekcio5Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korrekcio18Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korrekcio27Oszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korrekcioAjtOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korrekcioTamOszlop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnTalloz = new System.Windows.Forms.Button();
            this.btnBeolvas = new System.Windows.Forms.Button();
            this.lblApSzam = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtgadat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 768);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnBezar, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCim, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1018, 42);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnBezar
            // 
            this.btnBezar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBezar.AutoSize = true;
            this.btnBezar.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnBezar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBezar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnBezar.Location = new System.Drawing.Point(984, 6);
            this.btnBezar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btnBezar.Name = "btnBezar";
            this.btnBezar.Size = new System.Drawing.Size(29, 29);
            this.btnBezar.TabIndex = 7;
            this.btnBezar.Text = "X";
            this.btnBezar.UseVisualStyleBackColor = true;
            this.btnBezar.Click += new System.EventHandler(this.BtnBezar_Click);
            // 
            // lblCim
            // 
            this.lblCim.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCim.AutoSize = true;
            this.lblCim.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCim.Location = new System.Drawing.Point(457, 9);
            this.lblCim.Name = "lblCim";
            this.lblCim.Size = new System.Drawing.Size(66, 24);
            this.lblCim.TabIndex = 0;
            this.lblCim.Text = "label1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnFeladas);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 732);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1018, 33);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // btnFeladas
            // 
            this.btnFeladas.AutoSize = true;
            this.btnFeladas.Enabled = false;
            this.btnFeladas.Location = new System.Drawing.Point(919, 3);
            this.btnFeladas.Name = "btnFeladas";
            this.btnFeladas.Size = new System.Drawing.Size(96, 27);
            this.btnFeladas.TabIndex = 4;
            this.btnFeladas.Text = "Feladás (Ctrl + F)";
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.dgvPtgadat, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 51);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1018, 675);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // dgvPtgadat
            // 
            this.dgvPtgadat.AllowUserToAddRows = false;
            this.dgvPtgadat.AllowUserToDeleteRows = false;
            this.dgvPtgadat.AutoGenerateColumns = false;
            this.dgvPtgadat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPtgadat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.zarasSorszamOszlop,
            this.datumOszlop,
            this.napiForgalomOszlop,
            this.keszpenzOszlop,
            this.bankkartyaOszlop,
            this.utalvanyOszlop,
            this.egyebOszlop,
            this.kerekitesOszlop,
            this.bevetel5Oszlop,
            this.bevetel18Oszlop,
            this.bevetel27Oszlop,
            this.bevetelAjtOszlop,
            this.bevetelTamOszlop,
            this.korrekcio5Oszlop,
            this.korrekcio18Oszlop,
            this.korrekcio27Oszlop,
            this.korrekcioAjtOszlop,
            this.korrekcioTamOszlop});
            this.dgvPtgadat.DataSource = this.bindingSource1;
            this.dgvPtgadat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPtgadat.Location = new System.Drawing.Point(3, 48);
            this.dgvPtgadat.Name = "dgvPtgadat";
            this.dgvPtgadat.Size = new System.Drawing.Size(1012, 624);
            this.dgvPtgadat.TabIndex = 5;
            this.dgvPtgadat.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvPtgadat_CellValueChanged);
            this.dgvPtgadat.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvPtgadat_DataError);
            // 
            // zarasSorszamOszlop
            // 
            this.zarasSorszamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.zarasSorszamOszlop.DataPropertyName = "ZarasSorszam";
            this.zarasSorszamOszlop.HeaderText = "Zárás sorszám";
            this.zarasSorszamOszlop.Name = "zarasSorszamOszlop";
            this.zarasSorszamOszlop.ReadOnly = true;
            this.zarasSorszamOszlop.Width = 92;
            // 
            // datumOszlop
            // 
            this.datumOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.datumOszlop.DataPropertyName = "Datum";
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.datumOszlop.DefaultCellStyle = dataGridViewCellStyle1;
            this.datumOszlop.HeaderText = "Dátum";
            this.datumOszlop.Name = "datumOszlop";
            this.datumOszlop.ReadOnly = true;
            this.datumOszlop.Width = 63;
            // 
            // napiForgalomOszlop
            // 
            this.napiForgalomOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.napiForgalomOszlop.DataPropertyName = "NapiForgalom";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            this.napiForgalomOszlop.DefaultCellStyle = dataGridViewCellStyle2;
            this.napiForgalomOszlop.HeaderText = "Napi forgalom";
            this.napiForgalomOszlop.Name = "napiForgalomOszlop";
            this.napiForgalomOszlop.ReadOnly = true;
            this.napiForgalomOszlop.Width = 89;
            // 
            // keszpenzOszlop
            // 
            this.keszpenzOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.keszpenzOszlop.DataPropertyName = "Keszpenz";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.keszpenzOszlop.DefaultCellStyle = dataGridViewCellStyle3;
            this.keszpenzOszlop.HeaderText = "Készpénz";
            this.keszpenzOszlop.Name = "keszpenzOszlop";
            this.keszpenzOszlop.ReadOnly = true;
            this.keszpenzOszlop.Width = 78;
            // 
            // bankkartyaOszlop
            // 
            this.bankkartyaOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bankkartyaOszlop.DataPropertyName = "Bankkartya";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.bankkartyaOszlop.DefaultCellStyle = dataGridViewCellStyle4;
            this.bankkartyaOszlop.HeaderText = "Bankkártya";
            this.bankkartyaOszlop.MaxInputLength = 10;
            this.bankkartyaOszlop.Name = "bankkartyaOszlop";
            this.bankkartyaOszlop.Width = 86;
            // 
            // utalvanyOszlop
            // 
            this.utalvanyOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.utalvanyOszlop.DataPropertyName = "Utalvany";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.utalvanyOszlop.DefaultCellStyle = dataGridViewCellStyle5;
            this.utalvanyOszlop.HeaderText = "Utalvány";
            this.utalvanyOszlop.MaxInputLength = 10;
            this.utalvanyOszlop.Name = "utalvanyOszlop";
            this.utalvanyOszlop.Width = 74;
            // 
            // egyebOszlop
            // 
            this.egyebOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.egyebOszlop.DataPropertyName = "Egyeb";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            this.egyebOszlop.DefaultCellStyle = dataGridViewCellStyle6;
            this.egyebOszlop.HeaderText = "Egyéb";
            this.egyebOszlop.MaxInputLength = 10;
            this.egyebOszlop.Name = "egyebOszlop";
            this.egyebOszlop.Width = 62;
            // 
            // kerekitesOszlop
            // 
            this.kerekitesOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.kerekitesOszlop.DataPropertyName = "Kerekites";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.kerekitesOszlop.DefaultCellStyle = dataGridViewCellStyle7;
            this.kerekitesOszlop.HeaderText = "Kerekítés";
            this.kerekitesOszlop.MaxInputLength = 10;
            this.kerekitesOszlop.Name = "kerekitesOszlop";
            this.kerekitesOszlop.ReadOnly = true;
            this.kerekitesOszlop.Width = 78;
            // 
            // bevetel5Oszlop
            // 
            this.bevetel5Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bevetel5Oszlop.DataPropertyName = "Bevetel5";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = null;
            this.bevetel5Oszlop.DefaultCellStyle = dataGridViewCellStyle8;
            this.bevetel5Oszlop.HeaderText = "5% bevétel";
            this.bevetel5Oszlop.Name = "bevetel5Oszlop";
            this.bevetel5Oszlop.ReadOnly = true;
            this.bevetel5Oszlop.Width = 78;
            // 
            // bevetel18Oszlop
            // 
            this.bevetel18Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bevetel18Oszlop.DataPropertyName = "Bevetel18";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N0";
            dataGridViewCellStyle9.NullValue = null;
            this.bevetel18Oszlop.DefaultCellStyle = dataGridViewCellStyle9;
            this.bevetel18Oszlop.HeaderText = "18% bevétel";
            this.bevetel18Oszlop.Name = "bevetel18Oszlop";
            this.bevetel18Oszlop.ReadOnly = true;
            this.bevetel18Oszlop.Width = 83;
            // 
            // bevetel27Oszlop
            // 
            this.bevetel27Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bevetel27Oszlop.DataPropertyName = "Bevetel27";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N0";
            dataGridViewCellStyle10.NullValue = null;
            this.bevetel27Oszlop.DefaultCellStyle = dataGridViewCellStyle10;
            this.bevetel27Oszlop.HeaderText = "27% bevétel";
            this.bevetel27Oszlop.Name = "bevetel27Oszlop";
            this.bevetel27Oszlop.ReadOnly = true;
            this.bevetel27Oszlop.Width = 83;
            // 
            // bevetelAjtOszlop
            // 
            this.bevetelAjtOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bevetelAjtOszlop.DataPropertyName = "BevetelAjt";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            this.bevetelAjtOszlop.DefaultCellStyle = dataGridViewCellStyle11;
            this.bevetelAjtOszlop.HeaderText = "AJT bevétel";
            this.bevetelAjtOszlop.Name = "bevetelAjtOszlop";
            this.bevetelAjtOszlop.ReadOnly = true;
            this.bevetelAjtOszlop.Width = 82;
            // 
            // bevetelTamOszlop
            // 
            this.bevetelTamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.bevetelTamOszlop.DataPropertyName = "BevetelTam";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N0";
            dataGridViewCellStyle12.NullValue = null;
            this.bevetelTamOszlop.DefaultCellStyle = dataGridViewCellStyle12;
            this.bevetelTamOszlop.HeaderText = "TAM bevétel";
            this.bevetelTamOszlop.Name = "bevetelTamOszlop";
            this.bevetelTamOszlop.ReadOnly = true;
            this.bevetelTamOszlop.Width = 86;
            // 
            // korrekcio5Oszlop
            // 
            this.korrekcio5Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.korrekcio5Oszlop.DataPropertyName = "Korrekcio5";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle13.Format = "N0";
            dataGridViewCellStyle13.NullValue = null;
            this.korrekcio5Oszlop.DefaultCellStyle = dataGridViewCellStyle13;
            this.korrekcio5Oszlop.HeaderText = "Korrekció 5%";
            this.korrekcio5Oszlop.MaxInputLength = 10;
            this.korrekcio5Oszlop.Name = "korrekcio5Oszlop";
            this.korrekcio5Oszlop.Width = 87;
            // 
            // korrekcio18Oszlop
            // 
            this.korrekcio18Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.korrekcio18Oszlop.DataPropertyName = "Korrekcio18";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle14.Format = "N0";
            dataGridViewCellStyle14.NullValue = null;
            this.korrekcio18Oszlop.DefaultCellStyle = dataGridViewCellStyle14;
            this.korrekcio18Oszlop.HeaderText = "Korrekció 18%";
            this.korrekcio18Oszlop.MaxInputLength = 10;
            this.korrekcio18Oszlop.Name = "korrekcio18Oszlop";
            this.korrekcio18Oszlop.Width = 92;
            // 
            // korrekcio27Oszlop
            // 
            this.korrekcio27Oszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.korrekcio27Oszlop.DataPropertyName = "Korrekcio27";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle15.Format = "N0";
            dataGridViewCellStyle15.NullValue = null;
            this.korrekcio27Oszlop.DefaultCellStyle = dataGridViewCellStyle15;
            this.korrekcio27Oszlop.HeaderText = "Korrekció 27%";
            this.korrekcio27Oszlop.MaxInputLength = 10;
            this.korrekcio27Oszlop.Name = "korrekcio27Oszlop";
            this.korrekcio27Oszlop.Width = 92;
            // 
            // korrekcioAjtOszlop
            // 
            this.korrekcioAjtOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.korrekcioAjtOszlop.DataPropertyName = "KorrekcioAjt";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle16.Format = "N0";
            dataGridViewCellStyle16.NullValue = null;
            this.korrekcioAjtOszlop.DefaultCellStyle = dataGridViewCellStyle16;
            this.korrekcioAjtOszlop.HeaderText = "Korrekció AJT";
            this.korrekcioAjtOszlop.MaxInputLength = 10;
            this.korrekcioAjtOszlop.Name = "korrekcioAjtOszlop";
            this.korrekcioAjtOszlop.Width = 91;
            // 
            // korrekcioTamOszlop
            // 
            this.korrekcioTamOszlop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.korrekcioTamOszlop.DataPropertyName = "KorrekcioTam";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.Cornsilk;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = null;
            this.korrekcioTamOszlop.DefaultCellStyle = dataGridViewCellStyle17;
            this.korrekcioTamOszlop.HeaderText = "Korrekció TAM";
            this.korrekcioTamOszlop.MaxInputLength = 10;
            this.korrekcioTamOszlop.Name = "korrekcioTamOszlop";
            this.korrekcioTamOszlop.Width = 95;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblApSzam, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1012, 39);
            this.tableLayoutPanel4.TabIndex = 6;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.btnTalloz);
            this.flowLayoutPanel2.Controls.Add(this.btnBeolvas);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(198, 33);
            this.flowLayoutPanel2.TabIndex = 5;
            // 
            // btnTalloz
            // 
            this.btnTalloz.AutoSize = true;
            this.btnTalloz.Location = new System.Drawing.Point(3, 3);
            this.btnTalloz.Name = "btnTalloz";
            this.btnTalloz.Size = new System.Drawing.Size(88, 27);
            this.btnTalloz.TabIndex = 2;
            this.btnTalloz.Text = "Tallóz (Ctrl + T)";
            this.btnTalloz.Click += new System.EventHandler(this.BtnTalloz_Click);
            // 
            // btnBeolvas
            // 
            this.btnBeolvas.AutoSize = true;
            this.btnBeolvas.Enabled = false;
            this.btnBeolvas.Location = new System.Drawing.Point(97, 3);
            this.btnBeolvas.Name = "btnBeolvas";
            this.btnBeolvas.Size = new System.Drawing.Size(98, 27);
            this.btnBeolvas.TabIndex = 3;
            this.btnBeolvas.Text = "Beolvas (Ctrl + B)";
            this.btnBeolvas.Click += new System.EventHandler(this.BtnBeolvas_Click);
            // 
            // lblApSzam
            // 
            this.lblApSzam.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblApSzam.AutoSize = true;
            this.lblApSzam.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblApSzam.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblApSzam.Location = new System.Drawing.Point(922, 10);
            this.lblApSzam.Name = "lblApSzam";
            this.lblApSzam.Size = new System.Drawing.Size(87, 18);
            this.lblApSzam.TabIndex = 6;
            this.lblApSzam.Text = "lblApSzam";
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // PenztargepUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PenztargepUserControl";
            this.Size = new System.Drawing.Size(1024, 768);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtgadat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblCim;
        private System.Windows.Forms.Button btnBezar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.DataGridView dgvPtgadat;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnTalloz;
        private System.Windows.Forms.Button btnBeolvas;
        private System.Windows.Forms.Label lblApSzam;
        private System.Windows.Forms.DataGridViewTextBoxColumn zarasSorszamOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn datumOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn napiForgalomOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn keszpenzOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankkartyaOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn utalvanyOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn egyebOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn kerekitesOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bevetel5Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bevetel18Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bevetel27Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bevetelAjtOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bevetelTamOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn korrekcio5Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn korrekcio18Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn korrekcio27Oszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn korrekcioAjtOszlop;
        private System.Windows.Forms.DataGridViewTextBoxColumn korrekcioTamOszlop;
    }
}
