using System.Data.Entity.ModelConfiguration;

namespace Konverter.EntitasKonfiguraciok
{
    /// <summary>
    /// The Verzio table holds the database version number, which is itself the key.
    /// </summary>
    public class DatabaseVersionNumberConfiguration : EntityTypeConfiguration<AdatbazisVerzioszam>
    {
        public DatabaseVersionNumberConfiguration()
        {
            ToTable("Verzio");
            // Using the value as key means duplicate version numbers cannot be stored.
            HasKey(d => d.VersionNumber);

            Property(d => d.VersionNumber).HasColumnName("Verzio");
        }   // DatabaseVersionNumberConfiguration
    }
}
