using System;
using System.IO;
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

        /// <summary>
        /// Érvényes naplókód: egy számjegy vagy az ABC egy nagybetűje.
        /// </summary>
        public static bool ErvenyesNaplokod(string naplo)
        {
            return naplo != null && Regex.IsMatch(naplo, "^[0-9A-Z]$");
        }
    }
}
