/*
 * Holds one invoice's XML document as raw bytes together with its header data: number, tax number,
 * name, dates, gross amount and currency. It also carries the XML version, the status, the owning
 * company and the operation, type and payment-method values.
 */
using System;

namespace Konverter.Caldarel
{
    public class SzamlaXmlAdat
    {
        public int Id { get; set; }

        public string InvoiceNumber { get; set; }

        public string TaxNumber { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The delivery date may be absent, while the issue date always has a value.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        public DateTime IssueDate { get; set; }

        public decimal GrossAmount { get; set; }

        public string Currency { get; set; }

        public byte[] Xml { get; set; }

        public LetoltottXmlVerzio XmlVersion { get; set; }

        public SzamlaXmlAdatAllapot Status { get; set; }

        public virtual string CompanyId { get; set; }

        public virtual Ceg Company { get; set; }

        public string TranzakcioAzonosito { get; set; }

        public SzamlaMuveletTipus SzamlaMuvelet { get; set; }

        public SzamlaTipusa SzamlaTipus { get; set; }

        public FizetesModTipus FizetesMod { get; set; }
    }
}
