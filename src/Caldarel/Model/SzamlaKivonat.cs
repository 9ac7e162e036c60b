using System;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A NAV rendszeréből lekért számlakivonat a letöltés rácsában: a számla fő adatai, a letöltés
    /// jelölése és állapota, letöltés után a számla XML-je.
    /// </summary>
    public class SzamlaKivonat
    {
        public enum SzamlaKivonatAllapot
        {
            Letoltendo,
            Letoltott,
            Hibas,
        }

        public bool Letoltendo { get; set; }
        public bool Letoltve { get; set; }
        public SzamlaKivonatAllapot Allapot { get; set; }
        public string SzamlaSorszam { get; set; }
        public string Partnernev { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public DateTime? TeljesitesDatuma { get; set; }
        public string FizetesiMod { get; set; }
        public FizetesModTipus? FizetesiModTipus { get; set; }
        public decimal? NettoVegosszeg { get; set; }
        public decimal? AfaOsszeg { get; set; }
        public decimal? BruttoVegosszeg { get; set; }
        public string Devizanem { get; set; }
        public string Uzenet { get; set; }
        /// <summary>A partner adószámának első nyolc számjegye (csoporttagnál a tagé).</summary>
        public string Adotorzsszam { get; set; }
        public string CsoporttagAdotorzsszam { get; set; }
        /// <summary>A szállító teljes adószáma a kivonatban (a számla lekérése ezzel történik).</summary>
        public string SzallitoAdoszam { get; set; }
        public string TranzakcioAzonosito { get; set; }
        public string Szamlamuvelet { get; set; }
        public string SzamlaTipus { get; set; }
        public string Valaszido { get; set; }
        /// <summary>A letöltött számla XML-je.</summary>
        public string Xml { get; set; }
    }
}
