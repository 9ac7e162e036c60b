/*
 * Maps outgoing and incoming invoices to separate tables, each keyed by Id and with a required
 * company through CegId. Only incoming rows can be reached from the company, through
 * Ceg.BejovoSzamlak.
 */
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Caldarel
{
    public class CaldarelAdatEntityTypeConfiguration : EntityTypeConfiguration<CaldarelAdat>
    {
        public CaldarelAdatEntityTypeConfiguration()
        {
            ToTable("KimenoCaldarelAdatok");
            HasKey(c => c.Id);
            HasRequired(c => c.Ceg).WithMany().HasForeignKey(c => c.CegId);
        }
    }

    public class BejovoSzamlaCaldarelAdatEntityTypeConfiguration : EntityTypeConfiguration<BejovoSzamlaCaldarelAdat>
    {
        public BejovoSzamlaCaldarelAdatEntityTypeConfiguration()
        {
            ToTable("BejovoCaldarelAdatok");
            HasKey(c => c.Id);
            HasRequired(c => c.Ceg).WithMany(c => c.BejovoSzamlak).HasForeignKey(c => c.CegId);
        }
    }
}
