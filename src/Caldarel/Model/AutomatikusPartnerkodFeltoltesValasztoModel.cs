/*
 * Fills in missing invoice partner codes from the one code given at construction, changing the
 * rows of the shared Szamlak list in place.
 */
namespace Konverter.Caldarel.Model
{
    public class AutomatikusPartnerkodFeltoltesValasztoModel : IAutomatikusPartnerkodFeltoltesValasztoModel
    {
        private readonly string internetesPartnerkod;
        public SzamlaSortableBindingList Szamlak { get; }

        public AutomatikusPartnerkodFeltoltesValasztoModel(string internetesPartnerkod, SzamlaSortableBindingList szamlak)
        {
            this.internetesPartnerkod = internetesPartnerkod;
            Szamlak = szamlak;
        }

        public void FeltoltInternetesPartnerkoddal()
        {
            foreach (var szamla in Szamlak)
            {
                // Only processable rows whose code is null, empty or whitespace are filled; rows
                // that already have a code keep it.
                if (szamla.Feldolgozhato && string.IsNullOrWhiteSpace(szamla.Partnerkod))
                    szamla.Partnerkod = internetesPartnerkod;
            }
        }
    }
}
