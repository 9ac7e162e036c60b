/*
 * A Windows Forms view for picking a date range, listing invoice summaries in a grid and starting
 * their download, with every action handed to a presenter through events. Buttons, the form's Load
 * and keyboard shortcuts each raise one of five events. The presenter reads Tol, Ig and the
 * checkbox, supplies rows through DataGridViewDataSource and enables or disables controls with the
 * Beallit methods. The two date pickers correct each other so that a change never leaves the start
 * after the end. The diagnostic columns and the checkbox appear only in test mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter.Caldarel.View
{
    public class SzamlakLetolteseView : OsForm, ISzamlakLetolteseView
    {
        public event EventHandler BezarView;

        public event EventHandler LetoltSzamlaKivonatok;

        public event EventHandler LetoltSzamlak;

        public event EventHandler Leallit;

        public event EventHandler BetoltView;

        public IView SzuloView { get; set; }

        /// <summary>
        /// Setting Tol fires DtpTol_ValueChanged, which may move Ig: with Ig on the 5th, setting
        /// Tol to the 10th moves Ig to the 10th as well. A valid range assigned in either order
        /// ends up as given, but an inverted one is clamped.
        /// </summary>
        public DateTime Tol
        {
            get { return dtpTol.Value; }
            set { dtpTol.Value = value; }
        }

        public DateTime Ig
        {
            get { return dtpIg.Value; }
            set { dtpIg.Value = value; }
        }

        public bool MindenSzamlaKivonatBetoltese => cbxMindenSzamlaKivonatBetoltese.Checked;

        public object DataGridViewDataSource
        {
            get { return bindingSource.DataSource; }
            set
            {
                bindingSource.DataSource = value;
                // Mono a BindingSource listájának cseréjekor nem köti újra az oszlopokat a tulajdonságokhoz.
                dataGridView.DataSource = null;
                dataGridView.DataSource = bindingSource;
            }
        }

        /// <summary>
        /// Exposes the grid's live row collection rather than the bound list.
        /// </summary>
        public DataGridViewRowCollection GridSorok => dataGridView.Rows;

        /// <summary>
        /// Position of the checkbox column in the grid's column collection; it is added first in
        /// InitializeComponent, so this is 0.
        /// </summary>
        public int LetoltendoOszlopIndex => Letoltendo.Index;

        public SzamlakLetolteseView()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            // Each button and the Load event forward to the matching view event; Invoke is called
            // directly, so every event needs a subscriber before its trigger can fire.
            btnTovabb.Click += (c, d) => BezarView.Invoke(this, EventArgs.Empty);
            btnSzamlakKivonatosLekerese.Click += (c, d) => LetoltSzamlaKivonatok.Invoke(this, EventArgs.Empty);
            btnSzamlakLetoltese.Click += (c, d) => LetoltSzamlak.Invoke(this, EventArgs.Empty);
            btnLeallitas.Click += (c, d) => Leallit.Invoke(this, EventArgs.Empty);
            Load += (c, d) => BetoltView.Invoke(this, EventArgs.Empty);

            // Only the designer columns are shown, each bound by its DataPropertyName; auto
            // generation would add a column for every public property of the row type.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DoubleBuffered(true);

            // The italic header marks the diagnostic columns that the block below shows only in
            // test mode.
            var dataGridViewHeaderFont = new Font(Control.DefaultFont, FontStyle.Italic);
            Letoltve.HeaderCell.Style.Font = dataGridViewHeaderFont;
            Adoszam.HeaderCell.Style.Font = dataGridViewHeaderFont;
            CsoporttagAdoszam.HeaderCell.Style.Font = dataGridViewHeaderFont;
            TranzakcioAzonosito.HeaderCell.Style.Font = dataGridViewHeaderFont;
            SzamlaMuvelet.HeaderCell.Style.Font = dataGridViewHeaderFont;
            SzamlaTipus.HeaderCell.Style.Font = dataGridViewHeaderFont;
            Valaszido.HeaderCell.Style.Font = dataGridViewHeaderFont;

            // Program.TesztMod overrides the designer's hidden default for these seven columns and
            // the checkbox.
            Letoltve.Visible = Program.TesztMod;
            Adoszam.Visible = Program.TesztMod;
            CsoporttagAdoszam.Visible = Program.TesztMod;
            TranzakcioAzonosito.Visible = Program.TesztMod;
            SzamlaMuvelet.Visible = Program.TesztMod;
            SzamlaTipus.Visible = Program.TesztMod;
            Valaszido.Visible = Program.TesztMod;
            cbxMindenSzamlaKivonatBetoltese.Visible = Program.TesztMod;
        }

        public void BeallitDtpTolEnabled(bool engedelyezve) => dtpTol.Enabled = engedelyezve;

        public void BeallitDtpIgEnabled(bool engedelyezve) => dtpIg.Enabled = engedelyezve;

        public void BeallitBtnSzamlakKivonatosLekereseEnabled(bool engedelyezve) => btnSzamlakKivonatosLekerese.Enabled = engedelyezve;

        public void BeallitBtnSzamlakLetolteseEnabled(bool engedelyezve) => btnSzamlakLetoltese.Enabled = engedelyezve;

        public void BeallitBtnTovabbEnabled(bool engedelyezve) => btnTovabb.Enabled = engedelyezve;

        /// <summary>
        /// Switches every column, hidden ones included, between automatic sorting and no sorting.
        /// </summary>
        public void BeallitGridRendezhetoseg(bool rendezheto)
        {
            foreach (DataGridViewColumn oszlop in dataGridView.Columns)
                oszlop.SortMode = rendezheto ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Pulls the end date forward when the start passes it; the DtpIg_ValueChanged call that
        /// follows sees Tol equal to Ig and changes nothing, so the two handlers do not loop.
        /// </summary>
        private void DtpTol_ValueChanged(object sender, EventArgs e)
        {
            if (dtpTol.Value > dtpIg.Value)
                dtpIg.Value = dtpTol.Value;
        }

        /// <summary>
        /// Mirror of DtpTol_ValueChanged: an end date set before the start drags the start back to
        /// it.
        /// </summary>
        private void DtpIg_ValueChanged(object sender, EventArgs e)
        {
            if (dtpTol.Value > dtpIg.Value)
                dtpTol.Value = dtpIg.Value;
        }

        /// <summary>
        /// Maps Ctrl+S, Ctrl+L, Ctrl+X and Esc to clicks on the four buttons, matching the
        /// shortcuts in their captions. Returning true marks the key as handled so the focused
        /// control does not also receive it; other keys go to the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.S:
                    btnSzamlakKivonatosLekerese.PerformClick();
                    return true;
                case Keys.Control | Keys.L:
                    btnSzamlakLetoltese.PerformClick();
                    return true;
                case Keys.Control | Keys.X:
                    btnLeallitas.PerformClick();
                    return true;
                case Keys.Escape:
                    btnTovabb.PerformClick();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns bindingSource, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls and grid columns, binds each column to a row
        /// property by DataPropertyName, formats the three amount columns as N2 and wires both date
        /// pickers' ValueChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpTol = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpIg = new System.Windows.Forms.DateTimePicker();
            this.btnSzamlakKivonatosLekerese = new System.Windows.Forms.Button();
            this.btnSzamlakLetoltese = new System.Windows.Forms.Button();
            this.btnLeallitas = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Letoltendo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SzamlaSorszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Partnernev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KibocsatasDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TeljesitesDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FizetesiMod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NettoVegosszeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfaOsszege = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BruttoVegosszeg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Devizanem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Uzenet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Letoltve = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Adoszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CsoporttagAdoszam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TranzakcioAzonosito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SzamlaMuvelet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SzamlaTipus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valaszido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnTovabb = new System.Windows.Forms.Button();
            this.cbxMindenSzamlaKivonatBetoltese = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Időszak:";
            // 
            // dtpTol
            // 
            this.dtpTol.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTol.Location = new System.Drawing.Point(65, 12);
            this.dtpTol.MinDate = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtpTol.Name = "dtpTol";
            this.dtpTol.Size = new System.Drawing.Size(100, 20);
            this.dtpTol.TabIndex = 1;
            this.dtpTol.ValueChanged += new System.EventHandler(this.DtpTol_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(171, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "-";
            // 
            // dtpIg
            // 
            this.dtpIg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpIg.Location = new System.Drawing.Point(187, 12);
            this.dtpIg.MinDate = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            this.dtpIg.Name = "dtpIg";
            this.dtpIg.Size = new System.Drawing.Size(100, 20);
            this.dtpIg.TabIndex = 3;
            this.dtpIg.ValueChanged += new System.EventHandler(this.DtpIg_ValueChanged);
            // 
            // btnSzamlakKivonatosLekerese
            // 
            this.btnSzamlakKivonatosLekerese.Location = new System.Drawing.Point(293, 9);
            this.btnSzamlakKivonatosLekerese.Name = "btnSzamlakKivonatosLekerese";
            this.btnSzamlakKivonatosLekerese.Size = new System.Drawing.Size(192, 23);
            this.btnSzamlakKivonatosLekerese.TabIndex = 4;
            this.btnSzamlakKivonatosLekerese.Text = "Számlák kivonatos lekérése (Ctrl - S)";
            this.btnSzamlakKivonatosLekerese.UseVisualStyleBackColor = true;
            // 
            // btnSzamlakLetoltese
            // 
            this.btnSzamlakLetoltese.Enabled = false;
            this.btnSzamlakLetoltese.Location = new System.Drawing.Point(491, 9);
            this.btnSzamlakLetoltese.Name = "btnSzamlakLetoltese";
            this.btnSzamlakLetoltese.Size = new System.Drawing.Size(158, 23);
            this.btnSzamlakLetoltese.TabIndex = 5;
            this.btnSzamlakLetoltese.Text = "Számlák letöltése (Ctrl - L)";
            this.btnSzamlakLetoltese.UseVisualStyleBackColor = true;
            // 
            // btnLeallitas
            // 
            this.btnLeallitas.Location = new System.Drawing.Point(655, 9);
            this.btnLeallitas.Name = "btnLeallitas";
            this.btnLeallitas.Size = new System.Drawing.Size(97, 23);
            this.btnLeallitas.TabIndex = 6;
            this.btnLeallitas.Text = "Leállítás (Ctrl - X)";
            this.btnLeallitas.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Letoltendo,
            this.SzamlaSorszam,
            this.Partnernev,
            this.KibocsatasDatuma,
            this.TeljesitesDatuma,
            this.FizetesiMod,
            this.NettoVegosszeg,
            this.AfaOsszege,
            this.BruttoVegosszeg,
            this.Devizanem,
            this.Uzenet,
            this.Letoltve,
            this.Adoszam,
            this.CsoporttagAdoszam,
            this.TranzakcioAzonosito,
            this.SzamlaMuvelet,
            this.SzamlaTipus,
            this.Valaszido});
            this.dataGridView.DataSource = this.bindingSource;
            this.dataGridView.Location = new System.Drawing.Point(12, 38);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(981, 650);
            this.dataGridView.TabIndex = 7;
            // 
            // Letoltendo
            // 
            this.Letoltendo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Letoltendo.DataPropertyName = "Letoltendo";
            this.Letoltendo.HeaderText = "";
            this.Letoltendo.Name = "Letoltendo";
            this.Letoltendo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Letoltendo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Letoltendo.Width = 19;
            // 
            // SzamlaSorszam
            // 
            this.SzamlaSorszam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SzamlaSorszam.DataPropertyName = "SzamlaSorszam";
            this.SzamlaSorszam.HeaderText = "Számla sorszám";
            this.SzamlaSorszam.Name = "SzamlaSorszam";
            this.SzamlaSorszam.ReadOnly = true;
            this.SzamlaSorszam.Width = 98;
            // 
            // Partnernev
            // 
            this.Partnernev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Partnernev.DataPropertyName = "Partnernev";
            this.Partnernev.HeaderText = "Partner neve";
            this.Partnernev.Name = "Partnernev";
            this.Partnernev.ReadOnly = true;
            this.Partnernev.Width = 86;
            // 
            // KibocsatasDatuma
            // 
            this.KibocsatasDatuma.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.KibocsatasDatuma.DataPropertyName = "KibocsatasDatuma";
            this.KibocsatasDatuma.HeaderText = "Kibocsátás dátuma";
            this.KibocsatasDatuma.Name = "KibocsatasDatuma";
            this.KibocsatasDatuma.ReadOnly = true;
            this.KibocsatasDatuma.Width = 112;
            // 
            // TeljesitesDatuma
            // 
            this.TeljesitesDatuma.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.TeljesitesDatuma.DataPropertyName = "TeljesitesDatuma";
            this.TeljesitesDatuma.HeaderText = "Teljesítés dátuma";
            this.TeljesitesDatuma.Name = "TeljesitesDatuma";
            this.TeljesitesDatuma.ReadOnly = true;
            this.TeljesitesDatuma.Width = 106;
            // 
            // FizetesiMod
            // 
            this.FizetesiMod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.FizetesiMod.DataPropertyName = "FizetesiMod";
            this.FizetesiMod.HeaderText = "Fizetési mód";
            this.FizetesiMod.Name = "FizetesiMod";
            this.FizetesiMod.ReadOnly = true;
            this.FizetesiMod.Width = 83;
            // 
            // NettoVegosszeg
            // 
            this.NettoVegosszeg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.NettoVegosszeg.DataPropertyName = "NettoVegosszeg";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            this.NettoVegosszeg.DefaultCellStyle = dataGridViewCellStyle1;
            this.NettoVegosszeg.HeaderText = "Nettó végösszeg";
            this.NettoVegosszeg.Name = "NettoVegosszeg";
            this.NettoVegosszeg.ReadOnly = true;
            this.NettoVegosszeg.Width = 103;
            // 
            // AfaOsszege
            // 
            this.AfaOsszege.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.AfaOsszege.DataPropertyName = "AfaOsszeg";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.AfaOsszege.DefaultCellStyle = dataGridViewCellStyle2;
            this.AfaOsszege.HeaderText = "Áfa összege";
            this.AfaOsszege.Name = "AfaOsszege";
            this.AfaOsszege.ReadOnly = true;
            this.AfaOsszege.Width = 83;
            // 
            // BruttoVegosszeg
            // 
            this.BruttoVegosszeg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.BruttoVegosszeg.DataPropertyName = "BruttoVegosszeg";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.BruttoVegosszeg.DefaultCellStyle = dataGridViewCellStyle3;
            this.BruttoVegosszeg.HeaderText = "Bruttó végösszeg";
            this.BruttoVegosszeg.Name = "BruttoVegosszeg";
            this.BruttoVegosszeg.ReadOnly = true;
            this.BruttoVegosszeg.Width = 105;
            // 
            // Devizanem
            // 
            this.Devizanem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Devizanem.DataPropertyName = "Devizanem";
            this.Devizanem.HeaderText = "Devizanem";
            this.Devizanem.Name = "Devizanem";
            this.Devizanem.ReadOnly = true;
            this.Devizanem.Width = 85;
            // 
            // Uzenet
            // 
            this.Uzenet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Uzenet.DataPropertyName = "Uzenet";
            this.Uzenet.HeaderText = "Üzenet";
            this.Uzenet.MinimumWidth = 100;
            this.Uzenet.Name = "Uzenet";
            this.Uzenet.ReadOnly = true;
            // 
            // Letoltve
            // 
            this.Letoltve.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Letoltve.DataPropertyName = "Letoltve";
            this.Letoltve.HeaderText = "Letöltve";
            this.Letoltve.Name = "Letoltve";
            this.Letoltve.ReadOnly = true;
            this.Letoltve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Letoltve.Visible = false;
            // 
            // Adoszam
            // 
            this.Adoszam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Adoszam.DataPropertyName = "Adotorzsszam";
            this.Adoszam.HeaderText = "Adószám";
            this.Adoszam.Name = "Adoszam";
            this.Adoszam.ReadOnly = true;
            this.Adoszam.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Adoszam.Visible = false;
            // 
            // CsoporttagAdoszam
            // 
            this.CsoporttagAdoszam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.CsoporttagAdoszam.DataPropertyName = "CsoporttagAdotorzsszam";
            this.CsoporttagAdoszam.HeaderText = "Csoporttag adószám";
            this.CsoporttagAdoszam.Name = "CsoporttagAdoszam";
            this.CsoporttagAdoszam.ReadOnly = true;
            this.CsoporttagAdoszam.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CsoporttagAdoszam.Visible = false;
            // 
            // TranzakcioAzonosito
            // 
            this.TranzakcioAzonosito.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.TranzakcioAzonosito.DataPropertyName = "TranzakcioAzonosito";
            this.TranzakcioAzonosito.HeaderText = "Tranzakció azonosító";
            this.TranzakcioAzonosito.Name = "TranzakcioAzonosito";
            this.TranzakcioAzonosito.ReadOnly = true;
            this.TranzakcioAzonosito.Visible = false;
            // 
            // SzamlaMuvelet
            // 
            this.SzamlaMuvelet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SzamlaMuvelet.DataPropertyName = "Szamlamuvelet";
            this.SzamlaMuvelet.HeaderText = "Számla művelet";
            this.SzamlaMuvelet.Name = "SzamlaMuvelet";
            this.SzamlaMuvelet.ReadOnly = true;
            this.SzamlaMuvelet.Visible = false;
            // 
            // SzamlaTipus
            // 
            this.SzamlaTipus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SzamlaTipus.DataPropertyName = "SzamlaTipus";
            this.SzamlaTipus.HeaderText = "Számla típus";
            this.SzamlaTipus.Name = "SzamlaTipus";
            this.SzamlaTipus.ReadOnly = true;
            this.SzamlaTipus.Visible = false;
            // 
            // Valaszido
            // 
            this.Valaszido.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Valaszido.DataPropertyName = "Valaszido";
            this.Valaszido.HeaderText = "Válaszidő";
            this.Valaszido.Name = "Valaszido";
            this.Valaszido.ReadOnly = true;
            this.Valaszido.Visible = false;
            // 
            // btnTovabb
            // 
            this.btnTovabb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTovabb.Location = new System.Drawing.Point(893, 694);
            this.btnTovabb.Name = "btnTovabb";
            this.btnTovabb.Size = new System.Drawing.Size(100, 23);
            this.btnTovabb.TabIndex = 8;
            this.btnTovabb.Text = "Tovább (Esc)";
            this.btnTovabb.UseVisualStyleBackColor = true;
            // 
            // cbxMindenSzamlaKivonatBetoltese
            // 
            this.cbxMindenSzamlaKivonatBetoltese.AutoSize = true;
            this.cbxMindenSzamlaKivonatBetoltese.Location = new System.Drawing.Point(758, 13);
            this.cbxMindenSzamlaKivonatBetoltese.Name = "cbxMindenSzamlaKivonatBetoltese";
            this.cbxMindenSzamlaKivonatBetoltese.Size = new System.Drawing.Size(180, 17);
            this.cbxMindenSzamlaKivonatBetoltese.TabIndex = 9;
            this.cbxMindenSzamlaKivonatBetoltese.Text = "Minden számla kivonat betöltése";
            this.cbxMindenSzamlaKivonatBetoltese.UseVisualStyleBackColor = true;
            this.cbxMindenSzamlaKivonatBetoltese.Visible = false;
            // 
            // SzamlakLetolteseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.cbxMindenSzamlaKivonatBetoltese);
            this.Controls.Add(this.btnTovabb);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnLeallitas);
            this.Controls.Add(this.btnSzamlakLetoltese);
            this.Controls.Add(this.btnSzamlakKivonatosLekerese);
            this.Controls.Add(this.dtpIg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpTol);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "SzamlakLetolteseView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Számlák letöltése";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer fields; the constructor refers to the column fields by name to set their header
        /// style and visibility.
        /// </summary>
        private IContainer components;
        private Label label1;
        private DateTimePicker dtpTol;
        private Label label2;
        private DateTimePicker dtpIg;
        private Button btnSzamlakKivonatosLekerese;
        private Button btnSzamlakLetoltese;
        private Button btnLeallitas;
        private DataGridView dataGridView;
        private Button btnTovabb;
        private CheckBox cbxMindenSzamlaKivonatBetoltese;
        private BindingSource bindingSource;
        private DataGridViewCheckBoxColumn Letoltendo;
        private DataGridViewTextBoxColumn SzamlaSorszam;
        private DataGridViewTextBoxColumn Partnernev;
        private DataGridViewTextBoxColumn KibocsatasDatuma;
        private DataGridViewTextBoxColumn TeljesitesDatuma;
        private DataGridViewTextBoxColumn FizetesiMod;
        private DataGridViewTextBoxColumn NettoVegosszeg;
        private DataGridViewTextBoxColumn AfaOsszege;
        private DataGridViewTextBoxColumn BruttoVegosszeg;
        private DataGridViewTextBoxColumn Devizanem;
        private DataGridViewTextBoxColumn Uzenet;
        private DataGridViewCheckBoxColumn Letoltve;
        private DataGridViewTextBoxColumn Adoszam;
        private DataGridViewTextBoxColumn CsoporttagAdoszam;
        private DataGridViewTextBoxColumn TranzakcioAzonosito;
        private DataGridViewTextBoxColumn SzamlaMuvelet;
        private DataGridViewTextBoxColumn SzamlaTipus;
        private DataGridViewTextBoxColumn Valaszido;
    }
}
