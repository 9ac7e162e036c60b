/*
 * Reads an MT940-style text statement in code page 1250 into beolvasottSorok as account and item
 * pairs, which SzamlankentiImportalo then filters and imports. Mezok first joins each tagged line
 * with its continuation lines into one field value. BeolvasImportFajl then walks the fields in
 * order and remembers the current account and currency, so every later item inherits them. A :61:
 * field creates an item, and the :86: field after it fills that item's details through
 * BeallitReszletek.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// Az Oberbank STA kivonata: SWIFT MT940. Kivonatonként :25: a számla, :60F:/:60M: a pénznem, a
    /// tételek :61: sorok (értéknap, jóváírás/terhelés jele, összeg), utánuk :86: a részletek
    /// (?20-?29 közlemény, ?31 partner számlaszáma, ?32-?33 partner neve; tagolás nélkül a teljes
    /// szöveg a közlemény).
    /// </summary>
    public class OberbankStaImportalo : SzamlankentiImportalo
    {
        /// <summary>
        /// Matches six date digits, four optional digits, the sign, one optional letter and an
        /// amount with a decimal comma. For example, six date digits followed by C and 1234,56 give
        /// sign C and amount 1234,56.
        /// </summary>
        private static readonly Regex TetelSor = new Regex(@"^(?<datum>\d{6})(\d{4})?(?<jel>RC|RD|C|D)[A-Z]?(?<osszeg>\d+,\d*)");

        public OberbankStaImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {
        }

        public override void BeolvasImportFajl()
        {
            // Clears earlier results, so reading the file a second time does not duplicate items.
            beolvasottSorok.Clear();
            // Account and currency carry over from earlier fields; an item that comes before any
            // :25: or :60F:/:60M: field gets null for them.
            string szamla = null, devizanem = null;
            BankiTetel tetel = null;
            foreach (var (mezo, ertek) in Mezok(File.ReadAllLines(fajlnev, Encoding.GetEncoding(1250))))
            {
                switch (mezo)
                {
                    case "25":
                        szamla = ertek.Trim();
                        break;
                    case "60F":
                    case "60M":
                        // The balance value starts with a sign letter and six date digits at
                        // indexes 0 to 6, so the currency is the three characters from index 7. A
                        // value shorter than ten characters throws.
                        devizanem = ertek.Substring(7, 3);
                        break;
                    case "61":
                        var talalat = TetelSor.Match(ertek);
                        // A :61: line that does not fit the pattern stops the whole read with
                        // FormatException.
                        if (!talalat.Success) { throw new FormatException("Hibás :61: sor a kivonatban: " + ertek); }
                        // The comma is turned into a point and the text is parsed with the
                        // invariant culture, so 1234,56 becomes 1234.56 whatever the user's
                        // culture is.
                        var osszeg = decimal.Parse(talalat.Groups["osszeg"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                        var jel = talalat.Groups["jel"].Value;
                        tetel = new BankiTetel
                        {
                            Datum = DateTime.ParseExact(talalat.Groups["datum"].Value, "yyMMdd", CultureInfo.InvariantCulture),
                            // Jóváírás (C) és terhelés sztornója (RD) növeli, terhelés (D) és jóváírás sztornója (RC) csökkenti az egyenleget.
                            Osszeg = jel == "C" || jel == "RD" ? osszeg : -osszeg,
                            Devizanem = devizanem
                        };
                        // The item is stored at once; the :86: field that follows still fills in
                        // the same object through tetel.
                        beolvasottSorok.Add((szamla, tetel));
                        break;
                    case "86":
                        // tetel is reset after use, so a :86: with no :61: before it, or a second
                        // :86: for the same item, is ignored.
                        if (tetel != null) { BeallitReszletek(tetel, ertek); }
                        tetel = null;
                        break;
                }
            }
        }

        /// <summary>
        /// A mezők (":nn:" kezdetű sorok) a folytatósoraikkal együtt.
        /// </summary>
        private static IEnumerable<(string mezo, string ertek)> Mezok(IEnumerable<string> sorok)
        {
            // Lines before the first tag are skipped because mezo is still null.
            string mezo = null;
            var ertek = new StringBuilder();
            foreach (var sor in sorok)
            {
                var talalat = Regex.Match(sor, @"^:(\d{2}[A-Z]?):(.*)$");
                // A line starting with - closes the current field without opening a new one, so
                // lines after it are dropped until the next tag.
                if (talalat.Success || sor.StartsWith("-"))
                {
                    if (mezo != null) { yield return (mezo, ertek.ToString()); }
                    mezo = talalat.Success ? talalat.Groups[1].Value : null;
                    // On a - line the failed match's group 2 is empty, so this only clears the
                    // buffer.
                    ertek.Clear().Append(talalat.Groups[2].Value);
                }
                else if (mezo != null)
                {
                    // Continuation lines are joined with no separator, so text split across lines
                    // is rejoined as written.
                    ertek.Append(sor);
                }
            }
            // The last field is still returned when no - line closes it.
            if (mezo != null) { yield return (mezo, ertek.ToString()); }
        }

        private static void BeallitReszletek(BankiTetel tetel, string reszletek)
        {
            // Without ? subfields the whole text becomes the narrative, and the partner fields
            // stay unset.
            if (!reszletek.Contains("?"))
            {
                tetel.Kozlemeny = reszletek;
                return;
            }
            // Each ?nn code takes the text up to the next ?. For example, ?20Inv ?2101?32Name
            // gives the narrative "Inv 01" and the name "Name".
            var mezok = Regex.Matches(reszletek, @"\?(\d{2})([^?]*)").Cast<Match>().Select(m => (kod: int.Parse(m.Groups[1].Value), ertek: m.Groups[2].Value)).ToList();
            tetel.Kozlemeny = string.Concat(mezok.Where(m => m.kod >= 20 && m.kod <= 29).Select(m => m.ertek));
            tetel.Bankszamlaszam = string.Concat(mezok.Where(m => m.kod == 31).Select(m => m.ertek));
            tetel.Nev = string.Concat(mezok.Where(m => m.kod == 32 || m.kod == 33).Select(m => m.ertek));
            // Code 00 gives the transaction type, which is used later as the text when both
            // narrative and name are empty.
            tetel.TranzakcioTipusa = string.Concat(mezok.Where(m => m.kod == 0).Select(m => m.ertek));
        }
    }
}
