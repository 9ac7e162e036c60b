using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A NAV Online számla feldolgozás segédprogramjai.
    /// </summary>
    public static class CaldarelSegedprogramok
    {
        /// <summary>
        /// A korrekciós (M65KJEL, AFA132) jelölés az analitikában: áfakörös cégnél kell (az alanyi
        /// adómentes cég nem ad áfabevallást).
        /// </summary>
        public static bool KorrekciotAnalitikabanKellJelolni(Entities.Ceg ceg, Szamla szamla) => !ceg.AlanyiMentes;

        /// <summary>A korrekciós jelölés a könyvelési tételen: áfakörös cégnél, kettős könyvvitelben.</summary>
        public static bool KorrekciotKonyvelesbenKellJelolni(Entities.Ceg ceg, Szamla szamla) => !ceg.AlanyiMentes && !ceg.UjegyszFelhasznalo;

        /// <summary>Az árfolyam egysége: a japán jen 100 egységre, a többi pénznem 1 egységre szól.</summary>
        public static decimal GetArfolyamEgyseg(string devizanem) => devizanem == "JPY" ? 100m : 1m;

        /// <summary>
        /// Igaz, ha a bejövő számla már szerepel a könyvelő programban: a szállító adószámának első
        /// nyolc karaktere és a szállítói számlaszám egyezik egy forintos bejövő számláéval, UJEGYKE és
        /// WUJEGYKE esetén egy devizás bejövő számláéval vagy egy könyvelési tétel bizonylatszámával is
        /// (a tétel NFVSZ mezője "S" és a szállító kódja).
        /// </summary>
        public static bool KonyveltBejovoSzamla(KulsoProgramTipus konyveloprogram, KonyvelesbolAtvettAdatok adatok, ICaldarelAdat szamla)
        {
            IEnumerable<(string adoszam, string szamlaszam)> Parok(DataTable tabla, string kulcs, string szamlaszam) =>
                !adatok.SzallDbf.Columns.Contains(Allandok.Vsz) || !tabla.Columns.Contains(kulcs) ? Enumerable.Empty<(string, string)>()
                : adatok.SzallDbf.AsEnumerable().Join(tabla.AsEnumerable(), sz => kulcs == Allandok.Nfvsz.ToLowerInvariant() ? "S" + sz.Field<string>(Allandok.Vsz) : sz.Field<string>(Allandok.Vsz),
                    t => t.Field<string>(kulcs), (sz, t) => (sz.Field<string>(Allandok.Adoszam), t.Field<string>(szamlaszam)));

            var parok = Parok(adatok.BeszDbf, Allandok.Vsz, Allandok.Szallszam);
            if (konyveloprogram == KulsoProgramTipus.Ujegyke || konyveloprogram == KulsoProgramTipus.Wujegyke)
            {
                parok = parok.Concat(Parok(adatok.KulbeszDbf, Allandok.Vsz, Allandok.Szallszam)).Concat(Parok(adatok.NfDbf, Allandok.Nfvsz.ToLowerInvariant(), Allandok.Bizszam));
            }
            var adotorzsszam = szamla.PartnerAdoszam.Substring(0, 8);
            return parok.Any(p => !string.IsNullOrWhiteSpace(p.adoszam) && p.adoszam.Length >= 8 && !string.IsNullOrWhiteSpace(p.szamlaszam)
                && p.adoszam.Substring(0, 8) == adotorzsszam && p.szamlaszam == szamla.SzamlaSorszam);
        }
    }
}
