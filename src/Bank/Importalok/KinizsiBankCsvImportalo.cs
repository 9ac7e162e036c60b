/*
 * Imports a semicolon-separated CSV with named columns, decoded as Windows-1250. BeolvasImportFajl
 * clears beolvasottSorok and fills it with one BankiTetel per data line. Importal keeps the
 * entries whose date lies between tol and ig or is missing, and whose currency equals Huf. It
 * rounds each amount and falls back to the transaction name when GeneralSzoveg yields blank text,
 * then adds the rows to importDataTable, sorts it and returns it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using CsvHelper;

namespace Konverter.Bank.Importalok
{
    public class KinizsiBankCsvImportalo : BankImportalo
    {
        private readonly List<BankiTetel> beolvasottSorok = new List<BankiTetel>();
        
        public KinizsiBankCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok.Clear();
            using (StreamReader sr = new StreamReader(fajlnev, Encoding.GetEncoding(1250)))
            {
                using (CsvReader csv = new CsvReader(sr))
                {
                    csv.Configuration.Delimiter = ";";
                    // The first Read reaches the header line so ReadHeader can map the column
                    // names used by GetField below.
                    csv.Read();
                    csv.ReadHeader();
                    while (csv.Read())
                    {
                        DateTime? datum;
                        try
                        {
                            // A date that fails to convert becomes null, and such rows are added
                            // with the first column set to true.
                            datum = csv.GetField<DateTime>("Dátum");
                        }
                        catch
                        {
                            datum = null;
                        }
                        BankiTetel sor = new BankiTetel();
                        sor.Datum = datum;
                        sor.Nev = csv.GetField<string>("Partner");
                        sor.Bankszamlaszam = csv.GetField<string>("Ellenszámla");
                        sor.Kozlemeny = csv.GetField<string>("Közlemény");
                        sor.Devizanem = csv.GetField<string>("Dnem");
                        sor.Osszeg = csv.GetField<decimal>("Összeg");
                        sor.TranzakcioTipusa = csv.GetField<string>("Tranzakció neve");

                        beolvasottSorok.Add(sor);
                    }
                }
            }
        }

        public override DataTable Importal()
        {
            int szamlalo = 0;
            foreach (BankiTetel bankiTetel in beolvasottSorok)
            {
                // A row with a missing date still needs its currency to equal Huf, or it is
                // skipped.
                if ((bankiTetel.Datum != null && ((bankiTetel.Datum < tol) || (bankiTetel.Datum > ig))) || (bankiTetel.Devizanem != Huf))
                    continue;

                // In demo mode the sixth kept row stops the loop, so at most five rows are
                // imported.
                if (szamlalo++ == 5 && DemoUzemmod)
                    break;

                // Halves round away from zero, so 10.5 becomes 11 and -10.5 becomes -11.
                decimal osszeg = Math.Round(bankiTetel.Osszeg, MidpointRounding.AwayFromZero);
                string partnerNev = Segedprogramok.CleanString(bankiTetel.Nev);
                string kozlemeny = Segedprogramok.CleanString(bankiTetel.Kozlemeny);
                string tranzakcioTipusa = bankiTetel.TranzakcioTipusa;
                string partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel.Bankszamlaszam);

                string konyvNev = GeneralSzoveg(kozlemeny, partnerNev);

                // Only the booking text is replaced by the transaction name, and kozlemeny keeps
                // what was read.
                if (string.IsNullOrWhiteSpace(konyvNev) && !string.IsNullOrWhiteSpace(tranzakcioTipusa))
                {
                    konyvNev = tranzakcioTipusa;
                }

                konyvNev = Segedprogramok.SubText(konyvNev, konyveloprogram);
                importDataTable.Rows.Add(!bankiTetel.Datum.HasValue, bankiTetel.Datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev);
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
