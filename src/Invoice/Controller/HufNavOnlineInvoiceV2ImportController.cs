/*
 * Reads a NAV Online invoice XML file for the chosen period into the import control.
 * LoadImportFile clears the grid, builds the period's first and last day, gets the importer for
 * the file's schema from CreateImporter, reads the file and stores the imported table and payment
 * methods as the export parameters. An empty table ends with an information box. Otherwise the
 * free version first shows the switch-to-standard dialog, and then the control is set to its state
 * after a successful import. The 3.0 controller overrides only CreateImporter, so both schemas go
 * through the same steps and the same error handling.
 */
using System;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;
using log4net;
using System.Reflection;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// A NAV Online számla 2.0 XML fájlok beolvasása, ahogy az 1.0-s vezérlő teszi.
    /// </summary>
    public class HufNavOnlineInvoiceV2ImportController : InvoiceImportController
    {
        /// <summary>
        /// Logger named after the declaring type; used only by the catch block of LoadImportFile.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The 3.0 controller calls this constructor, so the fixed false base argument holds for it
        /// as well.
        /// </summary>
        public HufNavOnlineInvoiceV2ImportController(InvoiceImportUserControl userControl, String fileFilter, Entities.Ceg company)
            : base(userControl, fileFilter, company, false) { }

        /// <summary>A fájl adatsémájának beolvasója (a 3.0-s vezérlő a 3.0-sét adja).</summary>
        protected virtual InvoiceImporter CreateImporter(DateTime fromDate, DateTime toDate) =>
            new HufNavOnlineInvoiceV2Importer(fileName, fromDate, toDate, Program.FREE_VERZIO);

        /// <summary>
        /// NAV online számla fájl beolvasás.
        /// </summary>
        public override void LoadImportFile()
        {
            try
            {
                // Clearing first means a failed or empty read never leaves the previous file's
                // invoices on screen with export enabled.
                userControl.Reset();
                Period period = GetImportPeriod();
                // The period parts go straight into DateTime, so an impossible day or month throws
                // here and ends in the generic error box below.
                DateTime fromDate = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime toDate = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                // The virtual call picks the schema-specific importer; ReadImportFile must finish
                // before Import and GetMethodOfPayment read its data.
                importer = CreateImporter(fromDate, toDate);
                importer.ReadImportFile();

                exportParameter = new InvoiceExportParameters()
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment()
                };

                // With no rows the grid is reset again, so the export button stays disabled.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                }
                else
                {
                    if (Program.FREE_VERZIO)
                    {
                        // The dialog is modal and disposed on close; the import completes the same
                        // way whatever the user chooses in it.
                        using (var switchStandardVersionForm = new SwitchStandardVersionForm(userControl.MainForm))
                        {
                            switchStandardVersionForm.ShowDialog();
                        }
                    }

                    SetUserControlStatusAfterSuccessfulImport();
                }
            }
            catch (Exception ex)
            {
                // Every failure in the steps above, including XML and date parsing errors, ends
                // here, and the grid is cleared so no partial result remains.
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! Kérjük, küldje a fájlt felülvizsgálatra a ugyfelszolgalat@szoftverhaz.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.");
                userControl.Reset();
            }
        }
    }

    /// <summary>
    /// A NAV Online számla 3.0 XML fájlok beolvasása: a 2.0-s vezérlő menete a 3.0-s beolvasóval.
    /// </summary>
    public class NavOnlineSzamlaV3_0Controller : HufNavOnlineInvoiceV2ImportController
    {
        public NavOnlineSzamlaV3_0Controller(InvoiceImportUserControl userControl, String fileFilter, Entities.Ceg company)
            : base(userControl, fileFilter, company) { }

        /// <summary>
        /// Only the importer differs from the 2.0 flow: the 3.0 namespace is used to find the
        /// invoice elements.
        /// </summary>
        protected override InvoiceImporter CreateImporter(DateTime fromDate, DateTime toDate) =>
            new HufNavOnlineInvoiceV3Importer(fileName, fromDate, toDate, Program.FREE_VERZIO);
    }
}
