/*
 * Immutable holder of six supplier fields whose values are fixed once, in the constructor.
 */
namespace Konverter.Core.Models
{
    public class Szall
    {
        /// <summary>
        /// Each argument is normalised the same way: null, empty or whitespace-only gives an empty
        /// string, otherwise only trailing whitespace is removed, so the properties are never null
        /// and leading spaces survive.
        /// </summary>
        public Szall(string vsz, string vsznev, string adoszam, string euadosz, string fokszam, string fokszam2)
        {
            Vsz = string.IsNullOrWhiteSpace(vsz) ? string.Empty : vsz.TrimEnd();
            Vsznev = string.IsNullOrWhiteSpace(vsznev) ? string.Empty : vsznev.TrimEnd();
            Adoszam = string.IsNullOrWhiteSpace(adoszam) ? string.Empty : adoszam.TrimEnd();
            Euadosz = string.IsNullOrWhiteSpace(euadosz) ? string.Empty : euadosz.TrimEnd();
            Fokszam = string.IsNullOrWhiteSpace(fokszam) ? string.Empty : fokszam.TrimEnd();
            Fokszam2 = string.IsNullOrWhiteSpace(fokszam2) ? string.Empty : fokszam2.TrimEnd();
        }

        public string Vsz { get; }

        public string Vsznev { get; }

        public string Adoszam { get; }

        public string Euadosz { get; }

        public string Fokszam { get; }

        public string Fokszam2 { get; }
    }

}
