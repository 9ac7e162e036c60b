using System;

namespace Konverter.Invoice.Importers
{
    /// <summary>
    /// A Számlázz.hu CSV fájl beolvasója. A fájl oszlopainak felépítését a program nem írja le (a
    /// kezelési leírás nem része a forrásnak), ezért ez a programváltozat nem olvassa be: a beolvasás
    /// ezt mondja ki, a vezérlő hibaüzenetet ad.
    /// </summary>
    public class HufSzamlazzHuCsvImporter : InvoiceImporter
    {
        public HufSzamlazzHuCsvImporter(string fileName, DateTime from, DateTime to, bool freeVersion) : base(fileName, from, to, freeVersion) { }

        public override void ReadImportFile()
        {
            throw new NotSupportedException("A Számlázz.hu CSV fájl felépítése ebben a programváltozatban nem olvasható be.");
        }
    }
}
