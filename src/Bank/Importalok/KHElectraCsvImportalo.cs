/*
 * Imports a semicolon-separated CSV decoded as Windows-1250 and read by field position, where
 * fields may still carry surrounding quotes. Importal parses the date from the first field and
 * skips rows outside tol..ig or whose currency is not Huf. It picks the partner columns by the
 * sign of the amount and appends each remaining row to importDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace Konverter.Bank.Importalok
{
    public class KHElectraCsvImportalo : BankImportalo
    {
        private List<string[]> beolvasottSorok;

        public KHElectraCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasCsvFajl(";", Encoding.GetEncoding(1250), false);
        }

        public override DataTable Importal()
        {
            int szamlalo = 0;
            foreach (string[] bankiTetel in beolvasottSorok)
            {
                DateTime? datum;

                // An empty field or a bare pair of quotes means no date. Any other text must match
                // yyyyMMdd once its quotes are removed.
                if (string.IsNullOrWhiteSpace(bankiTetel[0]) || (bankiTetel[0] == "\"\""))
                {
                    datum = null;
                }
                else if (DateTime.TryParseExact(bankiTetel[0].Replace("\"", ""), "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"), DateTimeStyles.None, out DateTime outdatum))
                {
                    datum = outdatum;
                }
                else
                {
                    // A date in any other shape stops the whole import rather than just skipping
                    // the row.
                    throw new Exception("Hibás banki fájl formátum!");
                }

                string deviza = bankiTetel[4].Replace("\"", "");

                // Both ends of the range are inclusive, and a row with no date is still skipped
                // when its currency differs from Huf.
                if ((datum != null && ((datum < tol) || (datum > ig))) || (deviza != Huf))
                    continue;

                if (szamlalo++ == 5 && DemoUzemmod)
                    break;

                // The amount is parsed with the current culture after its quotes are removed, then
                // rounded half away from zero.
                double osszeg = Math.Round(double.Parse(bankiTetel[3].Replace("\"", "")), MidpointRounding.AwayFromZero);
                string partnerNev;
                string partnerSzamlaszam;
                if (osszeg > 0)
                {
                    partnerNev = Segedprogramok.CleanString(bankiTetel[6].Replace("\"", ""));
                    // Account fields are passed on with any quotes they carry, while name fields
                    // have theirs removed.
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel[7]);
                }
                else
                {
                    partnerNev = Segedprogramok.CleanString(bankiTetel[8].Replace("\"", ""));
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel[9]);
                }

                string kozlemeny = Segedprogramok.CleanString(bankiTetel[10].Replace("\"", ""));
                string konyvNev = Segedprogramok.SubText(GeneralSzoveg(kozlemeny, partnerNev), konyveloprogram);

                importDataTable.Rows.Add(!datum.HasValue, datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev);
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
