/*
 * Holds one summary row of three amounts, each kept both in the row's currency and in HUF. Setters
 * store values unrounded and the getters round on every read, so repeated reads never compound
 * rounding. Amounts in HUF are rounded to whole units with halves away from zero, while any other
 * currency is rounded to two decimals using the default midpoint-to-even rule.
 */
using System;

namespace Konverter.Caldarel
{
    public class SummaryLine
    {
        public string Devizanem { get; set; }

        public string Afakulcs { get; set; }

        private decimal netAmount;
        private decimal netAmountHuf;

        private decimal vatAmount;
        private decimal vatAmountHuf;

        private decimal grossAmount;
        private decimal grossAmountHuf;

        public decimal NettoOsszesen
        {
            get
            {
                // The comparison is case-sensitive, so a null or lowercase currency code falls
                // through to two-decimal rounding.
                if (Devizanem == "HUF")
                {
                    // Halves go away from zero, e.g. 1234.5 gives 1235 and -1234.5 gives -1235.
                    return Math.Round(netAmount, MidpointRounding.AwayFromZero);
                }
                // Math.Round with a digit count uses midpoint-to-even, e.g. 2.345 gives 2.34 and
                // 2.355 gives 2.36.
                return Math.Round(netAmount, 2);
            }
            set
            {
                netAmount = value;
            }
        }

        public decimal NettoOsszesenForintban
        {
            get
            {
                // HUF amounts are rounded to whole units regardless of Devizanem.
                return Math.Round(netAmountHuf, MidpointRounding.AwayFromZero);
            }
            set
            {
                netAmountHuf = value;
            }
        }

        public decimal AfaOsszesen
        {
            get
            {
                if (Devizanem == "HUF")
                {
                    return Math.Round(vatAmount, MidpointRounding.AwayFromZero);
                }
                return Math.Round(vatAmount, 2);
            }
            set
            {
                vatAmount = value;
            }
        }

        public decimal AfaOsszesenForintban
        {
            get
            {
                return Math.Round(vatAmountHuf, MidpointRounding.AwayFromZero);
            }
            set
            {
                vatAmountHuf = value;
            }
        }

        public decimal BruttoOsszesen
        {
            get
            {
                if (Devizanem == "HUF")
                {
                    return Math.Round(grossAmount, MidpointRounding.AwayFromZero);
                }
                return Math.Round(grossAmount, 2);
            }
            set
            {
                grossAmount = value;
            }
        }

        public decimal BruttoOsszesenForintban
        {
            get
            {
                return Math.Round(grossAmountHuf, MidpointRounding.AwayFromZero);
            }
            set
            {
                grossAmountHuf = value;
            }
        }
    }
}
