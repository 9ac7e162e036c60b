/*
 * Reads a NAV XML invoice file for the chosen period and prepares it for export. LoadImportFile
 * resets the control, builds a date range from GetImportPeriod and lets HufNavXmlImporter read the
 * file. Both the importer and the resulting exportParameter are kept in fields inherited from the
 * base controller. An empty result shows a message and resets the control. Otherwise the free
 * version shows its dialog, test mode sorts the rows, the control gets its loaded status and
 * ShowNumberOfInvoicesHaveNotVatRowFields is called. Failures are logged, shown together with the
 * exception text, and reset the control.
 */
using System;
using Konverter.Invoice;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;
using log4net;
using System.Reflection;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// NAV XML formátumú számlázási fájlok feldolgozása, export állományok előállítása.
    /// </summary>
    public class HufNavXmlImportController : InvoiceImportController
    {
        /// <summary>
        /// The logger is taken from the declaring type through reflection, so entries are tagged
        /// with this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public HufNavXmlImportController(InvoiceImportUserControl userControl, 
                                                String fileFilter,
                                                Entities.Ceg company): base(userControl, fileFilter, company, false)
        { }

        /// <summary>
        /// NAV XML formátumú számlafájl beolvasása a feldolgozáshoz.
        /// </summary>
        public override void LoadImportFile()
        {
            try
            {
                userControl.Reset();
                Period period = GetImportPeriod();
                // An impossible date such as 30 February makes the DateTime constructor throw, and
                // the catch block then shows the XML error message.
                DateTime fromDate = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime toDate = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                importer = new HufNavXmlImporter(fileName, fromDate, toDate, Program.FREE_VERZIO);
                importer.ReadImportFile();

                // ReadImportFile has already run, and the initializer calls Import first and
                // GetMethodOfPayment second.
                exportParameter = new InvoiceExportParameters()
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment()
                };

                // A zero-row result stops here: the control is reset and neither the status update
                // nor the VAT report runs.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                }
                else
                {
                    if (Program.FREE_VERZIO)
                    {
                        // This is shown as a modal dialog and disposed when the using block ends,
                        // so processing continues only after it is closed.
                        using (var switchStandardVersionForm = new SwitchStandardVersionForm(userControl.MainForm))
                        {
                            switchStandardVersionForm.ShowDialog();
                        }
                    }

                    if (Program.TesztMod)
                    {
                        // a teszt felületen a számla sorszám szerint növekvő sorrendbe rendezzük.
                        var dataView = exportParameter.ImportDataTable.DefaultView;
                        dataView.Sort = Common.GlobalStrings.INVOICE_NUMBER_COLUMN_NAME + " asc";
                        // ToTable copies the view's rows in sorted order into a new table that
                        // replaces the one from Import, because setting Sort on the view alone
                        // does not reorder Rows. For example, invoice numbers A-003, A-001, A-002
                        // come out as A-001, A-002, A-003.
                        exportParameter.ImportDataTable = dataView.ToTable();
                    }

                    SetUserControlStatusAfterSuccessfulImport();
                    // This runs only for a non-empty import, after the control's status has been
                    // set.
                    ShowNumberOfInvoicesHaveNotVatRowFields();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // ex.Message is appended so that the user sees the underlying cause after the
                // fixed explanation.
                Segedprogramok.MegjelenitErrorMsgBox("Az adóhatósági XML-fájl beolvasása sikertelen, mert a kiválasztott " +
                                                            "XML-fájl nem felel meg az előírásoknak! " +
                                                            "A problémát jelezze a számlázó program fejlesztője felé vagy küldje el a fájlt felülvizsgálatra a ugyfelszolgalat@szoftverhaz.example címre. " +
                                                            "A felülvizsgálat díját a kezelési leírás tartalmazza." + " A hiba további részletei: " + ex.Message);
                // Reset is called again after the message, as on the empty-result path.
                userControl.Reset();
            }
        }
    }
}
