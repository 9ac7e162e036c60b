using System.Xml.Serialization;

//
// Ez a forrásfájl az xsd-ből automatikusan generált.
// Forrás: NavInvoice_V1.0.xsd
//

namespace Konverter.Invoice.NavOnlineXml_V1_0
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public enum InvoiceCategoryType
    {

        /// <remarks/>
        NORMAL,

        /// <remarks/>
        SIMPLIFIED,

        /// <remarks/>
        AGGREGATE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public enum InvoiceAppearanceType
    {

        /// <remarks/>
        PAPER,

        /// <remarks/>
        ELECTRONIC,

        /// <remarks/>
        EDI,

        /// <remarks/>
        UNKNOWN,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public enum AnnulmentCodeType
    {

        /// <remarks/>
        ERRATIC_DATA,

        /// <remarks/>
        ERRATIC_INVOICE_NUMBER,
    }
}
