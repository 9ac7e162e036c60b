using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Konverter
{
    /// <summary>
    /// A program egészében használt segédfüggvények.
    /// </summary>
    public static class Segedprogramok
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A tárolt NAV jelszó kódolásának kulcsa.
        /// </summary>
        private const string KodoloKulcs = "KonverterSzoftverhaz";

        #region Üzenetablakok
        public static void MegjelenitErrorMsgBox(string uzenet)
        {
            MessageBox.Show(uzenet, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MegjelenitInformationMsgBox(string uzenet)
        {
            MessageBox.Show(uzenet, "Információ", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MegjelenitWarningMsgBox(string uzenet)
        {
            MessageBox.Show(uzenet, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult MegjelenitQuestionMsgBox(string uzenet)
        {
            return MessageBox.Show(uzenet, "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        #endregion

        #region Frissítés
        /// <summary>
        /// Igaz, ha a cím elérhető. Hálózati hiba esetén hamis, kivételt nem dob.
        /// </summary>
        public static bool ElerhetoUri(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                log.Warn(url + " nem érhető el: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Igaz, ha a letöltött verzio.txt-ben újabb verzió áll, mint a futó program verziója.
        /// </summary>
        public static bool EllenorizFrissites(string url)
        {
            using (var webClient = new WebClient())
            {
                var elerhetoVerzio = new Version(webClient.DownloadString(url).Trim());
                return elerhetoVerzio > new Version(Program.verzioszam);
            }
        }
        #endregion

        /// <summary>
        /// A program adatainak (adatbázis, licenc) mappája a felhasználó helyi alkalmazásadatai között.
        /// </summary>
        public static string GetApplicationDataStoreFolderPath()
        {
            var mappa = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Konverter");
            Directory.CreateDirectory(mappa);
            return mappa;
        }

        /// <summary>
        /// Szimmetrikus kódolás: ugyanaz a hívás kódol és fejt vissza.
        /// </summary>
        public static string EncryptOrDecrypt(string szoveg)
        {
            var eredmeny = new StringBuilder(szoveg.Length);
            for (var i = 0; i < szoveg.Length; i++)
            {
                eredmeny.Append((char)(szoveg[i] ^ KodoloKulcs[i % KodoloKulcs.Length]));
            }
            return eredmeny.ToString();
        }

        /// <summary>
        /// A gép azonosítója a regisztrációhoz és a licenc ellenőrzéséhez.
        /// </summary>
        public static string HardverAzonosito()
        {
            using (var sha = SHA256.Create())
            {
                var adat = Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform);
                return string.Concat(sha.ComputeHash(adat).Take(16).Select(b => b.ToString("X2")));
            }
        }

        #region Banki tételek szövegei
        /// <summary>
        /// A banki szöveg sortörései szóközzé válnak, a szöveg elejéről és végéről a szóközök lekerülnek.
        /// </summary>
        public static string CleanString(string szoveg)
        {
            return Regex.Replace(szoveg ?? string.Empty, @"[\r\n\t]+", " ").Trim();
        }

        /// <summary>
        /// A bankszámlaszámban csak a betűk, számjegyek és kötőjelek maradnak meg (idézőjel, szóköz nem).
        /// </summary>
        public static string TisztitBankszamlaszam(string bankszamlaszam)
        {
            return new string((bankszamlaszam ?? string.Empty).Where(c => char.IsLetterOrDigit(c) || c == '-').ToArray()).Trim('-');
        }

        /// <summary>
        /// A szöveg levágva a könyvelő program szövegmezőjének hosszára (WUJEGYKE 40, a többi 25 karakter).
        /// </summary>
        public static string SubText(string szoveg, KulsoProgramTipus konyveloprogram)
        {
            var hossz = konyveloprogram == KulsoProgramTipus.Wujegyke ? Core.Configurations.WUJEGYKE_TEXT_FIELD_LENGTH : Core.Configurations.UJEGYKE_TEXT_FIELD_LENGTH;
            szoveg = szoveg ?? string.Empty;
            return szoveg.Length > hossz ? szoveg.Substring(0, hossz) : szoveg;
        }
        #endregion

        /// <summary>
        /// Magyar 5 forintos kerekítés: a kerekített és az eredeti összeg különbsége.
        /// Például 1001 → -1, 1003 → +2, 1007 → -2, 1008 → +2.
        /// </summary>
        public static decimal Kiszamol5FtraKerekitesKulonbozet(decimal osszeg)
        {
            return Math.Round(osszeg / 5, MidpointRounding.AwayFromZero) * 5 - osszeg;
        }

        /// <summary>
        /// Igaz, ha a fájlt egy másik program zárolja (nem nyitható meg kizárólagos olvasásra).
        /// </summary>
        public static bool ZaroltFajl(FileInfo fajl)
        {
            try
            {
                using (fajl.Open(FileMode.Open, FileAccess.Read, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// A könyvelő program átvételi (fel*.dbf) fájljai.
        /// </summary>
        private static readonly string[] FeladasiFajlok =
        {
            Allandok.FelvevoDbfFajlnev, Allandok.FelkiszDbfFajlnev, Allandok.FelnfDbfFajlnev, Allandok.FelntDbfFajlnev, Allandok.FelfokDbfFajlnev,
            Allandok.FelkulkDbfFajlnev, Allandok.FelszallDbfFajlnev, Allandok.FelbeszDbfFajlnev, Allandok.FelkulbDbfFajlnev
        };

        private static string[] MeglevoFeladasiFajlok(string konyvtar) =>
            Directory.GetFiles(konyvtar).Where(f => FeladasiFajlok.Contains(Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)).ToArray();

        public static bool TartalmazFeladasiFajlt(string konyvtar) => MeglevoFeladasiFajlok(konyvtar).Length > 0;

        public static void TorolFeladasiFajlokat(string konyvtar)
        {
            foreach (var fajl in MeglevoFeladasiFajlok(konyvtar)) { File.Delete(fajl); }
        }

        /// <summary>
        /// A könyvtár teljes tartalmának mentése zip fájlba.
        /// </summary>
        public static void Backup(string konyvtar, string zipFajl)
        {
            ZipFile.CreateFromDirectory(konyvtar, zipFajl);
        }

        /// <summary>
        /// Az analitikai sorszám a SZAMLA mezőbe jobbra igazítva (10 karakter), ahogy a könyvelő program tárolja.
        /// </summary>
        public static string JobbraIgazitAnalitikaSorszam(decimal sorszam)
        {
            return sorszam.ToString("0", System.Globalization.CultureInfo.InvariantCulture).PadLeft(10);
        }

        /// <summary>
        /// A naplóhoz tartozó NFVSZ mező: a szállító ("S") vagy vevő ("V") jele és a partnerkód.
        /// </summary>
        public static string GeneralNfvsz(string partnerkod, bool kimeno)
        {
            return (kimeno ? "V" : "S") + partnerkod;
        }

        /// <summary>
        /// Az .xls fájlokat nem az OLE DB szolgáltató, hanem az ExcelDataReader olvassa, amely a
        /// programmal együtt települ, így mindig rendelkezésre áll.
        /// </summary>
        public static bool VanTelepitveAceOledb_12_0()
        {
            return true;
        }

        /// <summary>
        /// Beolvassa az .xls fájl munkalapjait úgy, ahogy az OLE DB Excel szolgáltató adta: munkalaponként
        /// egy tábla, a neve "Név$" (vagy "'Név$'", ha a név idézőjelet kíván), az oszlopnevek a
        /// fejlécsorból. A fejléc a fejlecSora. sorban van (1-től számozva), és csak az első
        /// oszlopokSzama oszlop kerül be. A szöveg string, a szám double, a dátum DateTime, az üres cella DBNull.
        /// </summary>
        public static DataSet BeolvasXlsFajl(string fajlnev, int fejlecSora = 1, int oszlopokSzama = int.MaxValue)
        {
            var munkalapok = new DataSet();
            using (var stream = File.Open(fajlnev, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelDataReader.ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var nev = reader.Name + "$";
                    var tabla = munkalapok.Tables.Add(nev.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '$') ? nev : "'" + nev + "'");
                    var sor = 0;
                    while (reader.Read())
                    {
                        if (++sor < fejlecSora) { continue; }
                        var ertekek = Enumerable.Range(0, Math.Min(reader.FieldCount, oszlopokSzama)).Select(reader.GetValue).ToArray();
                        if (sor == fejlecSora)
                        {
                            for (var i = 0; i < ertekek.Length; i++)
                            {
                                var oszlopnev = Convert.ToString(ertekek[i])?.Trim();
                                tabla.Columns.Add(string.IsNullOrEmpty(oszlopnev) || tabla.Columns.Contains(oszlopnev) ? "F" + (i + 1) : oszlopnev, typeof(object));
                            }
                            continue;
                        }
                        tabla.Rows.Add(ertekek.Take(tabla.Columns.Count).Select(e => e ?? DBNull.Value).ToArray());
                    }
                } while (reader.NextResult());
            }
            return munkalapok;
        }

        /// <summary>
        /// Az objektum XML-je (UTF-8 deklarációval), ahogy a NAV kérések elküldésre kerülnek.
        /// </summary>
        public static string Serialize(object objektum)
        {
            using (var memoria = new MemoryStream())
            {
                using (var writer = System.Xml.XmlWriter.Create(memoria, new System.Xml.XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    new System.Xml.Serialization.XmlSerializer(objektum.GetType()).Serialize(writer, objektum);
                }
                return Encoding.UTF8.GetString(memoria.ToArray());
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// A gzip-pel tömörített bájtok kicsomagolva, UTF-8 szövegként.
        /// </summary>
        public static string Unzip(byte[] tomoritett)
        {
            using (var gzip = new GZipStream(new MemoryStream(tomoritett), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Érvényes naplókód: egy számjegy vagy az ABC egy nagybetűje.
        /// </summary>
        public static bool ErvenyesNaplokod(string naplo)
        {
            return naplo != null && Regex.IsMatch(naplo, "^[0-9A-Z]$");
        }
    }
}
