using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Konverter
{
    partial class KonverterForm
    {
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonverterForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiCegKivalasztasa = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBeallitasok = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFeladas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBankiTetelek = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPenztargepForgalomPtgadatXlsFajlbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpgNaploLekerdezes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLekerdezesek = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiForgalom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRegisztracio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkUpdateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslVerzioszam = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslRegisztraltFelhasznalo = new System.Windows.Forms.ToolStripLabel();
            this.tslFolyamJelzo = new System.Windows.Forms.ToolStripLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCegKivalasztasa,
            this.tsmiBeallitasok,
            this.tsmiFeladas,
            this.tsmiLekerdezesek,
            this.tsmiRegisztracio,
            this.tsmiManual,
            this.tsmiExit});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiCegKivalasztasa
            // 
            this.tsmiCegKivalasztasa.Name = "tsmiCegKivalasztasa";
            resources.ApplyResources(this.tsmiCegKivalasztasa, "tsmiCegKivalasztasa");
            this.tsmiCegKivalasztasa.Click += new System.EventHandler(this.TsmiCegKivalasztasa_Click);
            // 
            // tsmiBeallitasok
            // 
            this.tsmiBeallitasok.Name = "tsmiBeallitasok";
            resources.ApplyResources(this.tsmiBeallitasok, "tsmiBeallitasok");
            this.tsmiBeallitasok.Click += new System.EventHandler(this.TsmiBeallitasok_Click);
            // 
            // tsmiFeladas
            // 
            this.tsmiFeladas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol,
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol,
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0,
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0,
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol,
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol,
            this.toolStripMenuItem2,
            this.tsmiBankiTetelek,
            this.toolStripMenuItem3,
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol,
            this.toolStripMenuItem4,
            this.tsmiPenztargepForgalomPtgadatXlsFajlbol,
            this.tsmiOpgNaploLekerdezes});
            resources.ApplyResources(this.tsmiFeladas, "tsmiFeladas");
            this.tsmiFeladas.Name = "tsmiFeladas";
            // 
            // tsmiKimenoSzamlakAdohatosagiXmlFajlbol
            // 
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Name = "tsmiKimenoSzamlakAdohatosagiXmlFajlbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol, "tsmiKimenoSzamlakAdohatosagiXmlFajlbol");
            this.tsmiKimenoSzamlakAdohatosagiXmlFajlbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakAdohatosagiXmlFajlbol_Click);
            // 
            // tsmiKimenoSzamlakSzamlazzHuCsvFajlbol
            // 
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Name = "tsmiKimenoSzamlakSzamlazzHuCsvFajlbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol, "tsmiKimenoSzamlakSzamlazzHuCsvFajlbol");
            this.tsmiKimenoSzamlakSzamlazzHuCsvFajlbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakSzamlazzHuCsvFajlbol_Click);
            // 
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0
            // 
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineXmlFajlbol2_0_Click);
            // 
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0
            // 
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click);
            // 
            // tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol
            // 
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Name = "tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol";
            resources.ApplyResources(this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol, "tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol");
            this.tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol.Click += new System.EventHandler(this.TsmiDevizaKimenoSzamlakAdohatosagiXmlFajlbol_Click);
            // 
            // tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol
            // 
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol.Name = "tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol, "tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol");
            this.tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol.Click += new System.EventHandler(this.TsmiKimenoSzamlakNavOnlineSzamlaRendszerbol_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tsmiBankiTetelek
            // 
            this.tsmiBankiTetelek.Name = "tsmiBankiTetelek";
            resources.ApplyResources(this.tsmiBankiTetelek, "tsmiBankiTetelek");
            this.tsmiBankiTetelek.Click += new System.EventHandler(this.TsmiBankiTetelek_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol
            // 
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol.Name = "tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol";
            resources.ApplyResources(this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol, "tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol");
            this.tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol.Click += new System.EventHandler(this.TsmiBejovoSzamlakNavOnlineSzamlaRendszerbol_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // tsmiPenztargepForgalomPtgadatXlsFajlbol
            // 
            this.tsmiPenztargepForgalomPtgadatXlsFajlbol.Name = "tsmiPenztargepForgalomPtgadatXlsFajlbol";
            resources.ApplyResources(this.tsmiPenztargepForgalomPtgadatXlsFajlbol, "tsmiPenztargepForgalomPtgadatXlsFajlbol");
            this.tsmiPenztargepForgalomPtgadatXlsFajlbol.Click += new System.EventHandler(this.TsmiPenztargepForgalomPtgadatXlsFajlbol_Click);
            // 
            // tsmiOpgNaploLekerdezes
            // 
            this.tsmiOpgNaploLekerdezes.BackColor = System.Drawing.Color.Orange;
            this.tsmiOpgNaploLekerdezes.Name = "tsmiOpgNaploLekerdezes";
            resources.ApplyResources(this.tsmiOpgNaploLekerdezes, "tsmiOpgNaploLekerdezes");
            this.tsmiOpgNaploLekerdezes.Click += new System.EventHandler(this.TsmiOpgNaploLekerdezes_Click);
            // 
            // tsmiLekerdezesek
            // 
            this.tsmiLekerdezesek.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiForgalom});
            resources.ApplyResources(this.tsmiLekerdezesek, "tsmiLekerdezesek");
            this.tsmiLekerdezesek.Name = "tsmiLekerdezesek";
            // 
            // tsmiForgalom
            // 
            this.tsmiForgalom.Name = "tsmiForgalom";
            resources.ApplyResources(this.tsmiForgalom, "tsmiForgalom");
            this.tsmiForgalom.Click += new System.EventHandler(this.TsmiForgalom_Click);
            // 
            // tsmiRegisztracio
            // 
            this.tsmiRegisztracio.Name = "tsmiRegisztracio";
            resources.ApplyResources(this.tsmiRegisztracio, "tsmiRegisztracio");
            this.tsmiRegisztracio.Click += new System.EventHandler(this.TsmiRegisztracio_Click);
            // 
            // tsmiManual
            // 
            this.tsmiManual.Name = "tsmiManual";
            resources.ApplyResources(this.tsmiManual, "tsmiManual");
            this.tsmiManual.Click += new System.EventHandler(this.TsmiKezelesiLeiras_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new System.EventHandler(this.TsmiKilepes_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackgroundImage = global::Konverter.Properties.Resources.ProgramHáttér_v02;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslVerzioszam,
            this.toolStripSeparator1,
            this.tslRegisztraltFelhasznalo,
            this.tslFolyamJelzo});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tslVerzioszam
            // 
            this.tslVerzioszam.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslVerzioszam.IsLink = true;
            this.tslVerzioszam.Name = "tslVerzioszam";
            resources.ApplyResources(this.tslVerzioszam, "tslVerzioszam");
            this.tslVerzioszam.Click += new System.EventHandler(this.TslVerzioszam_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslRegisztraltFelhasznalo
            // 
            this.tslRegisztraltFelhasznalo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslRegisztraltFelhasznalo.Name = "tslRegisztraltFelhasznalo";
            resources.ApplyResources(this.tslRegisztraltFelhasznalo, "tslRegisztraltFelhasznalo");
            // 
            // tslFolyamJelzo
            // 
            this.tslFolyamJelzo.Name = "tslFolyamJelzo";
            resources.ApplyResources(this.tslFolyamJelzo, "tslFolyamJelzo");
            // 
            // KonverterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "KonverterForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KonverterForm_FormClosing);
            this.Load += new System.EventHandler(this.KonverterForm_Load);
            this.Resize += new System.EventHandler(this.KonverterForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmiBeallitasok;
        private ToolStripMenuItem tsmiExit;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStripMenuItem tsmiRegisztracio;
        private ToolStripMenuItem tsmiManual;
        private BackgroundWorker checkUpdateBackgroundWorker;
        private ToolStripMenuItem tsmiFeladas;
        private ToolStripMenuItem tsmiKimenoSzamlakSzamlazzHuCsvFajlbol;
        private ToolStripMenuItem tsmiKimenoSzamlakAdohatosagiXmlFajlbol;
        private ToolStripMenuItem tsmiDevizasKimenoSzamlakAdohatosagiXmlFajlbol;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol2_0;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiCegKivalasztasa;
        private ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiPenztargepForgalomPtgadatXlsFajlbol;
        private ToolStripMenuItem tsmiLekerdezesek;
        private ToolStripMenuItem tsmiForgalom;
        private ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaRendszerbol;
        private ToolStrip toolStrip1;
        private ToolStripLabel tslVerzioszam;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tslRegisztraltFelhasznalo;
        private ToolStripLabel tslFolyamJelzo;
        private ToolStripMenuItem tsmiBankiTetelek;
        private ToolStripMenuItem tsmiBejovoSzamlakNavOnlineSzamlaRendszerbol;
        private ToolStripMenuItem tsmiOpgNaploLekerdezes;
    }
}
