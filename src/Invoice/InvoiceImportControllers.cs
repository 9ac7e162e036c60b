using Konverter.Entities;
using Konverter.Invoice.View;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// Helyettesítők: a kimenő számlák fájlból történő feladásának vezérlői ebben a programváltozatban
    /// még nem olvasnak be fájlt (a régi HufNavXmlImportController és HufSzamlazzHuImportController a
    /// hiányzó beolvasóik miatt nincs a fordításban).
    /// </summary>
    public abstract class InvoiceImportController
    {
        protected readonly InvoiceImportUserControl userControl;
        protected readonly string fileFilter;
        protected readonly Ceg company;

        protected InvoiceImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company, bool csv)
        {
            this.userControl = userControl;
            this.fileFilter = fileFilter;
            this.company = company;
        }
    }

    public class HufNavXmlImportController : InvoiceImportController
    {
        public HufNavXmlImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, false) { }
    }

    public class HufSzamlazzHuImportController : InvoiceImportController
    {
        public HufSzamlazzHuImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, true) { }
    }

    public class HufNavOnlineInvoiceV2ImportController : InvoiceImportController
    {
        public HufNavOnlineInvoiceV2ImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, false) { }
    }

    public class NavOnlineSzamlaV3_0Controller : InvoiceImportController
    {
        public NavOnlineSzamlaV3_0Controller(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, false) { }
    }

    public class CurrencyNavXmlImporController : InvoiceImportController
    {
        public CurrencyNavXmlImporController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, false) { }
    }
}
