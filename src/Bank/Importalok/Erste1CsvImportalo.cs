/*
 * Imports a comma-separated statement in two steps. BeolvasImportFajl turns each data line into a
 * BankiTetel in beolvasottSorok, clearing the list first, so a second read replaces rather than
 * adds. Importal then keeps the entries in the date range whose currency equals Huf and appends
 * them to importDataTable unrounded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using CsvHelper;

namespace Konverter.Bank.Importalok
{
    public class Erste1CsvImportalo : BankImportalo
    {
        private readonly List<BankiTetel> beolvasottSorok = new List<BankiTetel>();
        
        public Erste1CsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok.Clear();
            using (StreamReader sr = new StreamReader(fajlnev))
            {
                using (CsvReader csv = new CsvReader(sr))
                {
                    csv.Configuration.Delimiter = ",";
                    // The first Read moves onto the header line, which ReadHeader registers so
                    // fields can be fetched by column name. The loop's Read calls then start at
                    // the first data line.
                    csv.Read();
                    csv.ReadHeader();
                    while (csv.Read())
                    {
                        DateTime? datum;
                        try
                        {
                            // A date that fails to convert becomes null instead of stopping the
                            // read.
                            datum = csv.GetField<DateTime>("Tranzakció dátuma");
                        }
                        catch
                        {
                            datum = null;
                        }
                        BankiTetel sor = new BankiTetel();
                        sor.Datum = datum;
                        sor.Nev = csv.GetField<string>("Partner neve");
                        sor.Bankszamlaszam = csv.GetField<string>("Partner számlaszáma");
                        sor.Kozlemeny = csv.GetField<string>("Közlemény");
                        sor.Devizanem = csv.GetField<string>("Tranzakció devizaneme");
                        // The amount has no try around it, so a value that is not a decimal ends
                        // the read with an exception.
                        sor.Osszeg = csv.GetField<decimal>("Tranzakció összege");
                        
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
                // Rows whose currency differs from Huf are skipped even when their date is
                // missing. A missing date alone passes the date test.
                if ((bankiTetel.Datum != null && ((bankiTetel.Datum < tol) || (bankiTetel.Datum > ig))) || (bankiTetel.Devizanem != Huf))
                    continue;

                // Once five rows are kept in demo mode, the sixth stops the loop.
                if (szamlalo++ == 5 && DemoUzemmod)
                    break;

                string partnerNev = Segedprogramok.CleanString(bankiTetel.Nev);
                string partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel.Bankszamlaszam);
                string kozlemeny = Segedprogramok.CleanString(bankiTetel.Kozlemeny);
                // The amount is kept exactly as read, with no rounding.
                decimal osszeg = bankiTetel.Osszeg;
                string konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                konyvNev = Segedprogramok.SubText(konyvNev, konyveloprogram);
                importDataTable.Rows.Add(!bankiTetel.Datum.HasValue, bankiTetel.Datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev);
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
