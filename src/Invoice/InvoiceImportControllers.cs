using Konverter.Entities;
using Konverter.Invoice.View;

namespace Konverter.Invoice.Controller
{
    /// <summary>
    /// Helyettesítők: a Számlázz.hu CSV és a devizás adóhatósági XML feldolgozása ebben a
    /// programváltozatban még nem érhető el (a HufSzamlazzHuImportController a beolvasója nélkül nincs
    /// a fordításban).
    /// </summary>
    public class HufSzamlazzHuImportController : InvoiceImportController
    {
        public HufSzamlazzHuImportController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, true) { }

        public override void LoadImportFile() => Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció ebben a programváltozatban még nem érhető el.");
    }

    public class CurrencyNavXmlImporController : InvoiceImportController
    {
        public CurrencyNavXmlImporController(InvoiceImportUserControl userControl, string fileFilter, Ceg company) : base(userControl, fileFilter, company, false) { }

        public override void LoadImportFile() => Segedprogramok.MegjelenitInformationMsgBox("Ez a funkció ebben a programváltozatban még nem érhető el.");
    }
}
