using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Konverter.Core;

namespace Konverter
{
    static class Program
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A program éve (címsor, letöltési címek, NAV softwareId).
        /// </summary>
        public static readonly string EV = "2026";

        public static readonly string verzioszam = "2026.1.0";

        /// <summary>
        /// A licencből beolvasott programverzió; érvényes licenc nélkül FREE.
        /// </summary>
        public static ProgramVerzio PROGRAM_VERZIO { get; private set; } = ProgramVerzio.FREE;

        public static bool FREE_VERZIO => PROGRAM_VERZIO == ProgramVerzio.FREE;

        public static ProgramTulajdonos programTulajdonos { get; private set; } = new ProgramTulajdonos();

        /// <summary>
        /// Csak a "teszt" paraméterrel indított programban igaz.
        /// </summary>
        public static bool TesztMod;

        /// <summary>
        /// Tesztmódban a NAV tesztrendszeréhez kapcsolódunk.
        /// </summary>
        public static bool KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ;

        public static KonverterForm FoForm;

        /// <summary>
        /// A forintos és a devizás bejövő számlák első analitikai sorszáma, ha a könyvelő program
        /// sorszámtáblája nem adja meg a következőt.
        /// </summary>
        public const int FORINTOS_ANALITIKA_KEZDO_SORSZAM = 1;
        public const int DEVIZAS_ANALITIKA_KEZDO_SORSZAM = 1;

        [STAThread]
        static void Main(string[] args)
        {
            TesztMod = args.Any(a => string.Equals(a, "teszt", StringComparison.OrdinalIgnoreCase));
            KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ = TesztMod;
            log.Info("===== Program indítása =====");

            BetoltLicenc(Path.Combine(Segedprogramok.GetApplicationDataStoreFolderPath(), Configurations.LICENC_FILE_NAME));

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FoForm = new KonverterForm();
            Application.Run(FoForm);
        }

        /// <summary>
        /// Beolvassa a licencfájlt. Csak az erre a gépre és erre az évre szóló, visszafejthető licenc
        /// állítja be a programverziót és a tulajdonost; minden más esetben false a válasz.
        /// </summary>
        public static bool BetoltLicenc(string fajlnev)
        {
            try
            {
                if (!File.Exists(fajlnev)) { return false; }
                var adat = RSA.Decrypt(File.ReadAllBytes(fajlnev));
                if (adat == null || adat.Length != Marshal.SizeOf(typeof(RegisztraciosAdat))) { return false; }

                var regisztraciosAdat = BajtokbolRegisztraciosAdat(adat);
                if (regisztraciosAdat.Ev != EV || regisztraciosAdat.UniqueHWID != Segedprogramok.HardverAzonosito()) { return false; }

                PROGRAM_VERZIO = regisztraciosAdat.ProgramVersion;
                programTulajdonos = new ProgramTulajdonos { Nev = regisztraciosAdat.CegNev, Adoszam = regisztraciosAdat.Adoszam };
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        public static byte[] RegisztraciosAdatBajtjai(RegisztraciosAdat regisztraciosAdat)
        {
            var meret = Marshal.SizeOf(typeof(RegisztraciosAdat));
            var mutato = Marshal.AllocHGlobal(meret);
            try
            {
                Marshal.StructureToPtr(regisztraciosAdat, mutato, false);
                var bajtok = new byte[meret];
                Marshal.Copy(mutato, bajtok, 0, meret);
                return bajtok;
            }
            finally { Marshal.FreeHGlobal(mutato); }
        }

        private static RegisztraciosAdat BajtokbolRegisztraciosAdat(byte[] bajtok)
        {
            var mutato = Marshal.AllocHGlobal(bajtok.Length);
            try
            {
                Marshal.Copy(bajtok, 0, mutato, bajtok.Length);
                return (RegisztraciosAdat)Marshal.PtrToStructure(mutato, typeof(RegisztraciosAdat));
            }
            finally { Marshal.FreeHGlobal(mutato); }
        }
    }
}
