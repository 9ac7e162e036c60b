/*
 * Maps BankiFeltetel to the Feltetelek table through Entity Framework's fluent API, renaming every
 * property to its column and limiting the text lengths.
 */
using Konverter.Bank;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.EntitasKonfiguraciok
{
    public class ConditionConfiguration : EntityTypeConfiguration<BankiFeltetel>
    {
        public ConditionConfiguration()
        {
            ToTable("Feltetelek");
            HasKey(i => i.Id);

            Property(i => i.Id).HasColumnName("ID");
            Property(i => i.ColumnType).HasColumnName("OszlopMegnevezesTipus");
            Property(i => i.Action).HasColumnName("MuveletTipus");
            Property(i => i.TransactionType).HasColumnName("TranzakcioTipus");
            Property(i => i.Value).HasColumnName("Ertek").HasMaxLength(100);
            // The length limits are 100 characters for the value, 8 for the ledger account and 40
            // for the replacement text.
            Property(i => i.LedgerAccount).HasColumnName("FokonyviSzam").HasMaxLength(8);
            Property(i => i.ReplacementText).HasColumnName("HelyettesitoSzoveg").HasMaxLength(40);
            Property(i => i.CompanyId).HasColumnName("CegAzon");

            // Each condition must belong to a company, joined on CompanyId, and
            // Ceg.BankiFeltetelek lists a company's conditions.
            HasRequired(i => i.Company).WithMany(c => c.BankiFeltetelek).HasForeignKey(i => i.CompanyId);
        }
    }
}
