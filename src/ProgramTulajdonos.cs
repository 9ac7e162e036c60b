/*
 * Holds two strings, Nev and Adoszam, which a new instance sets to "Demó" and empty.
 */
namespace Konverter
{
    public class ProgramTulajdonos
    {
        public ProgramTulajdonos()
        {
            Nev = "Demó";
            Adoszam = "";
        }

        public string Nev { get; set; }
        public string Adoszam { get; set; }
    }
}
