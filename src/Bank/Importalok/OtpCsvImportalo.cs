/*
 * Imports a semicolon-separated statement. Fields are picked by position: amount 2, currency 3,
 * date 4, account 7, partner 8, narrative 9 and extra text 12. Importal keeps HUF rows that are
 * dated within the range, or undated, and sorts the result by date. Every line, the first one
 * included, must have at least 13 fields. Its date must be empty or in yyyyMMdd form, or an
 * exception stops the whole import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using static Konverter.Segedprogramok;

namespace Konverter.Bank.Importalok
{
    public class OtpCsvImportalo : BankImportalo
    {
        private List<string[]> beolvasottSorok;

        public OtpCsvImportalo(
            string fajlnev,
            DateTime tol,
            DateTime ig,
            KulsoProgramTipus kulsoProgram
            )
            : base(fajlnev, tol, ig, kulsoProgram)
        { }

        public override void BeolvasImportFajl()
        {
            // UTF-8 is used, and quotes are not treated as field enclosures, so quote characters
            // stay in the fields; they are removed from the partner and narrative below.
            beolvasottSorok = BeolvasCsvFajl(";");
        }

        public override DataTable Importal()
        {
            int i = 0;

            foreach (string[] sor in beolvasottSorok)
            {
                DateTime? konyvelesDatuma;
                // An empty date marks an undated item. It is still imported if it is in HUF, but
                // it is flagged so it is not posted.
                if (string.IsNullOrWhiteSpace(sor[4]))
                {
                    konyvelesDatuma = null;
                }
                else if (DateTime.TryParseExact(sor[4], "yyyyMMdd", CultureInfo.GetCultureInfo("hu-HU"), DateTimeStyles.None, out DateTime tranzakcioDatuma))
                {
                    konyvelesDatuma = tranzakcioDatuma;
                }
                else throw new Exception("Hibás banki fájl formátum!");

                string valuta = sor[3];

                // Ha a könyvelés dátuma null, akkor csak akkor dolgozza fel, ha forintos tételről van szó.
                if (konyvelesDatuma == null && valuta != Huf) continue;

                if ((konyvelesDatuma == null || konyvelesDatuma >= tol && konyvelesDatuma <= ig) && valuta == Huf)
                {
                    // Only kept rows raise the counter, so demo mode adds five rows and then
                    // stops.
                    if (i++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod) break;

                    string partnerNeve = CleanString(sor[8].Replace("\"", string.Empty));
                    string bankszamlaszam = CleanString(sor[7]);
                    string kozlemeny = CleanString(sor[9].Replace("\"", string.Empty));
                    // Removes a leading "EB " only, so "EB ABC" becomes "ABC" while "XEB ABC" is
                    // left as it is.
                    kozlemeny = kozlemeny.StartsWith("EB ") ? kozlemeny.Remove(0, 3) : kozlemeny;
                    // double.Parse uses the current culture, so the file's decimal separator has
                    // to match it. Halves round away from zero.
                    double osszeg = Math.Round(double.Parse(sor[2]), MidpointRounding.AwayFromZero);
                    string kozlemenyMezo02 = sor[12] ?? "";
                    string szoveg = GeneralSzoveg(kozlemeny, partnerNeve);
                    // Field 12 is used only when GeneralSzoveg returns empty text, meaning both
                    // the narrative and the partner are blank. SubText is applied to whichever
                    // text was chosen.
                    if (string.IsNullOrWhiteSpace(szoveg) && !string.IsNullOrWhiteSpace(kozlemenyMezo02))
                    {
                        szoveg = kozlemenyMezo02;
                    }
                    szoveg = SubText(szoveg, this.konyveloprogram);

                    importDataTable.Rows.Add(new object[] {
                        !konyvelesDatuma.HasValue, // Ha nem volt könyvelés dátuma, akkor NemKerulFeladasba legyen!
                        konyvelesDatuma,
                        partnerNeve,
                        bankszamlaszam,
                        kozlemeny,
                        osszeg,
                        szoveg,
                    });
                }
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
