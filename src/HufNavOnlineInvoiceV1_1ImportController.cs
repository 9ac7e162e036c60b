/*
 * Reads an online invoice XML file with the v1.1 importer, limited to a period chosen by the user,
 * and builds export parameters from the imported rows and payment methods. An empty result or any
 * exception resets the user control and shows a message box instead of finishing. In the free
 * edition a SwitchStandardVersionForm dialog is shown before the success status is set.
 */
using System;
using System.Windows.Forms;
using Konverter.Invoice.Controller;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;
using log4net;

namespace Konverter
{
    /// <summary>
    /// Az online számla hivatalos v1.1-es változatának a beolvasásáért felelős osztály.
    /// </summary>
    public class HufNavOnlineInvoiceV1_1ImportController : HufNavOnlineInvoiceV1_0ImportController
    {
        public HufNavOnlineInvoiceV1_1ImportController(InvoiceImportUserControl userControl,
            String fileFilter, Entities.Ceg company) : base(userControl, fileFilter, company) { }

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public override void LoadImportFile()
        {
            try
            {   
                // Clearing the control first keeps data from an earlier import from staying on
                // screen if this load stops early.
                userControl.Reset();

                Invoice.Period period = GetImportPeriod();

                // The DateTime constructor throws on an impossible day or month, and that
                // exception ends up in the catch below.
                var periodFrom = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                var periodTo = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                importer = new HufNavOnlineInvoiceV1_1Importer(fileName, periodFrom, periodTo, Program.FREE_VERZIO);
                // The file is read first. Import and GetMethodOfPayment are then called on the
                // same importer instance.
                importer.ReadImportFile();

                exportParameter = new Invoice.InvoiceExportParameters
                {
                    ImportDataTable = importer.Import(), MethodOfPayments = importer.GetMethodOfPayment()
                };

                // Zero rows means no invoice fell inside the period, so the method returns without
                // setting the success status.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                    return;
                }

                if (Program.FREE_VERZIO)
                {
                    // The using block disposes the dialog once ShowDialog returns, and the import
                    // then goes on to finish normally.
                    using (SwitchStandardVersionForm form = new SwitchStandardVersionForm(userControl.MainForm))
                    {
                        form.ShowDialog();
                    }
                }

                SetUserControlStatusAfterSuccessfulImport();
            }
            catch (Exception e)
            {
                // Every exception type lands here, including date errors, and the user sees the
                // same message about the file.
                log.Error(e);
                Segedprogramok.MegjelenitErrorMsgBox("Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! Kérjük, küldje a fájlt felülvizsgálatra a ugyfelszolgalat@szallito.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.");
                userControl.Reset();
                return;
            }
        }
    }
}
