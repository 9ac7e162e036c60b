using Konverter.Entities;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// Helyettesítő: a bejövő és a kimenő NAV számlák feldolgozásának modellje.
    /// </summary>
    public class SzamlakFeldolgozasaModel
    {
        public Ceg Ceg { get; }
        public bool IsKimenoSzamla { get; }

        public SzamlakFeldolgozasaModel(Ceg ceg, bool isKimenoSzamla)
        {
            Ceg = ceg;
            IsKimenoSzamla = isKimenoSzamla;
        }
    }
}
