/*
 * Reads foreign-currency outgoing invoices from the tax authority XML file for a chosen period and
 * prepares them for export. LoadImportFile clears the user control, turns the period into start
 * and end dates, has the importer read and convert the file, and stores the result in
 * exportParameter with Currency set. An empty result and any exception both end with the user
 * control reset, so a failed or empty load never leaves earlier data on screen.
 */
using System;
using Konverter.Invoice.Importers;
using Konverter.Invoice.View;
using log4net;
using System.Reflection;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// Devizás kimenő számlák az adóhatósági XML fájlból: a forintos adóhatósági XML vezérlő menete a
    /// devizás beolvasóval; a feladás a CurrencyExportFilesGenerator bejegyzéseivel készül.
    /// </summary>
    public class CurrencyNavXmlImporController : InvoiceImportController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CurrencyNavXmlImporController(InvoiceImportUserControl userControl, String fileFilter, Entities.Ceg company) : base(userControl, fileFilter, company, false) { }

        public override void LoadImportFile()
        {
            try
            {
                userControl.Reset();
                Period period = GetImportPeriod();
                // An impossible day in the period makes the DateTime constructor throw, which ends
                // in the general error message below.
                DateTime fromDate = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime toDate = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                importer = new CurrencyNavXmlImporter(fileName, fromDate, toDate, Program.FREE_VERZIO);
                // ReadImportFile is called first, and Import and GetMethodOfPayment are then taken
                // from the same importer instance.
                importer.ReadImportFile();

                exportParameter = new InvoiceExportParameters()
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment(),
                    Currency = true
                };

                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    Segedprogramok.MegjelenitInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!");
                    userControl.Reset();
                }
                else
                {
                    SetUserControlStatusAfterSuccessfulImport();
                    ShowNumberOfInvoicesHaveNotVatRowFields();
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the user sees only its Message after
                // the fixed text.
                log.Error(ex);
                Segedprogramok.MegjelenitErrorMsgBox("Az adóhatósági XML-fájl beolvasása sikertelen, mert a kiválasztott " +
                                                            "XML-fájl nem felel meg az előírásoknak! " +
                                                            "A problémát jelezze a számlázó program fejlesztője felé vagy küldje el a fájlt felülvizsgálatra a ugyfelszolgalat@szoftverhaz.example címre. " +
                                                            "A felülvizsgálat díját a kezelési leírás tartalmazza." + " A hiba további részletei: " + ex.Message);
                userControl.Reset();
            }
        }
    }
}
