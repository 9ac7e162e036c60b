using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

//
// Ez a forrásfájl az xsd-ből automatikusan generált.
//

namespace Konverter.Bank.Schemes
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType8
    {

        /// <remarks/>
        Dt,

        /// <remarks/>
        DtTm,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum DocumentType5Code
    {

        /// <remarks/>
        MSIN,

        /// <remarks/>
        CNFA,

        /// <remarks/>
        DNFA,

        /// <remarks/>
        CINV,

        /// <remarks/>
        CREN,

        /// <remarks/>
        DEBN,

        /// <remarks/>
        HIRI,

        /// <remarks/>
        SBIN,

        /// <remarks/>
        CMCN,

        /// <remarks/>
        SOAC,

        /// <remarks/>
        DISP,

        /// <remarks/>
        BOLD,

        /// <remarks/>
        VCHR,

        /// <remarks/>
        AROI,

        /// <remarks/>
        TSUT,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType11
    {

        /// <remarks/>
        AmtsdVal,

        /// <remarks/>
        FaceAmt,

        /// <remarks/>
        Unit,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType3
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType2
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType12
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum DocumentType3Code
    {

        /// <remarks/>
        RADM,

        /// <remarks/>
        RPIN,

        /// <remarks/>
        FXDR,

        /// <remarks/>
        DISP,

        /// <remarks/>
        PUOR,

        /// <remarks/>
        SCOR,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType5
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType4
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum InterestType1Code
    {

        /// <remarks/>
        INDY,

        /// <remarks/>
        OVRN,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum EntryStatus2Code
    {

        /// <remarks/>
        BOOK,

        /// <remarks/>
        PDNG,

        /// <remarks/>
        INFO,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType10
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum RemittanceLocationMethod2Code
    {

        /// <remarks/>
        FAXI,

        /// <remarks/>
        EDIC,

        /// <remarks/>
        URID,

        /// <remarks/>
        EMAL,

        /// <remarks/>
        POST,

        /// <remarks/>
        SMSM,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum TaxRecordPeriod1Code
    {

        /// <remarks/>
        MM01,

        /// <remarks/>
        MM02,

        /// <remarks/>
        MM03,

        /// <remarks/>
        MM04,

        /// <remarks/>
        MM05,

        /// <remarks/>
        MM06,

        /// <remarks/>
        MM07,

        /// <remarks/>
        MM08,

        /// <remarks/>
        MM09,

        /// <remarks/>
        MM10,

        /// <remarks/>
        MM11,

        /// <remarks/>
        MM12,

        /// <remarks/>
        QTR1,

        /// <remarks/>
        QTR2,

        /// <remarks/>
        QTR3,

        /// <remarks/>
        QTR4,

        /// <remarks/>
        HLF1,

        /// <remarks/>
        HLF2,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum ChargeType1Code
    {

        /// <remarks/>
        BRKF,

        /// <remarks/>
        COMM,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum CopyDuplicate1Code
    {

        /// <remarks/>
        CODU,

        /// <remarks/>
        COPY,

        /// <remarks/>
        DUPL,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType9
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum AddressType2Code
    {

        /// <remarks/>
        ADDR,

        /// <remarks/>
        PBOX,

        /// <remarks/>
        HOME,

        /// <remarks/>
        BIZZ,

        /// <remarks/>
        MLTO,

        /// <remarks/>
        DLVY,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum CreditDebitCode
    {

        /// <remarks/>
        CRDT,

        /// <remarks/>
        DBIT,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum NamePrefix1Code
    {

        /// <remarks/>
        DOCT,

        /// <remarks/>
        MIST,

        /// <remarks/>
        MISS,

        /// <remarks/>
        MADM,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum ChargeBearerType1Code
    {

        /// <remarks/>
        DEBT,

        /// <remarks/>
        CRED,

        /// <remarks/>
        SHAR,

        /// <remarks/>
        SLEV,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum BalanceType12Code
    {

        /// <remarks/>
        XPCD,

        /// <remarks/>
        OPAV,

        /// <remarks/>
        ITAV,

        /// <remarks/>
        CLAV,

        /// <remarks/>
        FWAV,

        /// <remarks/>
        CLBD,

        /// <remarks/>
        ITBD,

        /// <remarks/>
        OPBD,

        /// <remarks/>
        PRCD,

        /// <remarks/>
        INFO,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum CashAccountType4Code
    {

        /// <remarks/>
        CASH,

        /// <remarks/>
        CHAR,

        /// <remarks/>
        COMM,

        /// <remarks/>
        TAXE,

        /// <remarks/>
        CISH,

        /// <remarks/>
        TRAS,

        /// <remarks/>
        SACC,

        /// <remarks/>
        CACC,

        /// <remarks/>
        SVGS,

        /// <remarks/>
        ONDP,

        /// <remarks/>
        MGLD,

        /// <remarks/>
        NREX,

        /// <remarks/>
        MOMA,

        /// <remarks/>
        LOAN,

        /// <remarks/>
        SLRY,

        /// <remarks/>
        ODFT,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType7
    {

        /// <remarks/>
        Cd,

        /// <remarks/>
        Prtry,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlType(Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema = false)]
    public enum ItemChoiceType6
    {

        /// <remarks/>
        EQAmt,

        /// <remarks/>
        FrAmt,

        /// <remarks/>
        FrToAmt,

        /// <remarks/>
        NEQAmt,

        /// <remarks/>
        ToAmt,
    }
}
