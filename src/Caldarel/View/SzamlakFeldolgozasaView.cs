using Konverter.Common.View;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// Helyettesítő: a NAV Online számla rendszerből letöltött számlák feldolgozása.
    /// </summary>
    public class SzamlakFeldolgozasaView : HelyettesitoView
    {
        public SzamlakFeldolgozasaView(string cim) : base(cim) { }
    }
}
