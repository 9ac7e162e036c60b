using Konverter.Entities;

namespace Konverter.Bank
{
    /// <summary>
    ///     Bankkivonatból történő konvertáláshoz használt szűrőelemek.
    /// </summary>
    public class BankiFeltetel
    {
        /// <summary>
        /// Primary key, mapped to the ID column.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     Kiolvasott szöveg oszlopának a típusa. (közlemény, bank név...)
        /// </summary>
        public BankiFeltetelOszlopTipus ColumnType { get; set; }

        /// <summary>
        ///     Végrehajtandó művelet típusa (tartalmazza...)
        /// </summary>
        public MuveletTipus Action { get; set; }

        /// <summary>
        ///     Tranzakció típusa.
        /// </summary>
        public TranzakcioTipus TransactionType { get; set; }

        /// <summary>
        ///     Érték, amely alapján szűrni kell.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     Főkönyvi szám, amely alapján rögzítve lesz a tétel.
        /// </summary>
        public string LedgerAccount { get; set; }

        /// <summary>
        ///     Szöveget helyettesíteni kell az adattábla kiolvasásakor.
        /// </summary>
        public string ReplacementText { get; set; }

        /// <summary>
        ///     Adatbázisba kerülő cég id-je, ahova a szűrőfeltétel is tartozni fog.
        /// </summary>
        public virtual string CompanyId { get; set; }

        /// <summary>
        ///     Cég entitása.
        /// </summary>
        public virtual Ceg Company { get; set; }

        /// <summary>
        ///     Igaz, ha a feltétel illeszkedik a banki tételre: a kiválasztott oszlop értéke (kis- és
        ///     nagybetűtől függetlenül) tartalmazza, egyenlő vele, vele kezdődik vagy végződik, és a
        ///     tétel iránya is egyezik (jóváírás: pozitív, terhelés: negatív összeg). Bankszámlaszámnál
        ///     a kötőjelek és szóközök nem számítanak.
        /// </summary>
        public bool Illeszkedik(string partnerNeve, string kozlemeny, string bankszamlaszam, string szoveg, decimal osszeg)
        {
            if (string.IsNullOrEmpty(Value) || (TransactionType == TranzakcioTipus.Jovarias ? osszeg <= 0 : osszeg >= 0))
            {
                return false;
            }
            var ertek = Value;
            string oszlop;
            switch (ColumnType)
            {
                case BankiFeltetelOszlopTipus.PARTNER_NEVE: oszlop = partnerNeve; break;
                case BankiFeltetelOszlopTipus.KOZLEMENY: oszlop = kozlemeny; break;
                case BankiFeltetelOszlopTipus.BANKSZAMLASZAM:
                    oszlop = (bankszamlaszam ?? string.Empty).Replace("-", "").Replace(" ", "");
                    ertek = ertek.Replace("-", "").Replace(" ", "");
                    break;
                default: oszlop = szoveg; break;
            }
            oszlop = oszlop ?? string.Empty;
            switch (Action)
            {
                case MuveletTipus.Egyenlo: return string.Equals(oszlop, ertek, System.StringComparison.CurrentCultureIgnoreCase);
                case MuveletTipus.Kezdete: return oszlop.StartsWith(ertek, System.StringComparison.CurrentCultureIgnoreCase);
                case MuveletTipus.Vege: return oszlop.EndsWith(ertek, System.StringComparison.CurrentCultureIgnoreCase);
                default: return oszlop.IndexOf(ertek, System.StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }
    }   // BankiFeltetel
}
