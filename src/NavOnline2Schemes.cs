using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

//
// 
// Ez a forrásfájl az xsd-ből automatikusan generált.
// Forrás: Xsd/nav_2_0_alaptipusok_V2.0.xsd
// és
// Forrás: Xsd/nav_2_0_szamla_V2.0.xsd
//


/// <remarks/>
[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[SerializableAttribute()]
[XmlType(Namespace="http://schemas.nav.gov.hu/2013/szamla")]
public enum eloleg_tipus {
    
    /// <remarks/>
    [XmlEnum("1")]
    Item1,
    
    /// <remarks/>
    [XmlEnum("2")]
    Item2,
}

/// <remarks/>
[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[SerializableAttribute()]
[XmlType(Namespace="http://schemas.nav.gov.hu/2013/szamla")]
public enum kulonb_szer_szab_tipus {
    
    /// <remarks/>
    [XmlEnum("1")]
    Item1,
    
    /// <remarks/>
    [XmlEnum("2")]
    Item2,
    
    /// <remarks/>
    [XmlEnum("3")]
    Item3,
    
    /// <remarks/>
    [XmlEnum("4")]
    Item4,
}

/// <remarks/>
[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[SerializableAttribute()]
[XmlType(Namespace="http://schemas.nav.gov.hu/2013/szamla")]
public enum szlatipus_tipus {
    
    /// <remarks/>
    [XmlEnum("1")]
    Item1,
    
    /// <remarks/>
    [XmlEnum("2")]
    Item2,
    
    /// <remarks/>
    [XmlEnum("3")]
    Item3,
    
    /// <remarks/>
    [XmlEnum("4")]
    Item4,
    
    /// <remarks/>
    [XmlEnum("5")]
    Item5,
    
    /// <remarks/>
    [XmlEnum("6")]
    Item6,
}
