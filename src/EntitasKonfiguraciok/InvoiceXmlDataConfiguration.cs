/*
 * Maps SzamlaXmlAdat to the BeSzlaXml table with Entity Framework's fluent API, giving each
 * property its column name, text limits and the column type for the raw XML. Every row is tied to
 * a required company.
 */
using Konverter.Caldarel;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.EntitasKonfiguraciok
{
    public class InvoiceXmlDataConfiguration : EntityTypeConfiguration<SzamlaXmlAdat>
    {
        public InvoiceXmlDataConfiguration()
        {
            ToTable("BeSzlaXml");
            HasKey(i => i.Id);

            Property(i => i.Id).HasColumnName("ID");
            Property(i => i.InvoiceNumber).HasColumnName("Szamlaszam").HasMaxLength(50);
            // The tax number column holds at most 11 characters, and the currency column below
            // holds at most 3.
            Property(i => i.TaxNumber).HasColumnName("PartnerAdoszam").HasMaxLength(11);
            Property(i => i.Name).HasColumnName("PartnerNev").HasMaxLength(512);
            Property(i => i.DeliveryDate).HasColumnName("Teljesites");
            Property(i => i.IssueDate).HasColumnName("Kibocsatas");
            Property(i => i.GrossAmount).HasColumnName("BruttoOsszeg");
            Property(i => i.Currency).HasColumnName("Devizanem").HasMaxLength(3);
            // The XML body is kept in an image column with no length limit, so it is stored as
            // binary data rather than as text.
            Property(i => i.Xml).HasColumnName("Xml").HasColumnType("image").IsMaxLength();
            Property(i => i.XmlVersion).HasColumnName("XmlVerzio");
            Property(i => i.Status).HasColumnName("Allapot");
            Property(i => i.CompanyId).HasColumnName("CegAzon");
            Property(i => i.TranzakcioAzonosito).HasColumnName("TranzakcioAzonosito").HasMaxLength(30);
            Property(i => i.SzamlaMuvelet).HasColumnName("SzamlaMuvelet");
            Property(i => i.SzamlaTipus).HasColumnName("SzamlaTipus");
            Property(i => i.FizetesMod).HasColumnName("FizetesMod");

            HasRequired(i => i.Company).WithMany(c => c.BejovoSzamlaXmlek).HasForeignKey(i => i.CompanyId);
        }
    }
}
