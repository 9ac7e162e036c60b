// Ez a NAV Online Számla API (v3) helyettesítője (stand-in): azért van, hogy a programot ezen a gépen,
// a NAV rendszere nélkül is ki lehessen próbálni és tesztelni. A számlákat egy mappából szolgálja ki,
// amelyben InvoiceData 3.0 formátumú XML fájlok vannak. Ez a fájl a parancssori indítás.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;

namespace NavOnlineSzamla
{
    /// <summary>
    /// Collects settings from --key value argument pairs, or from a key=value file named by
    /// --beallitasok, and starts a NavOnlineSzamlaSzerver with them. The server runs until Ctrl+C,
    /// Enter or the end of console input. If a setting is missing or invalid, the usage text is
    /// printed and the exit code is set to 1.
    /// </summary>
    public static class Program
    {
        const string Hasznalat = "Használat: NavOnlineSzamla.exe --port N --mappa MAPPA --login X --jelszo X --adoszam 12345678 " +
            "--alairokulcs X [--lapmeret N]\n   vagy: NavOnlineSzamla.exe --beallitasok FAJL   (soronként kulcs=ertek, ugyanezekkel a kulcsokkal)";

        public static void Main(string[] args)
        {
            var beallitasok = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    if (!args[i].StartsWith("--") || i + 1 >= args.Length)
                        throw new ArgumentException("Érvénytelen paraméter: " + args[i]);
                    string kulcs = args[i].Substring(2);
                    if (kulcs.Equals("beallitasok", StringComparison.OrdinalIgnoreCase))
                        foreach (string sor in File.ReadAllLines(args[i + 1]))
                        {
                            int egyenlo = sor.IndexOf('=');
                            if (sor.TrimStart().StartsWith("#") || egyenlo <= 0) continue;
                            beallitasok[sor.Substring(0, egyenlo).Trim()] = sor.Substring(egyenlo + 1).Trim();
                        }
                    else beallitasok[kulcs] = args[i + 1];
                }
                string Ertek(string kulcs) => beallitasok.TryGetValue(kulcs, out var e) && e.Length > 0
                    ? e : throw new ArgumentException("Hiányzó beállítás: " + kulcs);
                int lapmeret = beallitasok.ContainsKey("lapmeret") ? int.Parse(Ertek("lapmeret"), CultureInfo.InvariantCulture) : 100;

                using (var szerver = new NavOnlineSzamlaSzerver(int.Parse(Ertek("port"), CultureInfo.InvariantCulture), Ertek("mappa"),
                    Ertek("login"), Ertek("jelszo"), Ertek("adoszam"), Ertek("alairokulcs"), lapmeret))
                {
                    szerver.Start();
                    Console.WriteLine($"A NAV Online Számla helyettesítő figyel: {szerver.Cim} (számlák mappája: {Path.GetFullPath(Ertek("mappa"))})");
                    var vege = new ManualResetEventSlim();
                    Console.CancelKeyPress += (s, e) => { e.Cancel = true; vege.Set(); };
                    // Enter vagy a bemenet lezárása állítja le.
                    new Thread(() => { try { Console.In.ReadLine(); } catch (Exception) { } vege.Set(); }) { IsBackground = true }.Start();
                    vege.Wait();
                    Console.WriteLine("A helyettesítő leáll.");
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IOException || e is OverflowException || e is HttpListenerException)
            {
                Console.Error.WriteLine("Hiba: " + e.Message);
                Console.Error.WriteLine(Hasznalat);
                Environment.ExitCode = 1;
            }
        }
    }
}
