/*
 * Turns imported currency invoice rows into a list of Felnt ledger items and writes that list to a
 * DBF file, while subclasses handle the other three export files. A caller runs
 * GenerateFelntDbfContent once per row. It branches on the invoice type (normal, advance, final)
 * and then on the currency invoice type, picking one FelntItemBuilder per posting line. Each
 * builder and its amount go to CreateAndAddFelntItemToList, which drives the shared
 * FelntItemCreator and appends the result to felntList, so the list grows across rows.
 * CreateFelntDbfFile writes whatever felntList holds at that moment, so it must run after all rows
 * are processed.
 */
using Konverter.Common;
using Konverter.Caldarel.Model;
using Konverter.Common.FelntItemBuilders;
using Konverter.Common.FelntItemBuilders.CurrencyExportFelntItemBuilder;
using System;
using System.Collections.Generic;

namespace Konverter.Invoice.CurrencyExportFilesGenerators
{
    /// <summary>
    /// Base for the currency export generators: subclasses supply content generation, the Felvevo,
    /// Felkulk and Felnf files and their counts, while the Felnt posting rules and list live here.
    /// </summary>
    public abstract class CurrencyExportFilesGenerator
    {
        /// <summary>
        /// Passed to every builder constructed below, so each posting line is built with the same
        /// export settings.
        /// </summary>
        protected readonly InvoiceExportParameters exportParameters;
        /// <summary>
        /// Accumulates items from every processed row in posting order; nothing in this class
        /// clears it, so a second pass over the same rows appends the same lines again.
        /// </summary>
        protected readonly List<Felnt> felntList;
        /// <summary>
        /// Read from CompanyFolder once in the constructor; a later change to the parameters object
        /// does not change where CreateFelntDbfFile writes.
        /// </summary>
        protected readonly String path;
        protected decimal analyticsNumber;

        /// <summary>
        /// One creator reused for every posting line: each call swaps in a new builder, constructs,
        /// and reads FelntItem before the next call replaces the builder.
        /// </summary>
        private readonly FelntItemCreator felntItemCreator;

        /// <summary>
        /// Subclass hook that builds the export content; the per-row Felnt part is available
        /// through the protected GenerateFelntDbfContent.
        /// </summary>
        public abstract void GenerateExportFilesContent();

        public abstract void CreateFelvevoDbfFile();

        public abstract void CreateFelkulkDbfFile();

        public abstract void CreateFelnfDbfFile();

        /// <summary>
        /// Counts for the three subclass-owned lists; this class exposes no count for felntList.
        /// </summary>
        public abstract int GetFelvevoListCount();

        public abstract int GetFelkulkListCount();

        public abstract int GetFelnfListCount();

        /// <summary>
        /// The null check runs before CompanyFolder is read; the list starts empty and the creator
        /// lives as long as the instance.
        /// </summary>
        public CurrencyExportFilesGenerator(InvoiceExportParameters exportParameters)
        {
            this.exportParameters = exportParameters ?? throw new ArgumentNullException(nameof(exportParameters));
            this.felntList = new List<Felnt>();
            this.path = exportParameters.CompanyFolder;
            this.felntItemCreator = new FelntItemCreator();
        }

        /// <summary>
        /// Writes felntList as it stands; called before any row is processed, it hands an empty
        /// list to the DBF writer.
        /// </summary>
        public void CreateFelntDbfFile()
        {
            Konverter.Common.Dbf.CreateUjegykeFelntDbf(path, felntList);
        }

        /// <summary>
        /// Entry point for one row, choosing the posting scheme from InvoiceType. Items are
        /// appended as they are built, so a row that throws partway leaves its earlier lines in
        /// felntList.
        /// </summary>
        protected void GenerateFelntDbfContent(CurrencyInvoiceImportDataTableRow item)
        {
            if (item.InvoiceType == GlobalStrings.NORMAL_INVOICE_TYPE)
            {
                CreateBookEntryForNormalInvoice(item);
            }
            else if (item.InvoiceType == GlobalStrings.ADVANCE_INVOICE_TYPE)
            {
                CreateBookEntryForAdvanceInvoice(item);
            }
            else if (item.InvoiceType == GlobalStrings.FINAL_INVOICE_TYPE)
            {
                CreateBookEntryForFinalInvoice(item);
            }
            else
            {
                // An InvoiceType matching none of the three constants throws before any item is
                // added for this row, with the unrecognised value in the message.
                throw new Exception("Nem kezelt számla típus: " + item.InvoiceType);
            }
        }

