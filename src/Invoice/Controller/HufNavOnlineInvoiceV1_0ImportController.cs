/*
 * Loads a NAV online invoice XML file for the selected period into the state shared with the base
 * controller. LoadImportFile resets the user control and turns GetImportPeriod into a date range.
 * It hands the file name, the range and the free-version flag to HufNavOnlineInvoiceV1_0Importer,
 * then stores the importer's table and payment methods in exportParameter. An empty table leads to
 * a message and a reset. A non-empty one may show the version dialog before the control is marked
 * as loaded, and any exception is logged and reported in a message box.
 */
using System;
using Konverter.Invoice;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;
using log4net;
using System.Reflection;

namespace Konverter.Invoice.Controller
{
    public class HufNavOnlineInvoiceV1_0ImportController : InvoiceImportController
    {
        /// <summary>
        /// The logger is resolved through reflection from the declaring type, so its entries carry
        /// this controller's class name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public HufNavOnlineInvoiceV1_0ImportController(
            InvoiceImportUserControl userControl,
            String fileFilter,
            Entities.Ceg company): base(userControl, fileFilter, company, false)
        {

        }

        /// <summary>
        /// NAV online számla fájl beolvasás.
        /// </summary>
        public override void LoadImportFile()
        {
            try
            {
                userControl.Reset();
                Period period = GetImportPeriod();
                // The DateTime constructor throws on an impossible date such as 31 April, and that
                // exception ends in the catch block below with the file-format message.
                DateTime fromDate = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime toDate = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                importer = new HufNavOnlineInvoiceV1_0Importer(fileName, fromDate, toDate, Program.FREE_VERZIO);
                importer.ReadImportFile();

                // The initializer is built only after ReadImportFile has run, and it calls Import
                // before GetMethodOfPayment.
                exportParameter = new InvoiceExportParameters()
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment()
                };

                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    // When no invoice falls into the range, the control is reset again and
                    // SetUserControlStatusAfterSuccessfulImport is skipped.
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                }
                else
                {
                    if (Program.FREE_VERZIO)
                    {
                        // The dialog is modal and disposed by the using block, so the success
                        // status is set only after the user closes it.
                        using (var SwitchStandardVersionForm = new SwitchStandardVersionForm(userControl.MainForm))
                        {
                            SwitchStandardVersionForm.ShowDialog();
                        }
                    }

                    SetUserControlStatusAfterSuccessfulImport();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! Kérjük, küldje a fájlt felülvizsgálatra a ugyfelszolgalat@szoftverhaz.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.");
            }
        }
    }

}
