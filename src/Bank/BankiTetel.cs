using System;

namespace Konverter.Bank
{
    /// <summary>
    /// A bankkivonat egy beolvasott tétele, az importálás előtt.
    /// </summary>
    public class BankiTetel
    {
        public DateTime? Datum { get; set; }
        public string Nev { get; set; }
        public string Bankszamlaszam { get; set; }
        public string Kozlemeny { get; set; }
        public string Devizanem { get; set; }
        public decimal Osszeg { get; set; }
        public string TranzakcioTipusa { get; set; }
    }
}
