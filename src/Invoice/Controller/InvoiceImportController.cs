using System;
using System.Windows.Forms;
using Konverter.Entities;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// A kimenő számlák fájlból történő feladásának közös vezérlője: a fájl kiválasztása, a beolvasás
    /// időszaka, a beolvasott számlák megjelenítése és a feladás.
    /// </summary>
    public abstract class InvoiceImportController
    {
        protected readonly InvoiceImportUserControl userControl;
        protected readonly string fileFilter;
        protected readonly Ceg company;
        /// <summary>Igaz, ha a beolvasott fájl CSV (a többi XML).</summary>
        protected readonly bool csvImport;
        protected string fileName;
        protected InvoiceImporter importer;
        protected InvoiceExportParameters exportParameter;

        protected InvoiceImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company, bool csvImport)
        {
            this.userControl = userControl;
            this.fileFilter = fileFilter;
            this.company = company;
            this.csvImport = csvImport;
        }

        public string FileFilter => fileFilter;

        public string FileName { get => fileName; set => fileName = value; }

        public Ceg Company => company;

        public InvoiceExportParameters ExportParameter => exportParameter;

        /// <summary>A kiválasztott fájl beolvasása a feladáshoz.</summary>
        public abstract void LoadImportFile();

        /// <summary>
        /// A beolvasás időszaka az időszak megadása ablakból; Mégse esetén az ablak alapértelmezése
        /// (az előző hónap).
        /// </summary>
        protected Period GetImportPeriod()
        {
            using (var form = new IdoszakMegadasaForm())
            {
                form.ShowDialog(userControl.MainForm);
                return new Period
                {
                    StartYear = form.Tol.Year, StartMonth = form.Tol.Month, StartDay = form.Tol.Day,
                    EndYear = form.Ig.Year, EndMonth = form.Ig.Month, EndDay = form.Ig.Day
                };
            }
        }

        /// <summary>A beolvasott számlák a vezérlő rácsába kerülnek, és a feladás elérhetővé válik.</summary>
        protected void SetUserControlStatusAfterSuccessfulImport()
        {
            userControl.MegjelenitSzamlak(exportParameter.ImportDataTable);
        }

        /// <summary>Üzenet azokról a számlákról, amelyeken nincs áfarovat (ezek áfa nélkül kerülnek feladásra).</summary>
        protected void ShowNumberOfInvoicesHaveNotVatRowFields()
        {
            if (importer.NumberOfInvoicesHaveNotVatRowFields > 0)
            {
                Segedprogramok.MegjelenitWarningMsgBox($"A fájlban {importer.NumberOfInvoicesHaveNotVatRowFields} db olyan számla van, amelynek nincs áfarovata (áfakulcsonkénti összesítése)! Ezek nettó és áfa összege nulla, ellenőrizze őket a feladás előtt!");
            }
        }
    }
}
