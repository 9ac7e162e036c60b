/*
 * Turns a bank statement spreadsheet into booking rows. BeolvasImportFajl loads the worksheet into
 * beolvasottSorok, and Importal must run after it. Importal walks each row and keeps those whose
 * booking date lies between tol and ig or is missing. It then classifies each kept row by the
 * lines of its Leírás cell, and each recognised type fixes which line gives the partner account,
 * name and notice, and how the booking text is built. akod is filled only when Program.TesztMod is
 * set. Kept rows are appended to the inherited importDataTable, which is sorted by
 * RendezImportDataTable and returned.
 */
using System;
using System.Data;

namespace Konverter.Bank.Importalok
{
    public class CibXlsImportalo : BankImportalo
    {
        /// <summary>
        /// Set only by BeolvasImportFajl and null until then, so Importal needs that call first.
        /// </summary>
        private DataTable beolvasottSorok;

        public CibXlsImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasXlsFajl();
        }

        public override DataTable Importal()
        {
            // Counts only rows that passed the date filter, so skipped rows never use up the demo
            // allowance.
            int szamlalo = 0;
            foreach (DataRow bankiTetel in beolvasottSorok.Rows)
            {

                DateTime? datum;
                try
                {
                    // Field<DateTime> throws on an empty (DBNull) or non-date cell, and the catch
                    // turns that into a missing date instead of stopping the import.
                    datum = bankiTetel.Field<DateTime>("Könyvelési dátum");
                }
                catch
                {
                    datum = null;
                }
                // Both ends are inclusive, so a row dated exactly tol or ig is kept. A row with no
                // date passes this test and is added with the first column set to true.
                if (datum != null && ((datum < tol) || (datum > ig)))
                    continue;

                // The counter is compared before it is increased: rows counted 0 to 4 pass, and
                // the sixth kept row sees 5 and stops the loop when DemoUzemmod is set. At most
                // five rows are imported in demo mode.
                if (szamlalo++ == 5 && DemoUzemmod)
                    break;

                // This column is split into lines below, so an empty cell counts as an empty text.
                string partnerNev = bankiTetel.Field<string>("Leírás") ?? string.Empty;
                // Branches set only the fields their type provides, so the others go into the row
                // as empty strings, not null.
                string partnerSzamlaszam = string.Empty;
                string kozlemeny = string.Empty;
                string konyvNev = string.Empty;
                string akod = string.Empty;

                // resz[0] names the transaction type. In the transfer branches resz[1] holds the
                // partner account, resz[2] the partner name and resz[3] the notice.
                var resz = partnerNev.Split(new[] { "\n" }, StringSplitOptions.None);

                // The first matching branch wins. Branches that upper-case both sides ignore case,
                // while the others compare case-sensitively, so "KAMAT" and "Kamat" reach
                // different branches below. This branch reads up to resz[3], so the description
                // needs at least four lines.
                if (resz[0].ToUpper().StartsWith("Bejövő giro jóváírás".ToUpper()) || resz[0].ToUpper().StartsWith("Bejövő GIRO jóváírás".ToUpper()))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(resz[1]);
                    // "Közlemény: EB " is removed before "Közlemény: ", because the reverse order
                    // would leave "EB " in front. For example, "Közlemény: EB 123" becomes "123".
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    // Outside test mode akod keeps its empty initial value.
                    akod = Program.TesztMod ? "311" : "";
                }
                else if (resz[0].StartsWith("Bankon belüli eseti jóváírás") || resz[0].ToUpper().StartsWith("Bankon belüli értnapos jóv.".ToUpper()))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(resz[1]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    akod = Program.TesztMod ? "311" : "";
                }
                else if (resz[0].StartsWith("Kimenő eseti utalás") || resz[0].ToUpper().StartsWith("Kimenő eseti átutalás".ToUpper()) || resz[0].ToUpper().StartsWith("Bankon belüli értéknapos utalás".ToUpper()))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(resz[1]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    if (Program.TesztMod)
                    {
                        // Dashes are removed so a listed digit run can match across groups. For
                        // example, "11111111-22222222" becomes "1111111122222222".
                        var pbsz = partnerSzamlaszam.Replace("-", "");
                        // Checks run top to bottom and the first hit sets akod. The notice
                        // keywords decide only when no listed account matches, and "4541" is the
                        // fallback.
                        if (pbsz.Contains("1003200006055950"))
                            akod = "4629";
                        else if (pbsz.Contains("1003200006056353"))
                            akod = "4649";
                        else if (pbsz.Contains("1003200006056212"))
                            akod = "463019";
                        else if (pbsz.Contains("1003200006057763"))
                            akod = "46305";
                        else if (pbsz.Contains("1003200006055974"))
                            akod = "47339";
                        else if (pbsz.Contains("1003200006055981"))
                            akod = "47349";
                        else if (pbsz.Contains("1003200001076356"))
                            akod = "4612";
                        else if (kozlemeny.TrimEnd().Contains("munkabér"))
                            akod = "471";
                        else if (kozlemeny.TrimEnd().Contains("kiküldetés"))
                            akod = "5511";
                        else
                            akod = "4541";
                    }
                }
                else if (resz[0].StartsWith("Bankon belüli eseti utalás"))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(resz[1]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    if (Program.TesztMod)
                    {
                        // Uses the same keyword rules as the outgoing branch above, but without
                        // the account checks.
                        if (kozlemeny.TrimEnd().Contains("munkabér"))
                            akod = "471";
                        else if (kozlemeny.TrimEnd().Contains("kiküldetés"))
                            akod = "5511";
                        else
                            akod = "4541";
                    }
                }
                else if (resz[0].StartsWith("JUTALÉK"))
                {
                    // The fee and credit types get fixed texts. partnerNev is not reassigned here,
                    // so it keeps the whole unsplit Leírás text.
                    kozlemeny = "Bankköltség";
                    konyvNev = "Bankköltség";
                    akod = Program.TesztMod ? "535" : "";
                }
                else if (resz[0].StartsWith("ÉRTÉKPAPÍR JUTALÉK"))
                {
                    kozlemeny = "Értékpapír jutalék";
                    konyvNev = "Értékpapír jutalék";
                    akod = Program.TesztMod ? "535" : "";
                }
                else if (resz[0].StartsWith("JÓVÁÍRÁS"))
                {
                    kozlemeny = "Bankköltség";
                    konyvNev = "Bankköltség";
                    akod = Program.TesztMod ? "535" : "";
                }
                else if (resz[0].StartsWith("KÉSZPÉNZ BEFIZETÉSE"))
                {
                    // The cash deposit takes its name and notice from the usual lines but sets no
                    // partner account.
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = "Kp-befizetés " + GeneralSzoveg(kozlemeny, partnerNev);
                    akod = Program.TesztMod ? "3615" : "";
                }
                else if (resz[0].StartsWith("PÉNZTÁRI ÉRME BEFIZETÉS"))
                {
                    // The coin deposit reads the notice from resz[2], so three lines are enough
                    // for it.
                    kozlemeny = Segedprogramok.CleanString(resz[2].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = "Érme befiz. " + kozlemeny;
                    akod = Program.TesztMod ? "3615" : "";
                }
                else if (resz[0].StartsWith("KÉSZPÉNZ KIFIZETÉSE") || resz[0].ToUpper().StartsWith("KÁRTYA KÉSZPÉNZFELVÉTEL"))
                {
                    // Cash withdrawal and card cash withdrawal also take the notice from the third
                    // line and leave the partner name as the full description.
                    kozlemeny = Segedprogramok.CleanString(resz[2].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = "Kp-felvét " + kozlemeny;
                    akod = Program.TesztMod ? "389" : "";
                }
                else if (resz[0].StartsWith("Saját számlák közti eseti utalás") || resz[0].ToUpper().StartsWith("Saját sz. közti eseti utalás".ToUpper()))
                {
                    kozlemeny = "Saját számlák közti eseti utalás";
                    konyvNev = "Saját számlák közti eseti utalás";
                    akod = Program.TesztMod ? "389" : "";
                }
                else if (resz[0].StartsWith("KAMAT"))
                {
                    // Only an upper-case "KAMAT" lands here. "Kamat" falls through to a later
                    // branch with a different akod.
                    kozlemeny = "Kamat";
                    konyvNev = "Kamat";
                    akod = Program.TesztMod ? "9748" : "";
                }
                else if (resz[0].StartsWith("Díjnet számla kiegyenlítés"))
                {
                    // This branch and the recurring and value-dated transfer branches below fill
                    // the name and notice but leave partnerSzamlaszam empty.
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    akod = Program.TesztMod ? "4541" : "";
                }
                else if (resz[0].StartsWith("Kimenő rendsz. utalás"))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    akod = Program.TesztMod ? "4541" : "";
                }
                else if (resz[0].StartsWith("Bankon belüli rendsz. utalás"))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    if (Program.TesztMod)
                    {
                        akod = kozlemeny.TrimEnd().Contains("munkabér") ? "471" : "4541";
                    }
                }
                else if (resz[0].StartsWith("BANKKÁRTYA TERHELÉS"))
                {
                    // Card charges take the partner from the fifth line, resz[4], so at least five
                    // lines are needed. The name doubles as the booking text and the notice stays
                    // empty.
                    partnerNev = Segedprogramok.CleanString(resz[4]);
                    konyvNev = partnerNev;
                    akod = Program.TesztMod ? "4541" : "";
                }
                else if (resz[0].StartsWith("Kimenő értéknapos utalás"))
                {
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = GeneralSzoveg(kozlemeny, partnerNev);
                    akod = Program.TesztMod ? "4541" : "";
                }
                else if (resz[0].ToUpper().StartsWith("Saját számlák közti rendsz. utalás".ToUpper()))
                {
                    konyvNev = "Saját számlák közti rendsz. utalás";
                    akod = Program.TesztMod ? "389" : "";
                }
                else if (resz[0].ToUpper().StartsWith("ÉRTÉKPAPÍR ADÁSVÉTEL"))
                {
                    konyvNev = "Értékpapír adásvétel";
                    akod = Program.TesztMod ? "373" : "";
                }
                else if (resz[0].StartsWith("TERHELÉS"))
                {
                    // A leftover "\r" of CRLF endings is cut from the lines of the booking text.
                    konyvNev = resz[2].TrimEnd('\r');
                    // A fourth line holding only "\r" counts as whitespace, so no trailing space
                    // is added. This branch needs at least four lines.
                    if (!string.IsNullOrWhiteSpace(resz[3]))
                    {
                        konyvNev = konyvNev + " " + resz[3].TrimEnd('\r');
                    }
                    akod = Program.TesztMod ? "4541" : "";
                }
                else if (resz.Length >= 3 && resz[2].StartsWith("Automatikus átvezetés fedezetre"))
                {
                    partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(resz[1]);
                    konyvNev = "Automatikus átvezetés fedezetre";
                }
                else if (resz.Length >= 4 && resz[1].ToUpper().StartsWith("KERESKEDŐI ELFOGADÁS"))
                {
                    // The third and fourth lines are joined as they are, without going through
                    // Segedprogramok.CleanString.
                    kozlemeny = "POS " + resz[2] + " " + resz[3];
                    konyvNev = kozlemeny;
                    akod = Program.TesztMod ? "311" : "";
                }
                else if (resz.Length > 1 && resz[1].Contains("GA-Hitelgar.,kezességváll.díj"))
                {
                    // The whole second line, cleaned, serves as both notice and booking text.
                    kozlemeny = Segedprogramok.CleanString(resz[1]);
                    konyvNev = kozlemeny;
                    akod = Program.TesztMod ? "8722" : string.Empty;
                }
                else if (resz.Length > 0 && resz[0].StartsWith("Tőke"))
                {
                    kozlemeny = Segedprogramok.CleanString(resz[0]);
                    konyvNev = kozlemeny;
                    akod = Program.TesztMod ? "4521" : string.Empty;
                }
                else if (resz.Length > 0 && resz[0].StartsWith("Kamat"))
                {
                    kozlemeny = Segedprogramok.CleanString(resz[0]);
                    konyvNev = kozlemeny;
                    akod = Program.TesztMod ? "8721" : string.Empty;
                }
                else if (resz.Length > 4 && resz[0].StartsWith("VIBER beérkezo utalás - jóváírás"))
                {
                    // Requires at least five lines. The booking text is the notice alone, not the
                    // result of GeneralSzoveg.
                    partnerNev = Segedprogramok.CleanString(resz[2]);
                    kozlemeny = Segedprogramok.CleanString(resz[3].Replace("Közlemény: EB ", "").Replace("Közlemény: ", ""));
                    konyvNev = kozlemeny;
                    akod = Program.TesztMod ? "311" : string.Empty;
                }
                else
                {
                    // Unrecognised types are still imported, with this marker as booking text and
                    // the partner name left as the full description.
                    konyvNev = "Nem kezelt tételtípus!";
                }

                // The amount is rounded to whole forints with halves going away from zero, so 12.5
                // becomes 13 and -12.5 becomes -13. An empty cell counts as 0, a cell that is not
                // numeric throws.
                double osszeg = Math.Round(bankiTetel.Field<double?>("Összeg") ?? 0, MidpointRounding.AwayFromZero);
                // Applied after every branch, including to the marker text for unrecognised types.
                konyvNev = Segedprogramok.SubText(konyvNev, konyveloprogram);
                // The columns are: missing-date flag, date, partner name, partner account, notice,
                // amount, booking text and akod. The flag is true exactly when datum is null.
                importDataTable.Rows.Add(!datum.HasValue, datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev, akod);
            }

            // The table is sorted once, after all rows have been added.
            RendezImportDataTable();

            return importDataTable;
        }

        /// <summary>
        /// Reads the first worksheet from row 9, columns A to D, so row 9 supplies the column headers
        /// such as "Könyvelési dátum", "Leírás" and "Összeg".
        /// </summary>
        private DataTable BeolvasXlsFajl()
        {
            // Only the first table of the returned DataSet is used.
            return Segedprogramok.BeolvasXlsFajl(fajlnev, 9, 4).Tables[0];
        }
    }
}
