/*
 * Imports a spreadsheet statement. BeolvasImportFajl loads the first sheet, and Importal turns
 * each forint row into a row of the shared table, then sorts the table by date. A row is kept when
 * its booking date lies in the range, or when it has no date. Undated rows get the
 * not-to-be-posted flag set. In demo mode only the first five kept rows are added.
 */
using System;
using System.Data;
using static Konverter.Segedprogramok;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// Reads the KH Excel export and keeps only forint items.
    /// </summary>
    public class KHXlsImportalo : BankImportalo
    {
        /// <summary>
        /// Null until BeolvasImportFajl runs; Importal reads it without a null check.
        /// </summary>
        DataTable beolvasottSorok;

        public KHXlsImportalo(
            string fajlnev,
            DateTime tol,
            DateTime ig,
            KulsoProgramTipus kulsoProgram
            )
            : base(fajlnev, tol, ig, kulsoProgram)
        { }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasXlsFajl();
        }

        public override DataTable Importal()
        {
            int i = 0;

            foreach (DataRow row in beolvasottSorok.Rows)
            {
                DateTime? konyvelesDatuma = null;
                // An empty cell or a cell that is not a date makes Field<DateTime> throw
                // InvalidCastException. Catching it leaves the date null instead of ending the
                // import.
                try { konyvelesDatuma = row.Field<DateTime>("Könyvelés dátuma"); }
                catch (InvalidCastException) { }

                string valuta = row.Field<string>("Összeg devizaneme");

                // Ha a könyvelés dátuma null, akkor csak akkor dolgozza fel, ha forintos tételről van szó.
                if (konyvelesDatuma == null && valuta != Huf) continue;

                // && binds tighter than ||, so this reads: no date, or a date from tol to ig
                // inclusive, and in either case HUF.
                if ((konyvelesDatuma == null || konyvelesDatuma >= tol && konyvelesDatuma <= ig) && valuta == Huf)
                {
                    // The counter goes up only for kept rows, so five rows are added, and the
                    // sixth kept row stops the loop.
                    if (i++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod) break;

                    string partnerNeve = CleanString(row.Field<string>("Partner elnevezése") ?? string.Empty);
                    string bankszamlaszam = TisztitBankszamlaszam(row.Field<string>("Partner számla") ?? string.Empty);
                    string kozlemeny = CleanString(row.Field<string>("Közlemény") ?? string.Empty);
                    // Rounds to whole units, with halves going away from zero: 1234.5 becomes 1235
                    // and -1234.5 becomes -1235.
                    double osszeg = Math.Round(row.Field<double>("Összeg"), MidpointRounding.AwayFromZero);
                    string szoveg = SubText(GeneralSzoveg(kozlemeny, partnerNeve), this.konyveloprogram);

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

        /// <summary>
        /// Reads only the first sheet. Its first row gives the column names.
        /// </summary>
        DataTable BeolvasXlsFajl()
        {
            return Segedprogramok.BeolvasXlsFajl(fajlnev).Tables[0];
        }
    }
}
