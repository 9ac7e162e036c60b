using System.Collections.Generic;
using System.Linq;
using Konverter.Caldarel.Model;

namespace Konverter
{
    /// <summary>
    /// A pénztárgép-forgalom feladási fájljai; a program egyetlen DBF írójának (DbfFajlGeneralo) adja tovább.
    /// </summary>
    public class DbfGeneralo : DbfFajlGeneralo
    {
        public DbfGeneralo(KulsoProgramTipus konyveloprogram) : base(konyveloprogram)
        {
        }

        public void GeneralFelnfDbfFajl(string konyvtar, IEnumerable<NfElem> elemek) => GeneralFelnfDbf(konyvtar, elemek.ToList<Felnf>());

        public void GeneralFelntDbfFajl(string konyvtar, IEnumerable<NtElem> elemek) => GeneralFelntDbf(konyvtar, elemek.ToList<Felnt>());
    }

    /// <summary>
    /// Könyvelési tétel fejléce a naplóval és a sorszámmal.
    /// </summary>
    public class NfElem : Felnf
    {
        public NfElem(string naplo, string sorszam)
        {
            Naplo = naplo;
            Sorszam = sorszam;
        }
    }

    /// <summary>
    /// Könyvelési tétel sora: napló, sorszám, tartozik/követel oldal, főkönyvi szám és összeg.
    /// </summary>
    public class NtElem : Felnt
    {
        public NtElem(string naplo, string sorszam, string tk, string fokszam, decimal osszeg)
        {
            Naplo = naplo;
            Sorszam = sorszam;
            TK = tk;
            Fokszam = fokszam;
            Ossz = osszeg;
        }
    }
}
