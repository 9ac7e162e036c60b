namespace Konverter.Caldarel
{
    partial class BejovoSzamlakFeladasaForm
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
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMegse = new System.Windows.Forms.Button();
            this.btnFeladas = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tbxSzallitoNaplo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxForintosBejovoSzamlaKezdoSorszam = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxPenztarNaplo = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tbxDevizasSzallitoNaplo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxDevizasBejovoSzamlaKezdoSorszam = new System.Windows.Forms.TextBox();
            this.cbxKonyvelesbolAtvettNevekHasznalata = new System.Windows.Forms.CheckBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 248);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(299, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            this.progressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(299, 248);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnMegse);
            this.flowLayoutPanel1.Controls.Add(this.btnFeladas);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(105, 212);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(191, 29);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // btnMegse
            // 
            this.btnMegse.AutoSize = true;
            this.btnMegse.Location = new System.Drawing.Point(3, 3);
            this.btnMegse.Name = "btnMegse";
            this.btnMegse.Size = new System.Drawing.Size(76, 23);
            this.btnMegse.TabIndex = 0;
            this.btnMegse.Text = "Mégse (Esc)";
            this.btnMegse.UseVisualStyleBackColor = true;
            this.btnMegse.Click += new System.EventHandler(this.BtnMegse_Click);
            // 
            // btnFeladas
            // 
            this.btnFeladas.AutoSize = true;
            this.btnFeladas.Location = new System.Drawing.Point(85, 3);
            this.btnFeladas.Name = "btnFeladas";
            this.btnFeladas.Size = new System.Drawing.Size(103, 23);
            this.btnFeladas.TabIndex = 1;
            this.btnFeladas.Text = "Feladás (Ctrl - Ent)";
            this.btnFeladas.UseVisualStyleBackColor = true;
            this.btnFeladas.Click += new System.EventHandler(this.BtnFeladas_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cbxKonyvelesbolAtvettNevekHasznalata, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(293, 203);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Location = new System.Drawing.Point(3, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Forintos belföldi bejövő számlák";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.tbxSzallitoNaplo, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbxForintosBejovoSzamlaKezdoSorszam, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tbxPenztarNaplo, 1, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(281, 78);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tbxSzallitoNaplo
            // 
            this.tbxSzallitoNaplo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxSzallitoNaplo.Location = new System.Drawing.Point(122, 29);
            this.tbxSzallitoNaplo.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tbxSzallitoNaplo.MaxLength = 1;
            this.tbxSzallitoNaplo.Name = "tbxSzallitoNaplo";
            this.tbxSzallitoNaplo.Size = new System.Drawing.Size(25, 20);
            this.tbxSzallitoNaplo.TabIndex = 3;
            this.tbxSzallitoNaplo.Validating += new System.ComponentModel.CancelEventHandler(this.TbxSzallitoNaplo_Validating);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Szállító napló:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kezdő számlasorszám:";
            // 
            // tbxForintosBejovoSzamlaKezdoSorszam
            // 
            this.tbxForintosBejovoSzamlaKezdoSorszam.Location = new System.Drawing.Point(122, 3);
            this.tbxForintosBejovoSzamlaKezdoSorszam.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tbxForintosBejovoSzamlaKezdoSorszam.MaxLength = 7;
            this.tbxForintosBejovoSzamlaKezdoSorszam.Name = "tbxForintosBejovoSzamlaKezdoSorszam";
            this.tbxForintosBejovoSzamlaKezdoSorszam.Size = new System.Drawing.Size(60, 20);
            this.tbxForintosBejovoSzamlaKezdoSorszam.TabIndex = 1;
            this.tbxForintosBejovoSzamlaKezdoSorszam.Validating += new System.ComponentModel.CancelEventHandler(this.TbxForintosBejovoSzamlaKezdoSorszam_Validating);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Pénztár napló:";
            // 
            // tbxPenztarNaplo
            // 
            this.tbxPenztarNaplo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPenztarNaplo.Location = new System.Drawing.Point(122, 55);
            this.tbxPenztarNaplo.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tbxPenztarNaplo.MaxLength = 1;
            this.tbxPenztarNaplo.Name = "tbxPenztarNaplo";
            this.tbxPenztarNaplo.Size = new System.Drawing.Size(25, 20);
            this.tbxPenztarNaplo.TabIndex = 3;
            this.tbxPenztarNaplo.Validating += new System.ComponentModel.CancelEventHandler(this.TbxPenztarNaplo_Validating);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.tableLayoutPanel4);
            this.groupBox2.Location = new System.Drawing.Point(3, 129);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(287, 71);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Devizás belföldi bejövő számlák";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.tbxDevizasSzallitoNaplo, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbxDevizasBejovoSzamlaKezdoSorszam, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(281, 52);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // tbxDevizasSzallitoNaplo
            // 
            this.tbxDevizasSzallitoNaplo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxDevizasSzallitoNaplo.Location = new System.Drawing.Point(122, 29);
            this.tbxDevizasSzallitoNaplo.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tbxDevizasSzallitoNaplo.MaxLength = 1;
            this.tbxDevizasSzallitoNaplo.Name = "tbxDevizasSzallitoNaplo";
            this.tbxDevizasSzallitoNaplo.Size = new System.Drawing.Size(25, 20);
            this.tbxDevizasSzallitoNaplo.TabIndex = 3;
            this.tbxDevizasSzallitoNaplo.Validating += new System.ComponentModel.CancelEventHandler(this.TbxDevizasSzallitoNaplo_Validating);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Napló:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Kezdő számlasorszám:";
            // 
            // tbxDevizasBejovoSzamlaKezdoSorszam
            // 
            this.tbxDevizasBejovoSzamlaKezdoSorszam.Location = new System.Drawing.Point(122, 3);
            this.tbxDevizasBejovoSzamlaKezdoSorszam.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.tbxDevizasBejovoSzamlaKezdoSorszam.MaxLength = 7;
            this.tbxDevizasBejovoSzamlaKezdoSorszam.Name = "tbxDevizasBejovoSzamlaKezdoSorszam";
            this.tbxDevizasBejovoSzamlaKezdoSorszam.Size = new System.Drawing.Size(60, 20);
            this.tbxDevizasBejovoSzamlaKezdoSorszam.TabIndex = 1;
            this.tbxDevizasBejovoSzamlaKezdoSorszam.Validating += new System.ComponentModel.CancelEventHandler(this.TbxDevizasBejovoSzamlaKezdoSorszam_Validating);
            // 
            // cbxKonyvelesbolAtvettNevekHasznalata
            // 
            this.cbxKonyvelesbolAtvettNevekHasznalata.AutoSize = true;
            this.cbxKonyvelesbolAtvettNevekHasznalata.Checked = true;
            this.cbxKonyvelesbolAtvettNevekHasznalata.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxKonyvelesbolAtvettNevekHasznalata.Location = new System.Drawing.Point(3, 3);
            this.cbxKonyvelesbolAtvettNevekHasznalata.Name = "cbxKonyvelesbolAtvettNevekHasznalata";
            this.cbxKonyvelesbolAtvettNevekHasznalata.Size = new System.Drawing.Size(242, 17);
            this.cbxKonyvelesbolAtvettNevekHasznalata.TabIndex = 2;
            this.cbxKonyvelesbolAtvettNevekHasznalata.Text = "Könyvelő programból átvett nevek használata";
            this.cbxKonyvelesbolAtvettNevekHasznalata.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // BejovoSzamlakFeladasaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(299, 270);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BejovoSzamlakFeladasaForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bejövő számlák feladása";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BejovoSzamlakFeladasaForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BejovoSzamlakFeladasaForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnMegse;
        private System.Windows.Forms.Button btnFeladas;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TextBox tbxSzallitoNaplo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxForintosBejovoSzamlaKezdoSorszam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TextBox tbxDevizasSzallitoNaplo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxDevizasBejovoSzamlaKezdoSorszam;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.CheckBox cbxKonyvelesbolAtvettNevekHasznalata;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxPenztarNaplo;
    }
}
