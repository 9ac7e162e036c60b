/*
 * Represents one posting line: its side, ledger account, amount, VAT direction, rate and
 * collector, plus a separate collector field. It provides field-by-field equality and a labelled
 * text form, and Kontir builds its lists from these objects.
 */
using System.Xml.Serialization;

namespace Konverter.Caldarel
{
    public class KontirTetel
    {
        /// <summary>
        /// Leaves every string property null, unlike the other constructor, and Equals treats null
        /// and empty as different.
        /// </summary>
        public KontirTetel()
        {
        }

        public KontirTetel(TKType tk, string generalLedgerAccount, decimal amount)
        {
            this.TK = tk;
            GeneralLedgerAccount = generalLedgerAccount;
            Amount = amount;
            VatDirection = string.Empty;
            VatRate = string.Empty;
            VatCollector = string.Empty;
            // Kontir never sets Collector, so its lines keep this empty value.
            Collector = string.Empty;
        }

        public TKType TK { get; set; }

        public string GeneralLedgerAccount { get; set; }
       
        public decimal Amount { get; set; }

        public string VatDirection { get; set; }
    
        public string VatRate { get; set; }
       
        public string VatCollector { get; set; }
    
        public string Collector { get; set; }


        public override bool Equals(object obj)
        {
            if (!(obj is KontirTetel kontirTetel))
            {
                return false;
            }

            // All seven properties must match, and string comparisons are ordinal and
            // case-sensitive.
            return this.TK == kontirTetel.TK &&
                GeneralLedgerAccount == kontirTetel.GeneralLedgerAccount &&
                Amount == kontirTetel.Amount &&
                VatDirection == kontirTetel.VatDirection &&
                VatRate == kontirTetel.VatRate &&
                VatCollector == kontirTetel.VatCollector &&
                Collector == kontirTetel.Collector;
        }

        public override string ToString()
        {
            // Any TK value other than T prints as K.
            return "TK: " + (TK == TKType.T ? "T" : "K") + ", " +
                "GeneralLedgerAccount: " + GeneralLedgerAccount + ", " +
                $"Amount: {Amount}, " +
                "VatDirection: " + VatDirection + ", " +
                "VatRate: " + VatRate + ", " +
                "VatCollector: " + VatCollector + ", " +
                "Collector: " + Collector;
        }
    }
}
