/*
 * Holds the shared constants as one static class with no behaviour. It has three groups of
 * download addresses whose file paths embed Program.EV, and lowercase field keys. It also has
 * folder names, .dbf file names, two API base addresses, VAT rate and VAT aggregation code
 * strings, two-letter codes, and currency codes. The address fields are static readonly because
 * they are built by concatenation when the class is initialized. Every other value is a
 * compile-time const that gets copied into the code that uses it.
 */
using Konverter;

namespace Konverter
{
    public class Allandok
    {
        /// <summary>
        /// Has the same value as AfaKulcs05 and AfaGyujtoKod05, so comparing by value cannot tell
        /// these three apart.
        /// </summary>
        public static readonly string PCT_5_VAT_KEY = "05";

        /// <summary>
        /// Each of the three resources below (the PDF, verzio.txt and the .exe) has three
        /// addresses. They share the Program.EV-based file name and differ only in host or folder
        /// layout. All nine are computed once, from the value Program.EV has when this class is
        /// first initialized, and later changes to Program.EV do not reach them.
        /// </summary>
        public static readonly string KezelesiLeirasLink = "https://www.updates.example/konverter/" + Program.EV + "/konverter_"
           + Program.EV + "_kezelesi_leiras.pdf";

        public static readonly string KezelesiLeirasUjLink = "https://www.updates.example/letoltes/konverter_"
           + Program.EV + "_kezelesi_leiras.pdf";

        public static readonly string KezelesiLeirasTartalekLink = "https://www.updates-backup.example/konverter/" + Program.EV + "/konverter_"
            + Program.EV + "_kezelesi_leiras.pdf";

        public static readonly string VerzioTxtLink = "https://www.updates.example/konverter/" + Program.EV + "/verzio.txt";

        public static readonly string VerzioTxtUjLink = "https://www.updates.example/letoltes/verzio/konverter/" + Program.EV + "/verzio.txt";

        public static readonly string VerzioTxtTartalekLink = "https://www.updates-backup.example/konverter/" + Program.EV + "/verzio.txt";

        /// <summary>
        /// The executable name appends Program.EV directly after konverter with no separator. For
        /// example, if EV were 2030, the name would be konverter2030.exe.
        /// </summary>
        public static readonly string FrissitesLink = "https://www.updates.example/konverter/" + Program.EV + "/konverter" + Program.EV + ".exe";

        public static readonly string FrissitesUjLink = "https://www.updates.example/letoltes/frissites/konverter/konverter" + Program.EV + ".exe";

        public static readonly string FrissitesTartalekLink = "https://www.updates-backup.example/konverter/" + Program.EV + "/konverter" + Program.EV + ".exe";

