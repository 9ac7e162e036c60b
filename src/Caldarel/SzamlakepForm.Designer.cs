namespace Konverter.Caldarel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TXTextControl;
    using TXTextControl.DocumentServer;

    partial class SzamlakepForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TXTextControl.TextControl textControl;
        /// <summary>
        /// Pointed at textControl before each merge, once the template is loaded.
        /// </summary>
        private TXTextControl.DocumentServer.MailMerge mailMerge;
        private TXTextControl.StatusBar statusBar1;
        /// <summary>
        /// Shown only in test mode; the constructor overrides the designer's hidden default.
        /// </summary>
        private System.Windows.Forms.Button btnPdfMentes;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Also disposes mailMerge, which InitializeComponent adds to this container; child
                // controls are disposed by the base call.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textControl = new TXTextControl.TextControl();
            this.statusBar1 = new TXTextControl.StatusBar();
            this.btnPdfMentes = new System.Windows.Forms.Button();
            this.mailMerge = new TXTextControl.DocumentServer.MailMerge(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.statusBar1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnPdfMentes, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 450);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textControl
            // 
            this.textControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl.Location = new System.Drawing.Point(3, 32);
            this.textControl.Name = "textControl";
            this.textControl.Size = new System.Drawing.Size(778, 387);
            this.textControl.StatusBar = this.statusBar1;
            this.textControl.TabIndex = 1;
            this.textControl.Text = "textControl1";
            // 
            // statusBar1
            // 
            this.statusBar1.BackColor = System.Drawing.SystemColors.Control;
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar1.Location = new System.Drawing.Point(3, 425);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(778, 22);
            this.statusBar1.TabIndex = 2;
            // 
            // btnPdfMentes
            // 
            this.btnPdfMentes.AutoSize = true;
            this.btnPdfMentes.Location = new System.Drawing.Point(3, 3);
            this.btnPdfMentes.Name = "btnPdfMentes";
            this.btnPdfMentes.Size = new System.Drawing.Size(91, 23);
            this.btnPdfMentes.TabIndex = 3;
            this.btnPdfMentes.Text = "Mentés PDF-be";
            this.btnPdfMentes.UseVisualStyleBackColor = true;
            this.btnPdfMentes.Visible = false;
            this.btnPdfMentes.Click += new System.EventHandler(this.BtnPdfMentes_Click);
            // 
            // SzamlakepForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 450);
            this.Controls.Add(this.tableLayoutPanel1);
            this.KeyPreview = true;
            this.Name = "SzamlakepForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Számlakép";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
