/*
 * Tells Entity Framework to store AdatbazisVerzioszam rows in table Verzio, using the version
 * number as both key and column.
 */
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Entities
{
    public class DatabaseVersionNumberConfiguration : EntityTypeConfiguration<AdatbazisVerzioszam>
    {
        public DatabaseVersionNumberConfiguration()
        {
            // Primary Key
            HasKey(d => d.VersionNumber);

            // Table & Column Mappings
            ToTable("Verzio");
            Property(d => d.VersionNumber).HasColumnName("Verzio");
        }
    }
}
