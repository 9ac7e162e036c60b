/*
 * Maps Ceg to the Cegek table keyed by its three-character code, and each PenztargepTorzs to
 * PenztargepTorzsek with a required link to one company through CegId.
 */
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Entities
{
    public class CegEntityTypeConfiguration : EntityTypeConfiguration<Ceg>
    {
        public CegEntityTypeConfiguration()
        {
            ToTable("Cegek");
            HasKey(c => c.Id);
            // The property Id is stored in the column named ID.
            Property(c => c.Id).HasColumnName("ID").HasMaxLength(3);
        }
    }

    public class PenztargepTorzsEntityTypeConfiguration : EntityTypeConfiguration<PenztargepTorzs>
    {
        public PenztargepTorzsEntityTypeConfiguration()
        {
            ToTable("PenztargepTorzsek");
            HasKey(p => p.Id);
            // A cég törlésekor a pénztárgépei is törlődnek (a séma ON DELETE CASCADE).
            HasRequired(p => p.Ceg).WithMany(c => c.PenztargepTorzsek).HasForeignKey(p => p.CegId);
        }
    }
}