        /// <summary>
        /// Normal invoice: posts the gross receivable, then revenue and VAT per matched rate for
        /// domestic sales, or a single revenue line equal to the gross for the four foreign kinds.
        /// </summary>
        private void CreateBookEntryForNormalInvoice(CurrencyInvoiceImportDataTableRow item)
        {
            if (item.CurrencyInvoiceType == GlobalStrings.DOMESTIC_SALES_INVOICE_TYPE)
            {
                // Domestic sales use this receivable builder whatever the currency, unlike the
                // foreign branch, which checks for HUF.
                FelntItemBuilder builder = new DomesticReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                // Gap between the gross and the sum of all rate parts; the 0% rate contributes no
                // VAT term. Example: gross 12701, net27 10000, VAT27 2700 and everything else 0
                // gives a delta of 1.
                decimal deltaForProduct = item.GrossTotalHuf - item.NetPrice27PctHuf - item.VatValue27PctHuf - item.NetPrice18PctHuf - item.VatValue18PctHuf -
                    item.NetPrice5PctHuf - item.VatValue5PctHuf - item.NetPrice0PctHuf;
                // Keeps the delta on one net line only: the first rate block that matches, in the
                // order 27%, 18%, 5%, 0%. If no rate field matches, the delta is not posted
                // anywhere.
                bool unallocatedDeltaSet = false;

                // A block runs only when the row's rate field equals the matching constant; the
                // amounts are not checked, so a matched rate with zero amounts still appends
                // zero-amount lines.
                if (item.Pct27VatRate == GlobalStrings.PCT_27_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice27PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        // Continuing the example, the 27% net line is posted as 10001, so 10001 +
                        // 2700 again equals the gross of 12701.
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    // Net and VAT for a rate are separate lines: the net may carry the delta,
                    // while the VAT is always the row's own value.
                    builder = new NetRevenueFromDomesticSales27PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat27PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue27PctHuf, builder);
                }
                // If 27% did not match, this block is the first candidate for the delta; otherwise
                // unallocatedDeltaSet is already true and the delta is skipped here.
                if (item.Pct18VatRate == GlobalStrings.PCT_18_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice18PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    builder = new NetRevenueFromDomesticSales18PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat18PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue18PctHuf, builder);
                }
                if (item.Pct5VatRate == GlobalStrings.PCT_5_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice5PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    builder = new NetRevenueFromDomesticSales5PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat5PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue5PctHuf, builder);
                }
                // Last block, so it does not set the flag; it only takes the delta when no earlier
                // rate matched.
                if (item.Pct0VatRate == GlobalStrings.PCT_0_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice0PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                    }
                    builder = new NetRevenueFromDomesticSales0PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);
                }
            }
            else
            {
                // Foreign kinds: the receivable builder depends only on whether the currency is
                // HUF, and the same gross is posted both to it and to the chosen revenue builder.
                FelntItemBuilder builder;
                if (item.Currency == GlobalStrings.HUF_CURRENCY)
                {
                    builder = new ForeignReceivablesHufFelntItemBuilder(exportParameters);
                }
                else
                {
                    builder = new ForeignReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                }
                // Appended before the kind check below, so an unrecognised CurrencyInvoiceType
                // throws after this row's receivable is already in felntList.
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                // Each foreign kind maps to exactly one revenue builder; any other value ends in
                // the throw.
                if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromEUSalesFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromEUServiceDeliveryFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromExportSalesFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new NetRevenuFromExportServiceDeliveryFelntItemBuilder(exportParameters);
                }
                else
                {
                    throw new Exception("Nem kezelt számla típus: " + item.CurrencyInvoiceType);
                }
                // The revenue side takes the whole gross HUF amount; no VAT line is posted for
                // these kinds.
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);
            }
        }

        /// <summary>
        /// Advance invoice: same shape as the normal invoice, but net amounts go to
        /// advances-received builders and each VAT line passes an explicit code through the
        /// three-argument overload.
        /// </summary>
        private void CreateBookEntryForAdvanceInvoice(CurrencyInvoiceImportDataTableRow item)
        {
            if (item.CurrencyInvoiceType == GlobalStrings.DOMESTIC_SALES_INVOICE_TYPE)
            {
                FelntItemBuilder builder = new DomesticReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                // Same delta rule as the normal invoice, computed from the current row's amounts
                // only.
                decimal deltaForProduct = item.GrossTotalHuf - item.NetPrice27PctHuf - item.VatValue27PctHuf - item.NetPrice18PctHuf - item.VatValue18PctHuf -
                    item.NetPrice5PctHuf - item.VatValue5PctHuf - item.NetPrice0PctHuf;
                bool unallocatedDeltaSet = false;

                if (item.Pct27VatRate == GlobalStrings.PCT_27_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice27PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    builder = new AdvancesReceivedFromDomesticSales27PctFentItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat27PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue27PctHuf, builder, "45");
                }
                if (item.Pct18VatRate == GlobalStrings.PCT_18_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice18PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    builder = new AdvancesReceivedFromDomesticSales18PctFentItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat18PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue18PctHuf, builder, "E8");
                }
                if (item.Pct5VatRate == GlobalStrings.PCT_5_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice5PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    builder = new AdvancesReceivedFromDomesticSales5PctFentItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat5PctFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.VatValue5PctHuf, builder, "E5");
                }
                // The 0% block posts no VAT line, so it needs no code.
                if (item.Pct0VatRate == GlobalStrings.PCT_0_VAT_RATE)
                {
                    decimal netPrice = item.NetPrice0PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                    }
                    builder = new AdvancesReceivedFromDomesticSales0PctFentItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(netPrice, builder);
                }
            }
            else
            {
                FelntItemBuilder builder;
                if (item.Currency == GlobalStrings.HUF_CURRENCY)
                {
                    builder = new ForeignReceivablesHufFelntItemBuilder(exportParameters);
                }
                else
                {
                    builder = new ForeignReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                }
                // As in the normal invoice, the receivable is appended before the kind is
                // validated.
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new AdvancesReceivedFromEUSalesFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new AdvancesReceivedFromEUServiceDeliveryFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new AdvancesReceivedFromExportSalesFelntItemBuilder(exportParameters);
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new AdvancesReceivedFromExportServiceDeliveryFelntItemBuilder(exportParameters);
                }
                else
                {
                    throw new Exception("Nem kezelt számla típus: " + item.CurrencyInvoiceType);
                }
                // Advances on foreign kinds are booked at the full gross, matching the receivable
                // line above.
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);
            }
        }

        /// <summary>
        /// Final invoice: each rate's revenue line includes the advance net, and its VAT line adds
        /// VAT recomputed on that advance. When an advance exists, the advance net is reversed
        /// against advances received and the added VAT is posted back negative, so the two advance
        /// VAT amounts cancel.
        /// </summary>
        private void CreateBookEntryForFinalInvoice(CurrencyInvoiceImportDataTableRow item)
        {
            if (item.CurrencyInvoiceType == GlobalStrings.DOMESTIC_SALES_INVOICE_TYPE)
            {
                FelntItemBuilder builder = new DomesticReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                // Excludes the advance columns, so it measures only the gap within the current
                // row; it is then added on top of current net plus advance net.
                decimal deltaForProduct = item.GrossTotalHuf - item.NetPrice27PctHuf - item.VatValue27PctHuf - item.NetPrice18PctHuf - item.VatValue18PctHuf -
                    item.NetPrice5PctHuf - item.VatValue5PctHuf - item.NetPrice0PctHuf;
                bool unallocatedDeltaSet = false;

                if (item.Pct27VatRate == GlobalStrings.PCT_27_VAT_RATE)
                {
                    builder = new NetRevenueFromDomesticSales27PctFelntItemBuilder(exportParameters);
                    // Example: net27 10000, VAT27 2700, advance net 4000 and no delta gives a
                    // revenue line of 14000.
                    decimal netPrice = item.NetPrice27PctHuf + item.AdvanceNetPrice27PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    CreateAndAddFelntItemToList(netPrice, builder);

                    // This builder stays in use for the negative advance VAT line in the block
                    // below, so it must be assigned before that block.
                    builder = new PayableVat27PctFelntItemBuilder(exportParameters);
                    // The multiplier is 0.27. The advance VAT is
                    // recomputed from the advance net rather than read from the row, and it is
                    // rounded to whole units with halves going away from zero. For example, 1001 ×
                    // 0.27 = 270.27 becomes 270, and a negative advance rounds symmetrically.
                    decimal advanceInvoiceVat = decimal.Round(item.AdvanceNetPrice27PctHuf * 0.27m, MidpointRounding.AwayFromZero);
                    // Continuing the example, the advance VAT is 1080 and this line posts 2700 +
                    // 1080 = 3780.
                    CreateAndAddFelntItemToList(item.VatValue27PctHuf + advanceInvoiceVat, builder);

                    // Reversals appear only for a nonzero advance; with no advance, the recomputed
                    // advance VAT is 0 and the line above equals the row's own VAT.
                    if (item.AdvanceNetPrice27PctHuf != decimal.Zero)
                    {
                        FelntItemBuilder advanceBuilder = new AdvancesReceivedFromDomesticSales27PctFentItemBuilder(exportParameters);
                        // Posts −4000 against advances received, tagged with the code constant
                        // used in this block.
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice27PctHuf, advanceBuilder, Allandok.AfaGyujtoKod07);

                        // Reuses the VAT builder to post −1080, so the two VAT lines net to the
                        // row's own 2700.
                        CreateAndAddFelntItemToList(-advanceInvoiceVat, builder);
                    }
                }
                if (item.Pct18VatRate == GlobalStrings.PCT_18_VAT_RATE)
                {
                    builder = new NetRevenueFromDomesticSales18PctFelntItemBuilder(exportParameters);
                    decimal netPrice = item.NetPrice18PctHuf + item.AdvanceNetPrice18PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat18PctFelntItemBuilder(exportParameters);
                    // Example at 18%: an advance net of 1001 gives 180.18, which rounds to 180.
                    decimal advanceInvoiceVat = decimal.Round(item.AdvanceNetPrice18PctHuf * 0.18m, MidpointRounding.AwayFromZero);
                    CreateAndAddFelntItemToList(item.VatValue18PctHuf + advanceInvoiceVat, builder);

                    if (item.AdvanceNetPrice18PctHuf != decimal.Zero)
                    {
                        FelntItemBuilder advanceBuilder = new AdvancesReceivedFromDomesticSales18PctFentItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice18PctHuf, advanceBuilder, Allandok.AfaGyujtoKod06);

                        CreateAndAddFelntItemToList(-advanceInvoiceVat, builder);
                    }
                }
                if (item.Pct5VatRate == GlobalStrings.PCT_5_VAT_RATE)
                {
                    builder = new NetRevenueFromDomesticSales5PctFelntItemBuilder(exportParameters);
                    decimal netPrice = item.NetPrice5PctHuf + item.AdvanceNetPrice5PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                        unallocatedDeltaSet = true;
                    }
                    CreateAndAddFelntItemToList(netPrice, builder);

                    builder = new PayableVat5PctFelntItemBuilder(exportParameters);
                    // At 5% a midpoint can occur: 1010 × 0.05 = 50.5 rounds to 51, and −1010 gives
                    // −51.
                    decimal advanceInvoiceVat = decimal.Round(item.AdvanceNetPrice5PctHuf * 0.05m, MidpointRounding.AwayFromZero);
                    CreateAndAddFelntItemToList(item.VatValue5PctHuf + advanceInvoiceVat, builder);

                    if (item.AdvanceNetPrice5PctHuf != decimal.Zero)
                    {
                        FelntItemBuilder advanceBuilder = new AdvancesReceivedFromDomesticSales5PctFentItemBuilder(exportParameters);
                        // This block passes a literal code string where the 27%, 18% and 0% blocks
                        // use Allandok constants.
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice5PctHuf, advanceBuilder, "05");

                        CreateAndAddFelntItemToList(-advanceInvoiceVat, builder);
                    }
                }
                // No VAT at 0%, so only the revenue line and, for an advance, the negated advance
                // net are posted.
                if (item.Pct0VatRate == GlobalStrings.PCT_0_VAT_RATE)
                {
                    builder = new NetRevenueFromDomesticSales0PctFelntItemBuilder(exportParameters);
                    decimal netPrice = item.NetPrice0PctHuf + item.AdvanceNetPrice0PctHuf;
                    if (deltaForProduct != decimal.Zero && !unallocatedDeltaSet)
                    {
                        netPrice += deltaForProduct;
                    }
                    CreateAndAddFelntItemToList(netPrice, builder);

                    if (item.AdvanceNetPrice0PctHuf != decimal.Zero)
                    {
                        builder = new AdvancesReceivedFromDomesticSales0PctFentItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice0PctHuf, builder, Allandok.AfaGyujtoKod08);
                    }
                }
            }
            else
            {
                // Foreign final invoices post the gross receivable, but revenue comes from the 0%
                // net plus the advance net rather than the gross, and any advance is reversed
                // without a code.
                FelntItemBuilder builder;
                if (item.Currency == GlobalStrings.HUF_CURRENCY)
                {
                    builder = new ForeignReceivablesHufFelntItemBuilder(exportParameters);
                }
                else
                {
                    builder = new ForeignReceivablesInForeignCurrencyFelntItemBuilder(exportParameters);
                }
                CreateAndAddFelntItemToList(item.GrossTotalHuf, builder);

                if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromEUSalesFelntItemBuilder(exportParameters);
                    // Example: net0 6000 with an advance of 2000 posts 8000 revenue, then −2000 to
                    // advances received.
                    CreateAndAddFelntItemToList(item.NetPrice0PctHuf + item.AdvanceNetPrice0PctHuf, builder);

                    if (item.AdvanceNetPrice0PctHuf != decimal.Zero)
                    {
                        builder = new AdvancesReceivedFromEUSalesFelntItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice0PctHuf, builder);
                    }
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_MEMBER_STATE_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromEUServiceDeliveryFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.NetPrice0PctHuf + item.AdvanceNetPrice0PctHuf, builder);

                    if (item.AdvanceNetPrice0PctHuf != decimal.Zero)
                    {
                        builder = new AdvancesReceivedFromEUServiceDeliveryFelntItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice0PctHuf, builder);
                    }
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SALES_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new NetRevenueFromExportSalesFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.NetPrice0PctHuf + item.AdvanceNetPrice0PctHuf, builder);

                    if (item.AdvanceNetPrice0PctHuf != decimal.Zero)
                    {
                        builder = new AdvancesReceivedFromExportSalesFelntItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice0PctHuf, builder);
                    }
                }
                else if (item.CurrencyInvoiceType == GlobalStrings.SERVICE_DELIVERY_TO_3RD_COUNTRY_INVOICE_TYPE)
                {
                    builder = new NetRevenuFromExportServiceDeliveryFelntItemBuilder(exportParameters);
                    CreateAndAddFelntItemToList(item.NetPrice0PctHuf + item.AdvanceNetPrice0PctHuf, builder);

                    if (item.AdvanceNetPrice0PctHuf != decimal.Zero)
                    {
                        builder = new AdvancesReceivedFromExportServiceDeliveryFelntItemBuilder(exportParameters);
                        CreateAndAddFelntItemToList(-item.AdvanceNetPrice0PctHuf, builder);
                    }
                }
                else
                {
                    // Reached after the receivable line was already appended for this row.
                    throw new Exception("Nem kezelt számla típus: " + item.CurrencyInvoiceType);
                }
            }
        }

        /// <summary>
        /// Points the shared creator at the builder, builds the item for the amount and appends it;
        /// this order matters because FelntItem reflects the most recent construction.
        /// </summary>
        private void CreateAndAddFelntItemToList(decimal amount, FelntItemBuilder builder)
        {
            felntItemCreator.SetFelntItemBuilder(builder);
            felntItemCreator.ConstructFelntItem(amount);
            felntList.Add(felntItemCreator.FelntItem);
        }

        /// <summary>
        /// Same as the two-argument form but passes the code into construction; used only for
        /// advance VAT lines and for final-invoice advance reversals in the domestic branch.
        /// </summary>
        private void CreateAndAddFelntItemToList(decimal amount, FelntItemBuilder builder, string vatCollector)
        {
            felntItemCreator.SetFelntItemBuilder(builder);
            felntItemCreator.ConstructFelntItem(amount, vatCollector);
            felntList.Add(felntItemCreator.FelntItem);
        }
    }
}
