using System;
using System.Data;
using System.IO;
using System.Linq;
using Konverter.Caldarel.Model;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A könyvelő program adatállományainak olvasása.
    /// </summary>
    public interface IDbfOlvaso
    {
        /// <summary>A könyvelő programban rögzített naplók táblája ("naplo" oszlop).</summary>
        DataTable BeolvasNaploDbf(string konyvtar, KulsoProgramTipus konyveloprogram);

        /// <summary>A könyvelő programban rögzített forintos vagy devizás kimenő számlák táblája ("szamla" oszlop: az analitikai sorszám).</summary>
        DataTable BeolvasKimenoSzamlakDbf(string konyvtar, bool devizas);

        /// <summary>A könyvelő program egy táblája a cég könyvtárából; ha nincs meg, üres tábla.</summary>
        DataTable BeolvasKonyvelesiTabla(string konyvtar, string fajlnev);
    }

    /// <summary>
    /// dBase (DBF) táblák olvasója. A tábla oszlopai a mezőnevek kisbetűvel, az értékek a mezők
    /// szövege, a két szélén szóköz nélkül (a jobbra igazított sorszámok is).
    /// </summary>
    public class DbfOlvaso : IDbfOlvaso
    {
        /// <summary>A könyvelő program naplóinak táblája a cég könyvtárában.</summary>
        public const string NaploDbfFajlnev = "naplo.dbf";
        /// <summary>A könyvelő program kimenő számláinak táblája a cég könyvtárában.</summary>
        public const string KimenoSzamlakDbfFajlnev = "kisz.dbf";
        /// <summary>A könyvelő program devizás kimenő számláinak táblája a cég könyvtárában.</summary>
        public const string DevizasKimenoSzamlakDbfFajlnev = "kulkisz.dbf";
        /// <summary>A könyvelő program további táblái: sorszámok (mezo, sorszam), szállítók, vevők,
        /// főkönyvi számok, forintos és devizás bejövő számlák, könyvelési tételek fejlécei.</summary>
        public const string SorszamDbfFajlnev = "sorszam.dbf";
        public const string SzallDbfFajlnev = "szall.dbf";
        public const string VevoDbfFajlnev = "vevo.dbf";
        public const string FokszamDbfFajlnev = "fok.dbf";
        public const string BeszDbfFajlnev = "besz.dbf";
        public const string KulbeszDbfFajlnev = "kulbesz.dbf";
        public const string NfDbfFajlnev = "nf.dbf";

        public DataTable BeolvasNaploDbf(string konyvtar, KulsoProgramTipus konyveloprogram)
        {
            var fajl = KeresFajl(konyvtar, NaploDbfFajlnev);
            if (fajl == null)
            {
                throw new FileNotFoundException($"A könyvelő program naplóinak táblája ({NaploDbfFajlnev}) nem található a cég könyvtárában ({konyvtar})!");
            }
            return BeolvasDbf(fajl);
        }

        /// <summary>Ha a tábla még nincs meg (a cégnek nincs kimenő számlája), üres táblát ad.</summary>
        public DataTable BeolvasKimenoSzamlakDbf(string konyvtar, bool devizas)
        {
            var tabla = BeolvasKonyvelesiTabla(konyvtar, devizas ? DevizasKimenoSzamlakDbfFajlnev : KimenoSzamlakDbfFajlnev);
            if (!tabla.Columns.Contains(Allandok.Szamla)) { tabla.Columns.Add(Allandok.Szamla, typeof(string)); }
            return tabla;
        }

        public DataTable BeolvasKonyvelesiTabla(string konyvtar, string fajlnev)
        {
            var fajl = KeresFajl(konyvtar, fajlnev);
            return fajl == null ? new DataTable(Path.GetFileNameWithoutExtension(fajlnev)) : BeolvasDbf(fajl);
        }

        /// <summary>A tábla fájlja a cég könyvtárában, a kis- és nagybetűtől függetlenül; null, ha nincs meg.</summary>
        private static string KeresFajl(string konyvtar, string fajlnev) =>
            Directory.GetFiles(konyvtar).FirstOrDefault(f => string.Equals(Path.GetFileName(f), fajlnev, StringComparison.OrdinalIgnoreCase));

        public DataTable BeolvasDbf(string fajlnev)
        {
            var tabla = new DataTable(Path.GetFileNameWithoutExtension(fajlnev));
            using (var reader = new BinaryReader(File.OpenRead(fajlnev)))
            {
                reader.ReadBytes(4);
                var rekordokSzama = reader.ReadInt32();
                var fejlecHossz = reader.ReadInt16();
                var rekordHossz = reader.ReadInt16();
                reader.ReadBytes(20);

                var hosszak = new System.Collections.Generic.List<int>();
                // A mezőleírók (32 bájt) a 0x0D lezáró bájtig tartanak.
                for (var elso = reader.ReadByte(); elso != 0x0D; elso = reader.ReadByte())
                {
                    var leiro = new[] { elso }.Concat(reader.ReadBytes(31)).ToArray();
                    tabla.Columns.Add(System.Text.Encoding.ASCII.GetString(leiro, 0, 11).TrimEnd('\0').ToLowerInvariant(), typeof(string));
                    hosszak.Add(leiro[16]);
                }

                reader.BaseStream.Position = fejlecHossz;
                for (var i = 0; i < rekordokSzama; i++)
                {
                    var rekord = reader.ReadBytes(rekordHossz);
                    if (rekord[0] == '*') { continue; }
                    var ertekek = new object[hosszak.Count];
                    for (int m = 0, pozicio = 1; m < hosszak.Count; pozicio += hosszak[m], m++)
                    {
                        ertekek[m] = DbfFajlGeneralo.Kodlap.GetString(rekord, pozicio, hosszak[m]).Trim();
                    }
                    tabla.Rows.Add(ertekek);
                }
            }
            return tabla;
        }
    }
}
