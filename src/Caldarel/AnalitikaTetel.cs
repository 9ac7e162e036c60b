/*
 * Holds one analytic invoice line's net and VAT amounts in its own currency, with its exchange
 * rate, VAT key and two VAT collector codes. Forint and gross values are derived from these on
 * each read. Rounding to whole units happens only where HUF is involved, so a HUF line and every
 * Huf-suffixed value are integers while foreign-currency amounts keep their decimals. Equality
 * compares every stored and derived value, and ToString prints them with English labels.
 */
using System;

namespace Konverter.Caldarel
{
    public class AnalitikaTetel
    {
        /// <summary>
        /// These backing fields keep the unrounded amounts, and the HUF conversions below multiply
        /// these raw values rather than the rounded getters.
        /// </summary>
        private decimal netAmount;
        private decimal vatAmount;

        public AnalitikaTetel()
        {
        }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// Defaults to 0 until set, which makes every Huf-suffixed amount 0.
        /// </summary>
        public decimal ExchangeRate { get; set; }

        public string VatKey { get; set; }

        public decimal NetAmount
        {
            get
            {
                // Only the exact code "HUF" triggers rounding to a whole number with midpoints
                // away from zero, so 100.5 reads as 101 and -100.5 as -101; any other code,
                // including null or lowercase, returns the stored value unchanged.
                return CurrencyCode == "HUF" ? Math.Round(netAmount, MidpointRounding.AwayFromZero) : netAmount;
            }
            set
            {
                netAmount = value;
            }
        }

        /// <summary>
        /// Example: 10.25 at rate 400.5 gives 4105.125, which reads as 4105.
        /// </summary>
        public decimal NetAmountHuf => Math.Round(netAmount * ExchangeRate, MidpointRounding.AwayFromZero);

        public decimal VatAmount
        {
            get
            {
                return CurrencyCode == "HUF" ? Math.Round(vatAmount, MidpointRounding.AwayFromZero) : vatAmount;
            }
            set
            {
                vatAmount = value;
            }
        }

        public decimal VatAmountHuf => Math.Round(vatAmount * ExchangeRate, MidpointRounding.AwayFromZero);

        /// <summary>
        /// For HUF this adds the two already rounded parts.
        /// </summary>
        public decimal GrossAmount => NetAmount + VatAmount;

        /// <summary>
        /// Each part is rounded before adding, so the result can differ from rounding the gross
        /// once: net 0.5 and VAT 0.5 at rate 3 give 2 + 2 = 4, while 1.0 × 3 is 3.
        /// </summary>
        public decimal GrossAmountHuf => NetAmountHuf + VatAmountHuf;

        public string LevonhatoAfagyujto { get; set; }

        public string FelszamitottAfagyujto { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is AnalitikaTetel analitikaTetel))
            {
                return false;
            }

            // Derived values are compared as well, though they follow from the stored fields and
            // the rate; strings compare by value, and two nulls count as equal.
            return CurrencyCode == analitikaTetel.CurrencyCode &&
                ExchangeRate == analitikaTetel.ExchangeRate &&
                VatKey == analitikaTetel.VatKey &&
                NetAmount == analitikaTetel.NetAmount &&
                NetAmountHuf == analitikaTetel.NetAmountHuf &&
                VatAmount == analitikaTetel.VatAmount &&
                VatAmountHuf == analitikaTetel.VatAmountHuf &&
                GrossAmount == analitikaTetel.GrossAmount &&
                GrossAmountHuf == analitikaTetel.GrossAmountHuf &&
                LevonhatoAfagyujto == analitikaTetel.LevonhatoAfagyujto &&
                FelszamitottAfagyujto == analitikaTetel.FelszamitottAfagyujto;
        }

        public override string ToString()
        {
            return "CurrencyCode: " + CurrencyCode + ", " +
                $"ExchangeRate: {ExchangeRate}, " +
                "VatKey: " + VatKey + ", " +
                $"NetAmount: {NetAmount}, " +
                $"NetAmountHuf: {NetAmountHuf}, " +
                $"VatAmount: {VatAmount}, " +
                $"VatAmountHuf: {VatAmountHuf}, " +
                $"GrossAmount: {GrossAmount}, " +
                $"GrossAmountHuf: {GrossAmountHuf}, " +
                "DeductibleVatCollector: " + LevonhatoAfagyujto + ", " +
                "PayableVatCollector: " + FelszamitottAfagyujto;
        }
    }
}
