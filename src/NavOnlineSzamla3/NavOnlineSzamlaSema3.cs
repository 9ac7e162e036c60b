/*
 * Declares the XmlSerializer classes for the NAV Online Számla 3.0 query calls and for the
 * downloaded invoice itself. Request classes are filled and serialized to send, response classes
 * are read back from the reply, and InvoiceData parses the invoice bytes carried in a data
 * response. Each element gets the namespace set by the XmlType, XmlRoot or XmlElement attributes,
 * so the constants in Nevterek and AdatNevterek decide whether the other side recognises an
 * element. Incoming elements with no matching member are skipped, and a missing element leaves its
 * property at the type's default value.
 */
using System;
using System.Xml.Serialization;

// A NAV Online Számla 3.0 interfész kérései, válaszai és felsorolásai, csak a program által olvasott
// vagy beállított tagokkal. Névterek: api (kérések, válaszok, szoftver, számlakivonat), common (fejléc,
// felhasználó, eredmény).
namespace Konverter.Semak.NavOnlineSzamlaSema3
{
    /// <summary>
    /// These strings must match exactly. The stub server in this document compares the request root
    /// against the same api namespace and answers INVALID_REQUEST on any mismatch.
    /// </summary>
    internal static class Nevterek
    {
        public const string Api = "http://schemas.nav.gov.hu/OSA/3.0/api";
        public const string Common = "http://schemas.nav.gov.hu/NTCA/1.0/common";
    }

    [XmlType(Namespace = Nevterek.Common)]
    public class BasicHeaderType
    {
        public string requestId { get; set; }
        /// <summary>
        /// XmlSerializer writes this value with its DateTimeKind, so a UTC value carries a Z
        /// suffix. The stub converts it to UTC before signing it as yyyyMMddHHmmss, so the
        /// signature must be computed from the same instant.
        /// </summary>
        public DateTime timestamp { get; set; }
        public string requestVersion { get; set; }
        public string headerVersion { get; set; }
    }

