/*
 * Imports a semicolon-separated statement decoded with KarakterKodolas. BeolvasImportFajl clears
 * beolvasottSorok and fills it with one BankiTetel per data line, including the transaction type.
 * Importal filters by date only, because no currency column is read. It rounds each amount to
 * whole units, and when GeneralSzoveg yields blank text it uses the transaction type as both
 * notice and booking text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace Konverter.Bank.Importalok
{
    public class Erste2CsvImportalo : BankImportalo
    {
        private readonly List<BankiTetel> beolvasottSorok = new List<BankiTetel>();
        
        public Erste2CsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok.Clear();
            using (StreamReader sr = new StreamReader(fajlnev, KarakterKodolas))
            {
                using (CsvReader csv = new CsvReader(sr))
                {
                    csv.Configuration.Delimiter = ";";
                    // Quote characters are treated as ordinary text, so a quoted field keeps its
                    // quotes and a semicolon inside quotes still splits the field.
                    csv.Configuration.IgnoreQuotes = true;
                    csv.Read();
                    csv.ReadHeader();
                    while (csv.Read())
                    {
                        DateTime? datum;
                        try
                        {
                            // A date that fails to convert becomes null, and such rows pass the
                            // date filter with the first column set to true.
                            datum = csv.GetField<DateTime>("Könyvelés dátuma");
                        }
                        catch
                        {
                            datum = null;
                        }

                        BankiTetel sor = new BankiTetel
                        {
                            Datum = datum,
                            Nev = csv.GetField<string>("Partner neve"),
                            Bankszamlaszam = csv.GetField<string>("Partner számlaszáma"),
                            Kozlemeny = csv.GetField<string>("Közlemény"),
                            Osszeg = csv.GetField<decimal>("Összeg"),
                            TranzakcioTipusa = csv.GetField<string>("Tranzakció típusa")
                        };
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
                // Rows in any currency pass, since only the date is checked.
                if (bankiTetel.Datum != null && ((bankiTetel.Datum < tol) || (bankiTetel.Datum > ig)))
                    continue;

                if (szamlalo++ == 5 && DemoUzemmod)
                    break;

                string partnerNev = Segedprogramok.CleanString(bankiTetel.Nev);
                string partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel.Bankszamlaszam);
                string tranzakcioTipusa = bankiTetel.TranzakcioTipusa;
                string kozlemeny = Segedprogramok.CleanString(bankiTetel.Kozlemeny);
                // Halves round away from zero, so 99.5 becomes 100 and -99.5 becomes -100.
                decimal osszeg = Math.Round(bankiTetel.Osszeg, MidpointRounding.AwayFromZero);

                string konyvNev = GeneralSzoveg(kozlemeny, partnerNev);

                // The fallback also overwrites kozlemeny, so the notice column shows the
                // transaction type too.
                if (string.IsNullOrWhiteSpace(konyvNev) && !string.IsNullOrWhiteSpace(tranzakcioTipusa))
                {
                    kozlemeny = tranzakcioTipusa;
                    konyvNev = tranzakcioTipusa;
                }

                konyvNev = Segedprogramok.SubText(konyvNev, konyveloprogram);
                // The amount column receives a decimal, as in the other CSV importers.
                importDataTable.Rows.Add(!bankiTetel.Datum.HasValue, bankiTetel.Datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev);
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
