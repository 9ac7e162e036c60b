/*
 * Holds three text fields normalised in the constructor: null or whitespace-only input becomes an
 * empty string, and anything else loses only trailing whitespace, so " AB " becomes " AB".
 */
namespace Konverter.Core.Models
{
    public class Besz
    {
        public Besz(string szamla, string vsz, string szallszam)
        {
            Szamla = string.IsNullOrWhiteSpace(szamla) ? string.Empty : szamla.TrimEnd();
            Vsz = string.IsNullOrWhiteSpace(vsz) ? string.Empty : vsz.TrimEnd();
            Szallszam = string.IsNullOrWhiteSpace(szallszam) ? string.Empty : szallszam.TrimEnd();
        }

        public string Szamla { get; }

        public string Vsz { get; }

        public string Szallszam { get; }
    }
}
