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
    }   // BankiFeltetel
}