        /// <summary>
        /// These lowercase strings serve as shared keys, so the same spelling has to be used
        /// wherever a key is written and where it is read back.
        /// </summary>
        public const string Vkod = "vkod";
        public const string Vnev = "vnev";
        public const string Adoszam = "adoszam";
        public const string Kisker = "kisker";
        public const string Irszam = "irszam";
        public const string Helyseg = "helyseg";
        public const string Utca = "utca";
        public const string Kozter = "kozter";
        public const string Hazszam = "hazszam";
        public const string Epulet = "epulet";
        public const string Lepcso = "lepcso";
        public const string Emelet = "emelet";
        public const string Ajto = "ajto";
        public const string Vsz = "vsz";
        public const string Vsznev = "vsznev";
        public const string Euadosz = "euadosz";
        public const string Adosz3o = "adosz3o";
        public const string Fokszam = "fokszam";
        public const string Fokszam2 = "fokszam2";
        public const string Foknev = "foknev";
        public const string Konyvel = "konyvel";
        public const string Szamla = "szamla";
        public const string Azon = "azon";
        public const string Szallszam = "szallszam";
        public const string Kibdat = "kibdat";
        public const string Teljdat = "teljdat";
        public const string Esedat = "esedat";
        public const string Alap1 = "alap1";
        public const string Afa1 = "afa1";
        public const string Alap2 = "alap2";
        public const string Afa2 = "afa2";
        public const string Alap3 = "alap3";
        public const string Afa3 = "afa3";
        public const string Alap4 = "alap4";
        public const string Afa4 = "afa4";
        public const string Ftossz1 = "ftossz1";
        public const string Ftossz2 = "ftossz2";
        public const string Ftossz3 = "ftossz3";
        public const string Ftossz4 = "ftossz4";
        public const string Sorszam = "sorszam";
        public const string Bizszam = "bizszam";
        /// <summary>
        /// Unlike the lowercase keys above, this value starts with a capital N, so a case-sensitive
        /// lookup must use exactly this spelling.
        /// </summary>
        public const string Nfvsz = "Nfvsz";
        /// <summary>
        /// Folder names are upper case, while the .dbf file names below are lower case, and case
        /// matters on case-sensitive file systems.
        /// </summary>
        public const string UjegykeMappanev = "UJEGYKE";
        public const string WujegykeMappanev = "WUJEGYKE";
        public const string UjegyszMappanev = "UJEGYSZ";
        public const string UjvszMappanev = "UJVSZ";
        public const string FelvevoDbfFajlnev = "felvevo.dbf";
        public const string FelkiszDbfFajlnev = "felkisz.dbf";
        public const string FelnfDbfFajlnev = "felnf.dbf";
        public const string FelntDbfFajlnev = "felnt.dbf";
        public const string FelfokDbfFajlnev = "felfok.dbf";
        public const string FelkulkDbfFajlnev = "felkulk.dbf";
        public const string FelszallDbfFajlnev = "felszall.dbf";
        public const string FelbeszDbfFajlnev = "felbesz.dbf";
        public const string FelkulbDbfFajlnev = "felkulb.dbf";
        /// <summary>
        /// Both API base addresses end with a slash, so a relative path can be appended directly
        /// without adding a separator.
        /// </summary>
        public const string NavApiUrl = "https://api.onlineszamla.nav.gov.hu/";
        public const string NavTesztApiUrl = "https://api-test.onlineszamla.nav.gov.hu/";

        #region AfaKulcs
        /// <summary>
        /// Every rate string here is two characters except AfaKulcs0, which is the single character
        /// "0". Code that pads or compares by length has to allow for that one-character value.
        /// </summary>
        public const string AfaKulcs27 = "27";

        public const string AfaKulcs18 = "18";

        public const string AfaKulcs05 = "05";

        public const string AfaKulcs07 = "07";

        public const string AfaKulcs12 = "12";

        public const string AfaKulcs20 = "20";

        public const string AfaKulcs25 = "25";

        /// <summary>
        /// This has the same value as the standalone FA constant below, so the two are
        /// interchangeable in comparisons.
        /// </summary>
        public const string AfaKulcsFA = "FA";

        public const string AfaKulcs0 = "0";

        public const string AfaKulcsME = "ME";
        #endregion

        #region 2024.01.01-től érvényes áfakulcs gyujtőkódok
        /// <summary>
        /// These aggregation codes are plain two-digit strings. Several of them, such as 05 and 07,
        /// match the rate strings above in value, so a code alone does not tell which group it came
        /// from.
        /// </summary>
        public const string AfaGyujtoKod07 = "07";
        public const string AfaGyujtoKod06 = "06";
        public const string AfaGyujtoKod05 = "05";
        public const string AfaGyujtoKod08 = "08";
        public const string AfaGyujtoKod02 = "02";
        public const string AfaGyujtoKod01 = "01";
        public const string AfaGyujtoKod92 = "92";
        public const string AfaGyujtoKod91 = "91";
        public const string AfaGyujtoKod35 = "35";
        public const string AfaGyujtoKod04 = "04";
        #endregion

        public const string FA = "FA";
        public const string FF = "FF";
        public const string LA = "LA";
        public const string LF = "LF";
        public const string EA = "EA";
        public const string EF = "EF";
        public const string XA = "XA";
        public const string XF = "XF";
        public const string E5 = "E5";
        public const string E8 = "E8";
        public const string TA = "TA";

        /// <summary>
        /// The currency values follow the three-letter ISO 4217 codes.
        /// </summary>
        public const string HUF = "HUF";

        public const string EUR = "EUR";
    }

}
