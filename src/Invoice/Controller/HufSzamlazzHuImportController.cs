/*
 * Reads a CSV invoice file for the selected period through HufSzamlazzHuCsvImporter and stores the
 * resulting table and payment methods in the inherited exportParameter. LoadImportFile resets the
 * control, builds the date range, reads the file, imports it and checks the row count. Only a
 * non-empty table marks the control as loaded. Failures are logged, shown as a format error and
 * followed by a reset.
 */
using System;
using Konverter.Invoice.Importers;
using log4net;
using System.Reflection;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// Szamlazz.hu formátumú számlázási fájlok feldolgozása, export állományok előállítása.
    /// </summary>
    public class HufSzamlazzHuImportController : InvoiceImportController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public HufSzamlazzHuImportController(View.InvoiceImportUserControl userControl,
                                                String fileFilter,
                                                Entities.Ceg company) : base(userControl, fileFilter, company, true)
        {
        }

        /// <summary>
        /// Számlázz.hu formátumú számlafájl beolvasása a feldolgozáshoz.
        /// </summary>
        public override void LoadImportFile()
        {
            try
            {
                userControl.Reset();
                Period period = GetImportPeriod();
                // The DateTime constructor throws for an impossible day such as 31 June, and the
                // catch block reports it as a CSV format error.
                DateTime fromDate = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime toDate = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                importer = new HufSzamlazzHuCsvImporter(fileName, fromDate, toDate, Program.FREE_VERZIO);
                importer.ReadImportFile();

                // Import and GetMethodOfPayment run only after ReadImportFile, in that order, as
                // the initializer evaluates them.
                exportParameter = new InvoiceExportParameters()
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment()
                };

                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    // No invoice in the range means a message, a second reset and no status
                    // change.
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                }
                else
                {
                    SetUserControlStatusAfterSuccessfulImport();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("A CSV-fájl beolvasása sikertelen, mert a kiválasztott fájl nem felel meg a várt formátumnak. Ellenőrizze, hogy a Konverter program kezelési leírásában előírt módon állították-e elő a fájlt!");
                // The control is reset after the error so that the failed attempt ends the same
                // way as an empty one.
                userControl.Reset();
            }
        }
    }
}
