/*
 * Writes posting records as dBase III files encoded in code page 852. DbfMezoAttribute tags record
 * properties with a field name, type letter, width and decimals. Ir reads these tags by
 * reflection, orders them by source line and resolves the two placeholder widths for the chosen
 * accounting program. It then writes the header, the field descriptors and each record as
 * fixed-width text. The General methods differ only in the file name they take from Allandok.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Konverter.Common;
using Konverter.Core;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A feladási rekordok egy mezője a DBF fájlban: név, típus (C szöveg, N szám, D dátum, L logikai),
    /// hossz és tizedesjegyek. A mezők sorrendje a tulajdonságok sorrendje a forrásban.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DbfMezoAttribute : Attribute
    {
        /// <summary>A könyvelő program szövegmezőjének hossza (UJEGYKE 25, WUJEGYKE 40).</summary>
        public const int SzovegHossz = -1;
        /// <summary>A könyvelő program partnernév mezőjének hossza (UJEGYKE 50, WUJEGYKE 120).</summary>
        public const int PartnerNevHossz = -2;

        public string Nev { get; }
        public char Tipus { get; }
        public int Hossz { get; }
        public int Tizedes { get; }
        public int Sorrend { get; }

        /// <summary>
        /// CallerLineNumber fills sorrend with the line of the attribute in the source, so fields
        /// sort by declaration order without explicit numbers; an explicit value overrides it.
        /// </summary>
        public DbfMezoAttribute(string nev, char tipus, int hossz = 0, int tizedes = 0, [CallerLineNumber] int sorrend = 0)
        {
            Nev = nev;
            Tipus = tipus;
            // Dates are always 8 wide and logicals 1, whatever width was passed.
            Hossz = tipus == 'D' ? 8 : tipus == 'L' ? 1 : hossz;
            Tizedes = tizedes;
            Sorrend = sorrend;
        }
    }

    /// <summary>
    /// A könyvelő programok által átvehető feladási fájlok (dBase III, 852-es kódlap) írója.
    /// </summary>
    public class DbfFajlGeneralo
    {
        internal static readonly Encoding Kodlap = Encoding.GetEncoding(852);

        private readonly KulsoProgramTipus konyveloprogram;

        public DbfFajlGeneralo(KulsoProgramTipus konyveloprogram)
        {
            this.konyveloprogram = konyveloprogram;
        }

        public void GeneralFelnfDbf(string konyvtar, List<Felnf> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelnfDbfFajlnev), elemek);

        public void GeneralFelntDbf(string konyvtar, List<Felnt> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelntDbfFajlnev), elemek);

        public void GeneralFelvevoDbf(string konyvtar, List<Felvevo> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelvevoDbfFajlnev), elemek);

        public void GeneralFelkiszDbf(string konyvtar, List<Felkisz> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelkiszDbfFajlnev), elemek);

        public void GeneralFelkulkDbf(string konyvtar, List<Felkulk> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelkulkDbfFajlnev), elemek);

        public void GeneralFelszallDbf(string konyvtar, List<Felszall> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelszallDbfFajlnev), elemek);

        public void GeneralFelbeszDbf(string konyvtar, List<Felbesz> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelbeszDbfFajlnev), elemek);

        public void GeneralFelkulbDbf(string konyvtar, List<Felkulb> elemek) => Ir(Path.Combine(konyvtar, Allandok.FelkulbDbfFajlnev), elemek);

        private int Hossz(DbfMezoAttribute mezo)
        {
            var wujegyke = konyveloprogram == KulsoProgramTipus.Wujegyke;
            switch (mezo.Hossz)
            {
                case DbfMezoAttribute.SzovegHossz: return wujegyke ? Configurations.WUJEGYKE_TEXT_FIELD_LENGTH : Configurations.UJEGYKE_TEXT_FIELD_LENGTH;
                case DbfMezoAttribute.PartnerNevHossz: return wujegyke ? FieldsLength.VSZNEV_FIELD_LENGTH_IN_WUJEGYKE : FieldsLength.VSZNEV_FIELD_LENGTH_IN_UJEGYKE;
                default: return mezo.Hossz;
            }
        }

        /// <summary>
        /// A rekordok kiírása: fejléc, mezőleírók, rekordok (törlésjelző + mezők), fájlvége jel.
        /// </summary>
        internal void Ir<T>(string fajlnev, IEnumerable<T> rekordok)
        {
            // Properties without DbfMezo are skipped; inherited ones are included and sort by
            // their own line numbers.
            var mezok = typeof(T).GetProperties()
                .Select(p => (tulajdonsag: p, mezo: p.GetCustomAttribute<DbfMezoAttribute>()))
                .Where(m => m.mezo != null)
                .OrderBy(m => m.mezo.Sorrend)
                .Select(m => (m.tulajdonsag, m.mezo, hossz: Hossz(m.mezo)))
                .ToList();
            // Materialised once because the record count goes into the header before any record is
            // written.
            var lista = rekordok.ToList();

            using (var writer = new BinaryWriter(File.Create(fajlnev)))
            {
                var ma = DateTime.Today;
                writer.Write((byte)0x03);
                // The year is stored as years since 1900 in a single byte.
                writer.Write(new[] { (byte)(ma.Year - 1900), (byte)ma.Month, (byte)ma.Day });
                writer.Write(lista.Count);
                // Header length is 32 bytes of header, 32 per field and 1 terminator; the 14
                // fields of Felnf give 32 + 448 + 1 = 481.
                writer.Write((short)(32 + 32 * mezok.Count + 1));
                // Record length is the deletion flag plus all widths; Felnt gives 1 + 43 = 44.
                // Widths count bytes, which holds because code page 852 encodes one byte per
                // character.
                writer.Write((short)(1 + mezok.Sum(m => m.hossz)));
                // Reserved bytes, the code-page byte and two more reserved bytes bring the header
                // to exactly 32.
                writer.Write(new byte[17]);
                writer.Write((byte)0x64); // 852-es kódlap
                writer.Write(new byte[2]);
                foreach (var (_, mezo, hossz) in mezok)
                {
                    var nev = new byte[11];
                    // Names are zero-padded to 11 bytes, and a longer name makes GetBytes throw
                    // for lack of room.
                    Encoding.ASCII.GetBytes(mezo.Nev, 0, mezo.Nev.Length, nev, 0);
                    writer.Write(nev);
                    writer.Write((byte)mezo.Tipus);
                    writer.Write(new byte[4]);
                    // Width and decimals take one byte each, so widths must stay below 256.
                    writer.Write((byte)hossz);
                    writer.Write((byte)mezo.Tizedes);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);

                foreach (var rekord in lista)
                {
                    // A space in the flag byte marks the record as not deleted.
                    writer.Write((byte)' ');
                    foreach (var (tulajdonsag, mezo, hossz) in mezok)
                    {
                        // Formaz always returns exactly hossz characters, which keeps every record
                        // at the length declared in the header.
                        writer.Write(Kodlap.GetBytes(Formaz(tulajdonsag.GetValue(rekord), mezo, hossz)));
                    }
                }
                writer.Write((byte)0x1A);
            }
        }

        private static string Formaz(object ertek, DbfMezoAttribute mezo, int hossz)
        {
            switch (mezo.Tipus)
            {
                case 'N':
                    var szoveg = ertek as string;
                    // Null, empty and blank strings become an all-space field.
                    if (ertek == null || (szoveg != null && string.IsNullOrWhiteSpace(szoveg))) { return new string(' ', hossz); }
                    // Strings are parsed with the invariant culture, so only a dot works as the
                    // decimal separator and non-numeric text throws.
                    var szam = szoveg != null ? decimal.Parse(szoveg, CultureInfo.InvariantCulture) : Convert.ToDecimal(ertek);
                    var szamSzoveg = szam.ToString("F" + mezo.Tizedes, CultureInfo.InvariantCulture);
                    // Numbers that do not fit throw instead of being cut, so 123456 in a width-5
                    // field ends the write with an exception.
                    if (szamSzoveg.Length > hossz) { throw new InvalidOperationException($"A(z) {szamSzoveg} érték nem fér el a(z) {mezo.Nev} mezőben!"); }
                    // Numbers are right-aligned: 12.5 with 2 decimals in width 14 becomes nine
                    // spaces followed by 12.50.
                    return szamSzoveg.PadLeft(hossz);
                case 'D':
                    // A null date, or any value that is not a DateTime, gives blanks.
                    return ertek is DateTime datum ? datum.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : new string(' ', hossz);
                case 'L':
                    return ertek is bool logikai ? (logikai ? "T" : "F") : " ";
                default:
                    // Text and all other types are cut to the width or padded on the right with
                    // spaces; null gives an all-space field.
                    var c = Convert.ToString(ertek, CultureInfo.InvariantCulture) ?? string.Empty;
                    return (c.Length > hossz ? c.Substring(0, hossz) : c).PadRight(hossz);
            }
        }
    }
}
