/*
 * Wraps one imported currency invoice DataRow and exposes its columns as typed values, with forint
 * amounts derived from the row's exchange rate. The amount methods index
 * InvoiceImporter.Afakulcsok by position 0 to 3, so the 27, 18, 5 and 0 percent properties depend
 * on that table's order. ExchangeRate is read from the row on every call, so a rate edited in the
 * grid is used the next time any forint amount is asked for.
 */
using System;
using System.Data;
using System.Linq;
using Konverter.Common;
using Konverter.Invoice.Importers;

namespace Konverter.Invoice.CurrencyExportFilesGenerators
{
    /// <summary>
    /// A devizás számla beolvasott sora a feladás adataival: a devizás összegek a sor árfolyamán
    /// forintra váltva (egész forintra kerekítve), az áfa a fájl forintos összege.
    /// </summary>
    public class CurrencyInvoiceImportDataTableRow
    {
        private readonly DataRow row;

        public CurrencyInvoiceImportDataTableRow(DataRow row)
        {
            this.row = row;
        }

        public DataRow Row => row;
        public string InvoiceType => row.Field<string>(CurrencyNavXmlImporter.SZAMLA_TIPUS);
        public string CurrencyInvoiceType => row.Field<string>(CurrencyNavXmlImporter.ERTEKESITES_TIPUS);
        public string Currency => row.Field<string>(CurrencyNavXmlImporter.PENZNEM);
        /// <summary>
        /// Field&lt;decimal&gt; throws InvalidCastException when the cell is DBNull, so a row with
        /// no rate fails here rather than giving zero.
        /// </summary>
        public decimal ExchangeRate => row.Field<decimal>(CurrencyNavXmlImporter.ARFOLYAM);
        public decimal GrossTotal => row.Field<decimal>(InvoiceImporter.BRUTTO);
        /// <summary>
        /// The gross total is converted and rounded on its own, so it can differ by a forint from
        /// the sum of the separately rounded parts.
        /// </summary>
        public decimal GrossTotalHuf => Huf(GrossTotal);

        public decimal NetPrice27PctHuf => Huf(Netto(0));
        public decimal NetPrice18PctHuf => Huf(Netto(1));
        public decimal NetPrice5PctHuf => Huf(Netto(2));
        public decimal NetPrice0PctHuf => Huf(Netto(3));
        public decimal VatValue27PctHuf => Afa(0);
        public decimal VatValue18PctHuf => Afa(1);
        public decimal VatValue5PctHuf => Afa(2);
        public decimal AdvanceNetPrice27PctHuf => Huf(Eloleg(0));
        public decimal AdvanceNetPrice18PctHuf => Huf(Eloleg(1));
        public decimal AdvanceNetPrice5PctHuf => Huf(Eloleg(2));
        public decimal AdvanceNetPrice0PctHuf => Huf(Eloleg(3));

        /// <summary>A kulcs neve, ha a számlán van ilyen kulcsú tétel vagy levont előleg, különben üres.</summary>
        public string Pct27VatRate => VanKulcs(0) ? GlobalStrings.PCT_27_VAT_RATE : string.Empty;
        public string Pct18VatRate => VanKulcs(1) ? GlobalStrings.PCT_18_VAT_RATE : string.Empty;
        public string Pct5VatRate => VanKulcs(2) ? GlobalStrings.PCT_5_VAT_RATE : string.Empty;
        public string Pct0VatRate => VanKulcs(3) ? GlobalStrings.PCT_0_VAT_RATE : string.Empty;

        /// <summary>Az i. áfakulcs (27, 18, 5, 0%) devizás nettó összege.</summary>
        public decimal Netto(int i) => row.Field<decimal>(InvoiceImporter.Afakulcsok[i].netto);
        public decimal Afa(int i) => row.Field<decimal>(InvoiceImporter.Afakulcsok[i].afa);
        /// <summary>
        /// The advance column's name is derived from the net column's name through ElolegNetto.
        /// </summary>
        public decimal Eloleg(int i) => row.Field<decimal>(CurrencyNavXmlImporter.ElolegNetto(InvoiceImporter.Afakulcsok[i].netto));
        /// <summary>
        /// A rate counts as used when any of its net, VAT or advance amounts is nonzero, so an
        /// advance-only rate still gets its name.
        /// </summary>
        private bool VanKulcs(int i) => Netto(i) != 0 || Afa(i) != 0 || Eloleg(i) != 0;

        /// <summary>
        /// Example: 123.45 at rate 380.5 gives 46972.725, which rounds to 46973; a half such as 2.5
        /// becomes 3 and -2.5 becomes -3, not the banker's 2.
        /// </summary>
        public decimal Huf(decimal deviza) => Math.Round(deviza * ExchangeRate, 0, MidpointRounding.AwayFromZero);
    }
}
