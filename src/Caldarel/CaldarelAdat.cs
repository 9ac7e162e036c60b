/*
 * Describes invoices downloaded from the NAV Online Invoice system as stored rows. ICaldarelAdat
 * exposes the invoice fields read-only, CaldarelAdatAlap adds the columns shared by both tables,
 * and the two empty subclasses exist only so that each can be mapped to its own table. The enums
 * hold the processing state, the operation, the invoice kind and the payment method.
 */
using System;
using Konverter.Entities;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A NAV Online számla rendszerből letöltött számla tárolt adatai.
    /// </summary>
    public interface ICaldarelAdat
    {
        string SzamlaSorszam { get; }
        string PartnerAdoszam { get; }
        string Partnernev { get; }
        DateTime? TeljesitesDatuma { get; }
        DateTime KibocsatasDatuma { get; }
        decimal BruttoVegosszeg { get; }
        string Devizanem { get; }
        LetoltottXmlVerzio XmlVerzio { get; }
        string TranzakcioAzonosito { get; }
    }

    /// <summary>
    /// A kimenő és a bejövő számlák tábláinak közös oszlopai (SqlSzkriptek.V2).
    /// </summary>
    public abstract class CaldarelAdatAlap : ICaldarelAdat
    {
        public int Id { get; set; }
        public string SzamlaSorszam { get; set; }
        public string PartnerAdoszam { get; set; }
        public string Partnernev { get; set; }
        public DateTime? TeljesitesDatuma { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public decimal BruttoVegosszeg { get; set; }
        public string Devizanem { get; set; }
        /// <summary>
        /// The downloaded XML is kept as raw bytes, and XmlVerzio tells which schema version they
        /// follow.
        /// </summary>
        public byte[] Xml { get; set; }
        public LetoltottXmlVerzio XmlVerzio { get; set; }
        public CaldarelAdatAllapot Allapot { get; set; }
        public CaldarelMuveletTipus MuveletTipus { get; set; }
        public CaldarelSzamlaTipus CaldarelSzamlaTipus { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no payment method at all.
        /// </summary>
        public FizetesModTipus? FizetiMod { get; set; }
        public string TranzakcioAzonosito { get; set; }
        public string CegId { get; set; }
        /// <summary>
        /// Virtual so that Entity Framework can load the company lazily through CegId.
        /// </summary>
        public virtual Ceg Ceg { get; set; }
    }

    /// <summary>
    /// Kimenő számla (KimenoCaldarelAdatok tábla).
    /// </summary>
    public class CaldarelAdat : CaldarelAdatAlap
    {
    }

    /// <summary>
    /// Bejövő számla (BejovoCaldarelAdatok tábla).
    /// </summary>
    public class BejovoSzamlaCaldarelAdat : CaldarelAdatAlap
    {
    }

    /// <summary>
    /// Enum members are stored by their numbers, so these values must not be renumbered once rows
    /// exist.
    /// </summary>
    public enum CaldarelAdatAllapot
    {
        Letoltott = 0,
        Konyvelt = 1,
        Feldolgozott = 2,
    }

    public enum CaldarelMuveletTipus
    {
        Eredeti = 0,
        Modosito = 1,
        Ervenytelenito = 2,
    }

    public enum CaldarelSzamlaTipus
    {
        Normal = 0,
        Egyszerusitett = 1,
        Gyujto = 2,
    }

    public enum FizetesModTipus
    {
        UTALAS = 0,
        KESZPENZ = 1,
        KARTYA = 2,
        UTALVANY = 3,
        EGYEB = 4,
    }
}