    [XmlType(Namespace = Nevterek.Common)]
    public class CryptoType
    {
        /// <summary>
        /// Serialized as one element: the attribute names the hash algorithm and the element text
        /// holds the hash value.
        /// </summary>
        [XmlAttribute] public string cryptoType { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [XmlType(Namespace = Nevterek.Common)]
    public class UserHeaderType
    {
        public string login { get; set; }
        /// <summary>
        /// The stub server accepts passwordHash as the hex SHA-512 of the password, in either
        /// letter case. It accepts requestSignature as the hex SHA3-512 of requestId, the UTC
        /// timestamp as yyyyMMddHHmmss and the signing key, joined in that order.
        /// </summary>
        public CryptoType passwordHash { get; set; }
        public string taxNumber { get; set; }
        public CryptoType requestSignature { get; set; }
    }

    [XmlType(Namespace = Nevterek.Common)]
    public class BasicResultType
    {
        /// <summary>
        /// In the stub's replies, funcCode is OK on success and ERROR on failure; errorCode and
        /// message are filled only in the error case.
        /// </summary>
        public string funcCode { get; set; }
        public string errorCode { get; set; }
        public string message { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public enum SoftwareOperationType { LOCAL_SOFTWARE, ONLINE_SERVICE }

    [XmlType(Namespace = Nevterek.Api)]
    public enum InvoiceDirectionType { INBOUND, OUTBOUND }

    [XmlType(Namespace = Nevterek.Api)]
    public enum ManageInvoiceOperationType { CREATE, MODIFY, STORNO }

    [XmlType(Namespace = Nevterek.Api)]
    public enum InvoiceCategoryType { NORMAL, SIMPLIFIED, AGGREGATE }

    [XmlType(Namespace = Nevterek.Api)]
    public enum PaymentMethodType { TRANSFER, CASH, CARD, VOUCHER, OTHER }

    [XmlType(Namespace = Nevterek.Api)]
    public enum OriginalRequestVersionType
    {
        /// <summary>
        /// XmlEnum maps the version text onto these members because 1.0 is not a valid identifier,
        /// so reading 3.0 gives Item30.
        /// </summary>
        [XmlEnum("1.0")] Item10,
        [XmlEnum("1.1")] Item11,
        [XmlEnum("2.0")] Item20,
        [XmlEnum("3.0")] Item30,
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class SoftwareType
    {
        public string softwareId { get; set; }
        public string softwareName { get; set; }
        public SoftwareOperationType softwareOperation { get; set; }
        public string softwareMainVersion { get; set; }
        public string softwareDevName { get; set; }
        public string softwareDevContact { get; set; }
    }

    /// <summary>A kérések közös része: fejléc és felhasználó a common, szoftver az api névtérben.</summary>
    public abstract class BasicRequestType
    {
        /// <summary>
        /// header and user carry an explicit common namespace. The stub looks up requestId,
        /// timestamp, login and the hashes only under common, so without these attributes every
        /// request fails with a missing-field error.
        /// </summary>
        [XmlElement(Namespace = Nevterek.Common)] public BasicHeaderType header { get; set; }
        [XmlElement(Namespace = Nevterek.Common)] public UserHeaderType user { get; set; }
        public SoftwareType software { get; set; }
    }

    /// <summary>
    /// Adds only the root element name and namespace to the shared request part.
    /// </summary>
    [XmlRoot(Namespace = Nevterek.Api)]
    public class TokenExchangeRequest : BasicRequestType { }

    [XmlType(Namespace = Nevterek.Api)]
    public class DateIntervalParamType
    {
        /// <summary>
        /// DataType date makes XmlSerializer write only the yyyy-MM-dd part. The stub parses
        /// exactly that format and includes both ends, so dateFrom and dateTo set to the same day
        /// return that day's invoices.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime dateFrom { get; set; }
        [XmlElement(DataType = "date")] public DateTime dateTo { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class MandatoryQueryParamsType
    {
        /// <summary>
        /// The property is named Item, but it is written as the invoiceIssueDate element, the only
        /// mandatory parameter the stub understands.
        /// </summary>
        [XmlElement("invoiceIssueDate")] public DateIntervalParamType Item { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class InvoiceQueryParamsType
    {
        public MandatoryQueryParamsType mandatoryQueryParams { get; set; }
    }

    [XmlRoot(Namespace = Nevterek.Api)]
    public class QueryInvoiceDigestRequest : BasicRequestType
    {
        /// <summary>
        /// page has no Specified flag, so it is always written, even when left at 0. The stub
        /// rejects any page below 1, which makes 1 the first page.
        /// </summary>
        public int page { get; set; }
        public InvoiceDirectionType invoiceDirection { get; set; }
        public InvoiceQueryParamsType invoiceQueryParams { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class InvoiceNumberQueryType
    {
        public string invoiceNumber { get; set; }
        public InvoiceDirectionType invoiceDirection { get; set; }
        /// <summary>
        /// supplierTaxNumber may stay null to search by number and direction only, and the stub
        /// then returns the first matching file. When it is set, the stub also requires the
        /// supplier's taxpayer id to match.
        /// </summary>
        public string supplierTaxNumber { get; set; }
    }

    [XmlRoot(Namespace = Nevterek.Api)]
    public class QueryInvoiceDataRequest : BasicRequestType
    {
        public InvoiceNumberQueryType invoiceNumberQuery { get; set; }
    }

    /// <summary>A válaszok közös része.</summary>
    public abstract class BasicResponseType
    {
        [XmlElement(Namespace = Nevterek.Common)] public BasicHeaderType header { get; set; }
        [XmlElement(Namespace = Nevterek.Common)] public BasicResultType result { get; set; }
    }

    /// <summary>
    /// Errors arrive under this root instead of the expected response root. Deserializing such a
    /// reply as QueryInvoiceDigestResponse or QueryInvoiceDataResponse throws because the root does
    /// not match, so the root name has to be checked first.
    /// </summary>
    [XmlRoot(Namespace = Nevterek.Api)]
    public class GeneralErrorResponse : BasicResponseType { }

    [XmlType(Namespace = Nevterek.Api)]
    public class InvoiceDigestType
    {
        public string invoiceNumber { get; set; }
        public int batchIndex { get; set; }
        /// <summary>
        /// Each ...Specified pair follows the XmlSerializer convention. After reading, the flag is
        /// true only if the element was present, and when writing, the element is left out while
        /// the flag is false.
        /// </summary>
        [XmlIgnore] public bool batchIndexSpecified { get; set; }
        public ManageInvoiceOperationType invoiceOperation { get; set; }
        public InvoiceCategoryType invoiceCategory { get; set; }
        [XmlElement(DataType = "date")] public DateTime invoiceIssueDate { get; set; }
        public string supplierTaxNumber { get; set; }
        public string supplierGroupMemberTaxNumber { get; set; }
        public string supplierName { get; set; }
        public string customerTaxNumber { get; set; }
        public string customerGroupMemberTaxNumber { get; set; }
        public string customerName { get; set; }
        public PaymentMethodType paymentMethod { get; set; }
        /// <summary>
        /// Without this flag, a missing paymentMethod would read as TRANSFER, the first member, and
        /// could not be told apart from a real transfer.
        /// </summary>
        [XmlIgnore] public bool paymentMethodSpecified { get; set; }
        [XmlElement(DataType = "date")] public DateTime invoiceDeliveryDate { get; set; }
        [XmlIgnore] public bool invoiceDeliveryDateSpecified { get; set; }
        public string currency { get; set; }
        /// <summary>
        /// The stub leaves out the net and VAT amounts when the invoice file has neither a normal
        /// summary amount nor simplified rows. A false flag therefore means no amount was given,
        /// not zero.
        /// </summary>
        public decimal invoiceNetAmount { get; set; }
        [XmlIgnore] public bool invoiceNetAmountSpecified { get; set; }
        public decimal invoiceVatAmount { get; set; }
        [XmlIgnore] public bool invoiceVatAmountSpecified { get; set; }
        public string transactionId { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class InvoiceDigestResultType
    {
        public int currentPage { get; set; }
        /// <summary>
        /// In the stub's replies, availablePage is at least 1 even when nothing matched, and
        /// currentPage echoes the requested page, so currentPage equal to availablePage marks the
        /// last page.
        /// </summary>
        public int availablePage { get; set; }
        /// <summary>
        /// XmlElement on the array writes each digest as a repeated invoiceDigest element directly
        /// under invoiceDigestResult, with no wrapping element.
        /// </summary>
        [XmlElement("invoiceDigest")] public InvoiceDigestType[] invoiceDigest { get; set; }
    }

    [XmlRoot(Namespace = Nevterek.Api)]
    public class QueryInvoiceDigestResponse : BasicResponseType
    {
        public InvoiceDigestResultType invoiceDigestResult { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class AuditDataType
    {
        public OriginalRequestVersionType originalRequestVersion { get; set; }
    }

    [XmlType(Namespace = Nevterek.Api)]
    public class InvoiceDataResultType
    {
        /// <summary>
        /// base64Binary turns the element text into raw bytes. When compressedContentIndicator is
        /// true, those bytes are compressed (the stub uses GZip) and must be unpacked before they
        /// can be parsed as InvoiceData.
        /// </summary>
        [XmlElement(DataType = "base64Binary")] public byte[] invoiceData { get; set; }
        public AuditDataType auditData { get; set; }
        public bool compressedContentIndicator { get; set; }
    }

    [XmlRoot(Namespace = Nevterek.Api)]
    public class QueryInvoiceDataResponse : BasicResponseType
    {
        /// <summary>
        /// Stays null when the response has no invoiceDataResult, which is how the stub answers for
        /// an invoice number it cannot find.
        /// </summary>
        public InvoiceDataResultType invoiceDataResult { get; set; }
    }
}

// A számla adatai (InvoiceData, data névtér); a cím és az adószám típusai a base névtérben vannak.
// Csak a letöltött számla feldolgozásához olvasott tagok.
namespace Konverter.Semak.NavOnlineSzamlaSema3
{
    internal static class AdatNevterek
    {
        public const string Data = "http://schemas.nav.gov.hu/OSA/3.0/data";
        public const string Base = "http://schemas.nav.gov.hu/OSA/3.0/base";
    }

    /// <summary>
    /// XmlRoot lets the unpacked invoiceData bytes be read as a standalone document whose root is
    /// InvoiceData in the data namespace; XmlType covers its use as a nested type.
    /// </summary>
    [XmlRoot(Namespace = AdatNevterek.Data)]
    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceData
    {
        public string invoiceNumber { get; set; }
        [XmlElement(DataType = "date")] public DateTime invoiceIssueDate { get; set; }
        public InvoiceMainType invoiceMain { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceMainType
    {
        public InvoiceType invoice { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceType
    {
        /// <summary>
        /// The stub reports MODIFY in the digest for any invoice that has an invoiceReference.
        /// </summary>
        public InvoiceReferenceType invoiceReference { get; set; }
        public InvoiceHeadType invoiceHead { get; set; }
        public LinesType invoiceLines { get; set; }
        public SummaryType invoiceSummary { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class LinesType
    {
        /// <summary>
        /// line elements repeat directly under invoiceLines, with no wrapper, as with the other
        /// XmlElement arrays here.
        /// </summary>
        [XmlElement("line")] public LineType[] line { get; set; }
    }

    /// <summary>A számla tétele: csak a jellege (PRODUCT, SERVICE, OTHER).</summary>
    [XmlType(Namespace = AdatNevterek.Data)]
    public class LineType
    {
        public string lineNatureIndicator { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceReferenceType
    {
        public string originalInvoiceNumber { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceHeadType
    {
        public SupplierInfoType supplierInfo { get; set; }
        public CustomerInfoType customerInfo { get; set; }
        public InvoiceDetailType invoiceDetail { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class SupplierInfoType
    {
        /// <summary>
        /// Tax numbers use TaxNumberType, whose parts are in the base namespace even though the
        /// containing element is in data. The stub reads taxpayerId under base for both supplier
        /// and customer.
        /// </summary>
        public TaxNumberType supplierTaxNumber { get; set; }
        public TaxNumberType groupMemberTaxNumber { get; set; }
        public string communityVatNumber { get; set; }
        public string supplierName { get; set; }
        public AddressType supplierAddress { get; set; }
        public string supplierBankAccountNumber { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class CustomerInfoType
    {
        public CustomerVatDataType customerVatData { get; set; }
        public string customerName { get; set; }
        public AddressType customerAddress { get; set; }
        public string customerBankAccountNumber { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class CustomerVatDataType
    {
        public CustomerTaxNumberType customerTaxNumber { get; set; }
        public string communityVatNumber { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Base)]
    public class TaxNumberType
    {
        public string taxpayerId { get; set; }
        public string vatCode { get; set; }
        public string countyCode { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class CustomerTaxNumberType : TaxNumberType
    {
        /// <summary>
        /// Only groupMemberTaxNumber is placed in the data namespace here; the inherited
        /// taxpayerId, vatCode and countyCode belong to the base type.
        /// </summary>
        [XmlElement(Namespace = AdatNevterek.Data)] public TaxNumberType groupMemberTaxNumber { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Base)]
    public class AddressType
    {
        /// <summary>
        /// An address holds either the simple or the detailed form, so after reading, the other
        /// property is null.
        /// </summary>
        public SimpleAddressType simpleAddress { get; set; }
        public DetailedAddressType detailedAddress { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Base)]
    public class SimpleAddressType
    {
        public string countryCode { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string additionalAddressDetail { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Base)]
    public class DetailedAddressType
    {
        public string countryCode { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string streetName { get; set; }
        public string publicPlaceCategory { get; set; }
        public string number { get; set; }
        public string building { get; set; }
        public string staircase { get; set; }
        public string floor { get; set; }
        public string door { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class InvoiceDetailType
    {
        /// <summary>
        /// These are kept as strings, unlike the enums in InvoiceDigestType, so an unexpected
        /// category or payment method text reads without an error.
        /// </summary>
        public string invoiceCategory { get; set; }
        /// <summary>
        /// invoiceDeliveryDate has no Specified flag, so a missing element reads as
        /// DateTime.MinValue; paymentDate has a flag.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime invoiceDeliveryDate { get; set; }
        public string currencyCode { get; set; }
        public decimal exchangeRate { get; set; }
        public bool smallBusinessIndicator { get; set; }
        public string paymentMethod { get; set; }
        [XmlElement(DataType = "date")] public DateTime paymentDate { get; set; }
        [XmlIgnore] public bool paymentDateSpecified { get; set; }
        public bool cashAccountingIndicator { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class SummaryType
    {
        /// <summary>
        /// A normal invoice fills summaryNormal, while a simplified one gives summarySimplified
        /// rows instead. summaryGrossData holds the invoice's gross total.
        /// </summary>
        public SummaryNormalType summaryNormal { get; set; }
        [XmlElement("summarySimplified")] public SummarySimplifiedType[] summarySimplified { get; set; }
        public SummaryGrossDataType summaryGrossData { get; set; }
    }

    /// <summary>Egyszerűsített számla összesítése: adótartalmanként a bruttó összeg.</summary>
    [XmlType(Namespace = AdatNevterek.Data)]
    public class SummarySimplifiedType
    {
        /// <summary>
        /// vatContent is the VAT share of the gross amount. For example, a row of 12700 gross with
        /// vatContent 0.2126 contains 2700.02 VAT; for HUF the stub rounds this to 2700 and keeps
        /// 10000 as the net amount.
        /// </summary>
        public VatRateType vatRate { get; set; }
        public decimal vatContentGrossAmount { get; set; }
        public decimal vatContentGrossAmountHUF { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class SummaryNormalType
    {
        [XmlElement("summaryByVatRate")] public SummaryByVatRateType[] summaryByVatRate { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class SummaryByVatRateType
    {
        public VatRateType vatRate { get; set; }
        public VatRateNetDataType vatRateNetData { get; set; }
        public VatRateVatDataType vatRateVatData { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class VatRateType
    {
        /// <summary>
        /// A rate is stated in one of several ways: a percentage, a VAT content, an exemption, an
        /// out-of-scope reason or the reverse-charge flag. The Specified flags show whether the
        /// numeric ones were present, because an absent value and a value of 0 both read as 0.
        /// </summary>
        public decimal vatPercentage { get; set; }
        [XmlIgnore] public bool vatPercentageSpecified { get; set; }
        public decimal vatContent { get; set; }
        [XmlIgnore] public bool vatContentSpecified { get; set; }
        public DetailedReasonType vatExemption { get; set; }
        public DetailedReasonType vatOutOfScope { get; set; }
        public bool vatDomesticReverseCharge { get; set; }
    }

    /// <summary>Az adómentesség vagy a tárgyi hatályon kívüliség esete (kódja) és indoka.</summary>
    [XmlType(Namespace = AdatNevterek.Data)]
    public class DetailedReasonType
    {
        /// <summary>
        /// The @ lets the C# keyword be used as a property name; the element is still written and
        /// read as case.
        /// </summary>
        public string @case { get; set; }
        public string reason { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class VatRateNetDataType
    {
        /// <summary>
        /// Each amount comes in the invoice currency, and the HUF-suffixed member holds the same
        /// amount in forints.
        /// </summary>
        public decimal vatRateNetAmount { get; set; }
        public decimal vatRateNetAmountHUF { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class VatRateVatDataType
    {
        public decimal vatRateVatAmount { get; set; }
        public decimal vatRateVatAmountHUF { get; set; }
    }

    [XmlType(Namespace = AdatNevterek.Data)]
    public class SummaryGrossDataType
    {
        public decimal invoiceGrossAmount { get; set; }
        public decimal invoiceGrossAmountHUF { get; set; }
    }
}
