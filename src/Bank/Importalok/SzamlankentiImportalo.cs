/*
 * Shared base for importers whose read step stores each item together with its account number in
 * beolvasottSorok. Bankszamlaszamok lists the distinct accounts found. Importal then turns the
 * items into importDataTable rows, keeping only the chosen account, the requested date range and
 * forint items, and sorts the table once at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// Több bankszámla kivonatát tartalmazó fájlok közös része: a beolvasott tételek a számlájukkal, a
    /// számlák listája a választáshoz, és csak a kiválasztott számla forintos tételeinek importálása.
    /// </summary>
    public abstract class SzamlankentiImportalo : BankImportalo
    {
        /// <summary>
        /// Filled by the subclass's read method, in file order.
        /// </summary>
        protected readonly List<(string szamla, BankiTetel tetel)> beolvasottSorok = new List<(string, BankiTetel)>();

        protected SzamlankentiImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {
        }

        public override bool TobbBankszamlaszamKezeles => true;

        /// <summary>
        /// Distinct keeps the order in which accounts first appear; a null account is listed once,
        /// as null.
        /// </summary>
        public override List<string> Bankszamlaszamok() => beolvasottSorok.Select(s => s.szamla).Distinct().ToList();

        public override DataTable Importal()
        {
            int szamlalo = 0;
            foreach (var (szamla, bankiTetel) in beolvasottSorok)
            {
                // When no account is chosen, the items of every account are imported.
                if (!string.IsNullOrEmpty(KivalasztottBankszamlaszam) && szamla != KivalasztottBankszamlaszam)
                    continue;

                // Both ends of the tol..ig range are included. Items without a date pass the range
                // check but must still be in forint.
                if ((bankiTetel.Datum != null && ((bankiTetel.Datum < tol) || (bankiTetel.Datum > ig))) || (bankiTetel.Devizanem != Huf))
                    continue;

                // The post-increment compares the count from before this item, so demo mode adds
                // exactly BeolvashatoSorokSzamaDemoUzemmodban items. With a limit of 10, the
                // eleventh qualifying item sees 10 and ends the loop; outside demo mode the
                // counter never stops the loop.
                if (szamlalo++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod)
                    break;

                string partnerNev = Segedprogramok.CleanString(bankiTetel.Nev);
                string kozlemeny = Segedprogramok.CleanString(bankiTetel.Kozlemeny);
                string konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                // Közlemény és partnernév nélkül a tranzakció típusa lesz a szöveg.
                if (string.IsNullOrWhiteSpace(konyvNev))
                {
                    konyvNev = Segedprogramok.CleanString(bankiTetel.TranzakcioTipusa);
                }
                // Values are added by position, so they must follow the table's column order. The
                // exclusion flag is true when the item has no date, and the amount is rounded to
                // whole units away from zero (12.5 to 13, -12.5 to -13).
                importDataTable.Rows.Add(!bankiTetel.Datum.HasValue, bankiTetel.Datum, partnerNev, Segedprogramok.TisztitBankszamlaszam(bankiTetel.Bankszamlaszam),
                    kozlemeny, Math.Round(bankiTetel.Osszeg, MidpointRounding.AwayFromZero), Segedprogramok.SubText(konyvNev, konyveloprogram));
            }

            RendezImportDataTable();

            return importDataTable;
        }
    }
}
