/*
 * Each class here only fixes the constructor arguments of FelntItemBuilder for one kind of FELNT
 * line on a foreign-currency outgoing invoice, so the line-building logic itself stays in the base
 * class. The arguments are, in order, the export parameters, the side ("T" or "K"), the general
 * ledger account, and optionally a collector, the line code, the VAT rate and the VAT collector
 * code. Receivable lines pass only side and account, revenue lines add the company's revenue
 * collector, and VAT and advance lines pass null as the collector.
 */
using Konverter.Invoice;

namespace Konverter.Common.FelntItemBuilders.CurrencyExportFelntItemBuilder
{
    // A devizás kimenő számlák FELNT sorai. A vevőkövetelés tartozik, az árbevétel, a fizetendő áfa és a
    // kapott előleg követel; a főkönyvi szám és a gyűjtő a cég beállítása, ha van, különben a feladás
    // ablakáé. Belföldi árbevétel: FA alap, fizetendő áfa: FF, közösségi: EA, export: XA; az áfakulcs
    // gyűjtőkódja 27% 07, 18% 06, 5% 05, 0% 08.

    public class DomesticReceivablesInForeignCurrencyFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Debit line for a domestic customer billed in foreign currency; Fokszam weighs the
        /// company's BelfoldiVevokDevizabanFokszam against p.CustomersLedgerAccount.
        /// </summary>
        public DomesticReceivablesInForeignCurrencyFelntItemBuilder(InvoiceExportParameters p) : base(p, "T", Fokszam(p.Company.BelfoldiVevokDevizabanFokszam, p.CustomersLedgerAccount)) { }
    }

    public class ForeignReceivablesHufFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Shares the CustomersLedgerAccount fallback with the other two receivable builders and
        /// differs only in the company setting passed to Fokszam.
        /// </summary>
        public ForeignReceivablesHufFelntItemBuilder(InvoiceExportParameters p) : base(p, "T", Fokszam(p.Company.KulfoldiVevokForintbanFokszam, p.CustomersLedgerAccount)) { }
    }

    public class ForeignReceivablesInForeignCurrencyFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Foreign customer billed in foreign currency, still on the debit side with the same
        /// fallback account as the other receivables.
        /// </summary>
        public ForeignReceivablesInForeignCurrencyFelntItemBuilder(InvoiceExportParameters p) : base(p, "T", Fokszam(p.Company.KulfoldiVevokDevizabanFokszam, p.CustomersLedgerAccount)) { }
    }

    public class NetRevenueFromDomesticSales27PctFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Each domestic revenue builder pairs one rate with one collector code and reads that
        /// rate's own company account and revenue collector; for example, the 27% builder passes
        /// AfaKulcs27 with AfaGyujtoKod07.
        /// </summary>
        public NetRevenueFromDomesticSales27PctFelntItemBuilder(InvoiceExportParameters p)
            : base(p, "K", Fokszam(p.Company.BelfoldiErtekesitesNettoArbevetele27Fokszam, p.RevenueLedgerAccount), p.Company.BelfoldiErtekesites27ArbevetelGyujto, Allandok.FA, Allandok.AfaKulcs27, Allandok.AfaGyujtoKod07) { }
    }

    public class NetRevenueFromDomesticSales18PctFelntItemBuilder : FelntItemBuilder
    {
        public NetRevenueFromDomesticSales18PctFelntItemBuilder(InvoiceExportParameters p)
            : base(p, "K", Fokszam(p.Company.BelfoldiErtekesitesNettoArbevetele18Fokszam, p.RevenueLedgerAccount), p.Company.BelfoldiErtekesites18ArbevetelGyujto, Allandok.FA, Allandok.AfaKulcs18, Allandok.AfaGyujtoKod06) { }
    }

    public class NetRevenueFromDomesticSales5PctFelntItemBuilder : FelntItemBuilder
    {
        public NetRevenueFromDomesticSales5PctFelntItemBuilder(InvoiceExportParameters p)
            : base(p, "K", Fokszam(p.Company.BelfoldiErtekesitesNettoArbevetele5Fokszam, p.RevenueLedgerAccount), p.Company.BelfoldiErtekesites5ArbevetelGyujto, Allandok.FA, Allandok.AfaKulcs05, Allandok.AfaGyujtoKod05) { }
    }

    public class NetRevenueFromDomesticSales0PctFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// A 0% line still carries a rate and a collector code (AfaKulcs0 with AfaGyujtoKod08),
        /// unlike the EU and export revenue builders, which pass no rate at all.
        /// </summary>
        public NetRevenueFromDomesticSales0PctFelntItemBuilder(InvoiceExportParameters p)
            : base(p, "K", Fokszam(p.Company.BelfoldiErtekesitesNettoArbevetele0Fokszam, p.RevenueLedgerAccount), p.Company.BelfoldiErtekesites0ArbevetelGyujto, Allandok.FA, Allandok.AfaKulcs0, Allandok.AfaGyujtoKod08) { }
    }

    public class PayableVat27PctFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Every payable-VAT builder posts to the same account, FizetendoAfaFokszam or
        /// PayableVatLedgerAccount, with a null collector; only the rate and collector code change
        /// between them.
        /// </summary>
        public PayableVat27PctFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.FizetendoAfaFokszam, p.PayableVatLedgerAccount), null, Allandok.FF, Allandok.AfaKulcs27, Allandok.AfaGyujtoKod07) { }
    }

    public class PayableVat18PctFelntItemBuilder : FelntItemBuilder
    {
        public PayableVat18PctFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.FizetendoAfaFokszam, p.PayableVatLedgerAccount), null, Allandok.FF, Allandok.AfaKulcs18, Allandok.AfaGyujtoKod06) { }
    }

    public class PayableVat5PctFelntItemBuilder : FelntItemBuilder
    {
        public PayableVat5PctFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.FizetendoAfaFokszam, p.PayableVatLedgerAccount), null, Allandok.FF, Allandok.AfaKulcs05, Allandok.AfaGyujtoKod05) { }
    }

    public class NetRevenueFromEUSalesFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// EU and export revenue lines pass only the line code after the collector, EA or XA, with
        /// no VAT rate or VAT collector code; goods and service delivery differ only in the company
        /// account and collector they read.
        /// </summary>
        public NetRevenueFromEUSalesFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.EUErtekesitesNettoArbevetelFokszam, p.RevenueLedgerAccount), p.Company.EUErtekesitesArbevetelGyujto, Allandok.EA) { }
    }

    public class NetRevenueFromEUServiceDeliveryFelntItemBuilder : FelntItemBuilder
    {
        public NetRevenueFromEUServiceDeliveryFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.EUSzolgaltatasNyujtasNettoArbevetelFokszam, p.RevenueLedgerAccount), p.Company.EUSzolgaltatasNyujtasArbevetelGyujto, Allandok.EA) { }
    }

    public class NetRevenueFromExportSalesFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Export goods revenue uses XA with the company's export account and export revenue
        /// collector.
        /// </summary>
        public NetRevenueFromExportSalesFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.ExportErtekesitesNettoArbevetelFokszam, p.RevenueLedgerAccount), p.Company.ExportErtekesitesArbevetelGyujto, Allandok.XA) { }
    }

    public class NetRevenuFromExportServiceDeliveryFelntItemBuilder : FelntItemBuilder
    {
        public NetRevenuFromExportServiceDeliveryFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", Fokszam(p.Company.ExportSzolgaltatasNyujtasNettoArbevetelFokszam, p.RevenueLedgerAccount), p.Company.ExportSzolgaltatasNyujtasArbevetelGyujto, Allandok.XA) { }
    }

    public class AdvancesReceivedFromDomesticSales27PctFentItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Advance builders pass p.AdvancesReceivedLedgerAccount directly instead of going through
        /// Fokszam, so no company-level account applies to them; they use the revenue code FA with
        /// the same rate and collector code pairs as the matching revenue builders.
        /// </summary>
        public AdvancesReceivedFromDomesticSales27PctFentItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.FA, Allandok.AfaKulcs27, Allandok.AfaGyujtoKod07) { }
    }

    public class AdvancesReceivedFromDomesticSales18PctFentItemBuilder : FelntItemBuilder
    {
        public AdvancesReceivedFromDomesticSales18PctFentItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.FA, Allandok.AfaKulcs18, Allandok.AfaGyujtoKod06) { }
    }

    public class AdvancesReceivedFromDomesticSales5PctFentItemBuilder : FelntItemBuilder
    {
        public AdvancesReceivedFromDomesticSales5PctFentItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.FA, Allandok.AfaKulcs05, Allandok.AfaGyujtoKod05) { }
    }

    public class AdvancesReceivedFromDomesticSales0PctFentItemBuilder : FelntItemBuilder
    {
        public AdvancesReceivedFromDomesticSales0PctFentItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.FA, Allandok.AfaKulcs0, Allandok.AfaGyujtoKod08) { }
    }

    public class AdvancesReceivedFromEUSalesFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// EU advances use EA on the advances account with a null collector; the goods and
        /// service-delivery variants pass identical arguments.
        /// </summary>
        public AdvancesReceivedFromEUSalesFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.EA) { }
    }

    public class AdvancesReceivedFromEUServiceDeliveryFelntItemBuilder : FelntItemBuilder
    {
        public AdvancesReceivedFromEUServiceDeliveryFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.EA) { }
    }

    public class AdvancesReceivedFromExportSalesFelntItemBuilder : FelntItemBuilder
    {
        /// <summary>
        /// Export advances use XA on the advances account, with identical arguments for goods and
        /// services.
        /// </summary>
        public AdvancesReceivedFromExportSalesFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.XA) { }
    }

    public class AdvancesReceivedFromExportServiceDeliveryFelntItemBuilder : FelntItemBuilder
    {
        public AdvancesReceivedFromExportServiceDeliveryFelntItemBuilder(InvoiceExportParameters p) : base(p, "K", p.AdvancesReceivedLedgerAccount, null, Allandok.XA) { }
    }
}
