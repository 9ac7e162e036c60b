/*
 * Defines one record class per posting file written by DbfFajlGeneralo. Every tagged property
 * becomes a fixed-width column whose name, type letter, width and decimals come from its
 * attribute. Column order follows the attribute's source line, so moving, inserting or swapping
 * lines here changes the layout the accounting program reads. Type letters decide how values are
 * written: C text is cut or padded, N numbers are right-aligned and throw when too wide, D dates
 * give 8 characters or blanks, and L booleans give T or F.
 */
using System;

namespace Konverter.Caldarel.Model
{
    // A feladási fájlok rekordjai és mezőik (név, típus, hossz) egy helyen. A mezők sorrendje a fájlban
    // a tulajdonságok sorrendje. DbfMezoAttribute.SzovegHossz és PartnerNevHossz a könyvelő programtól függ.

    /// <summary>
    /// Könyvelési tétel fejléce (FELNF).
    /// </summary>
    public class Felnf
    {
        /// <summary>
        /// A one-character journal code; a longer value is cut to its first character.
        /// </summary>
        [DbfMezo("NAPLO", 'C', 1)] public string Naplo { get; set; }
        /// <summary>
        /// Kept as a string but written as a number. Text such as 00012 is parsed and written as
        /// three spaces followed by 12, blank text gives five spaces, and text that is not a number
        /// throws.
        /// </summary>
        [DbfMezo("SORSZAM", 'N', 5)] public string Sorszam { get; set; }
        /// <summary>
        /// These three two-character text fields keep only their first two characters.
        /// </summary>
        [DbfMezo("BIZEV", 'C', 2)] public string Bizev { get; set; }
        [DbfMezo("HONAP", 'C', 2)] public string Honap { get; set; }
        [DbfMezo("BIZDAT", 'C', 2)] public string Bizdat { get; set; }
        [DbfMezo("BIZSZAM", 'C', 20)] public string Bizszam { get; set; }
        /// <summary>
        /// The width is resolved per accounting program when the file is written, and longer text
        /// is cut to that width.
        /// </summary>
        [DbfMezo("SZOVEG", 'C', DbfMezoAttribute.SzovegHossz)] public string Szoveg { get; set; }
        /// <summary>
        /// The three nullable dates are written as yyyyMMdd, or as eight spaces when null.
        /// </summary>
        [DbfMezo("TELJDAT", 'D')] public DateTime? Teljdat { get; set; }
        [DbfMezo("KSZTELJD", 'D')] public DateTime? Kszteljd { get; set; }
        [DbfMezo("AFAKOTD", 'D')] public DateTime? Afakotd { get; set; }
        [DbfMezo("NFVSZ", 'C', 10)] public string Nfvsz { get; set; }
        /// <summary>
        /// These booleans are not nullable, so the columns always hold T or F and never a blank.
        /// </summary>
        [DbfMezo("NFKATAS", 'L')] public bool Nfkatas { get; set; }
        [DbfMezo("AFA132", 'L')] public bool Afa132 { get; set; }
        [DbfMezo("M65KJEL", 'L')] public bool M65kjel { get; set; }
    }

    /// <summary>
    /// Könyvelési tétel sora (FELNT): tartozik (T) vagy követel (K) oldal egy főkönyvi számon.
    /// </summary>
    public class Felnt
    {
        [DbfMezo("NAPLO", 'C', 1)] public string Naplo { get; set; }
        [DbfMezo("SORSZAM", 'N', 5)] public string Sorszam { get; set; }
        /// <summary>
        /// A single character, so the side must be given as one letter.
        /// </summary>
        [DbfMezo("TK", 'C', 1)] public string TK { get; set; }
        [DbfMezo("FOKSZAM", 'C', 8)] public string Fokszam { get; set; }
        /// <summary>
        /// No decimals, so the amount is written rounded to a whole number; width 14 holds up to 14
        /// digits, or 13 with a minus sign.
        /// </summary>
        [DbfMezo("OSSZ", 'N', 14)] public decimal Ossz { get; set; }
        [DbfMezo("ALAPAFA", 'C', 2)] public string Alapafa { get; set; }
        /// <summary>
        /// Plain two-character text codes; nothing here checks them against any list.
        /// </summary>
        [DbfMezo("AFAKOD", 'C', 2)] public string Afakod { get; set; }
        [DbfMezo("AFAGYKOD", 'C', 2)] public string Afagykod { get; set; }
        [DbfMezo("GYUJTO", 'C', 8)] public string Gyujto { get; set; }
    }

    /// <summary>
    /// Szállító törzsadatai (FELSZALL).
    /// </summary>
    public class Felszall
    {
        /// <summary>
        /// Eight characters, and a longer value is cut, so two values that share their first eight
        /// characters become equal in the file.
        /// </summary>
        [DbfMezo("VSZ", 'C', 8)] public string Vsz { get; set; }
        /// <summary>
        /// Width is resolved per accounting program, like the partner name columns of the other
        /// records.
        /// </summary>
        [DbfMezo("VSZNEV", 'C', DbfMezoAttribute.PartnerNevHossz)] public string Vsznev { get; set; }
        [DbfMezo("IRSZAM", 'C', 8)] public string Irszam { get; set; }
        [DbfMezo("HELYSEG", 'C', 25)] public string Helyseg { get; set; }
        [DbfMezo("UTCA", 'C', 25)] public string Utca { get; set; }
        [DbfMezo("KOZTER", 'C', 15)] public string Kozter { get; set; }
        /// <summary>
        /// Address parts are cut to their fixed widths: a 30-character street in UTCA keeps only
        /// its first 25.
        /// </summary>
        [DbfMezo("HAZSZAM", 'C', 8)] public string Hazszam { get; set; }
        [DbfMezo("EPULET", 'C', 5)] public string Epulet { get; set; }
        [DbfMezo("LEPCSO", 'C', 5)] public string Lepcso { get; set; }
        [DbfMezo("EMELET", 'C', 5)] public string Emelet { get; set; }
        [DbfMezo("AJTO", 'C', 5)] public string Ajto { get; set; }
        [DbfMezo("BANKSZ95", 'C', 34)] public string Banksz95 { get; set; }
        /// <summary>
        /// Thirteen characters; longer input is cut silently, not rejected.
        /// </summary>
        [DbfMezo("ADOSZAM", 'C', 13)] public string Adoszam { get; set; }
        [DbfMezo("EUADOSZ", 'C', 15)] public string Euadosz { get; set; }
        [DbfMezo("CSOPSZAM", 'C', 13)] public string Csopszam { get; set; }
        /// <summary>
        /// Written as a whole number in three characters: 0 to 999 fit, -99 is the lowest negative
        /// value, and 1000 throws.
        /// </summary>
        [DbfMezo("ESEHANY", 'N', 3)] public decimal Esehany { get; set; }
        [DbfMezo("ESEMNAP", 'C', 1)] public string Esemnap { get; set; }
        [DbfMezo("JFIZMOD", 'C', 1)] public string Jfizmod { get; set; }
        [DbfMezo("FOKSZAM", 'C', 8)] public string Fokszam { get; set; }
        [DbfMezo("FOKSZAM2", 'C', 8)] public string Fokszam2 { get; set; }
        [DbfMezo("KATASCEG", 'L')] public bool Katasceg { get; set; }
        [DbfMezo("PZFORG", 'L')] public bool Pzforg { get; set; }
        [DbfMezo("ISO3166", 'C', 2)] public string ISO3166 { get; set; }
        [DbfMezo("MAGANSZEM", 'C', 1)] public string Maganszem { get; set; }
    }

    /// <summary>
    /// Vevő törzsadatai (FELVEVO).
    /// </summary>
    public class Felvevo
    {
        /// <summary>
        /// Same columns and widths as Felszall, except that ESEHANY, ESEMNAP, JFIZMOD, KATASCEG and
        /// PZFORG are absent; the shared columns keep the same relative order.
        /// </summary>
        [DbfMezo("VKOD", 'C', 8)] public string Vkod { get; set; }
        [DbfMezo("VNEV", 'C', DbfMezoAttribute.PartnerNevHossz)] public string Vnev { get; set; }
        [DbfMezo("IRSZAM", 'C', 8)] public string Irszam { get; set; }
        [DbfMezo("HELYSEG", 'C', 25)] public string Helyseg { get; set; }
        [DbfMezo("UTCA", 'C', 25)] public string Utca { get; set; }
        [DbfMezo("KOZTER", 'C', 15)] public string Kozter { get; set; }
        [DbfMezo("HAZSZAM", 'C', 8)] public string Hazszam { get; set; }
        [DbfMezo("EPULET", 'C', 5)] public string Epulet { get; set; }
        [DbfMezo("LEPCSO", 'C', 5)] public string Lepcso { get; set; }
        [DbfMezo("EMELET", 'C', 5)] public string Emelet { get; set; }
        [DbfMezo("AJTO", 'C', 5)] public string Ajto { get; set; }
        [DbfMezo("BANKSZ95", 'C', 34)] public string Banksz95 { get; set; }
        [DbfMezo("ADOSZAM", 'C', 13)] public string Adoszam { get; set; }
        [DbfMezo("EUADOSZ", 'C', 15)] public string Euadosz { get; set; }
        [DbfMezo("CSOPSZAM", 'C', 13)] public string Csopszam { get; set; }
        [DbfMezo("FOKSZAM", 'C', 8)] public string Fokszam { get; set; }
        [DbfMezo("FOKSZAM2", 'C', 8)] public string Fokszam2 { get; set; }
        [DbfMezo("ISO3166", 'C', 2)] public string ISO3166 { get; set; }
        [DbfMezo("MAGANSZEM", 'C', 1)] public string Maganszem { get; set; }
    }

    /// <summary>
    /// Kimenő számla analitikája (FELKISZ): az analitikai sorszám, a vevő, a számla száma, dátumai,
    /// fizetési módja és áfakulcsonként az alap és az áfa.
    /// </summary>
    public class Felkisz
    {
        /// <summary>
        /// Ten characters here and in the other invoice records; a longer value is cut at ten.
        /// </summary>
        [DbfMezo("SZAMLA", 'C', 10)] public string Szamla { get; set; }
        [DbfMezo("VKOD", 'C', 8)] public string Vkod { get; set; }
        [DbfMezo("VNEV", 'C', DbfMezoAttribute.PartnerNevHossz)] public string Vnev { get; set; }
        /// <summary>
        /// Fifty characters here and in Felkulk, but only 20 in BejovoSzamlaRekord.
        /// </summary>
        [DbfMezo("AZON", 'C', 50)] public string Azon { get; set; }
        [DbfMezo("TELJDAT", 'D')] public DateTime? Teljdat { get; set; }
        [DbfMezo("KIBDAT", 'D')] public DateTime? Kibdat { get; set; }
        /// <summary>
        /// A null due date is written as blanks rather than left out.
        /// </summary>
        [DbfMezo("ESEDAT", 'D')] public DateTime? Esedat { get; set; }
        [DbfMezo("FIZMOD", 'C', 1)] public string Fizmod { get; set; }
        /// <summary>
        /// Unused code slots stay as empty text and are written as two spaces.
        /// </summary>
        [DbfMezo("AFAKOD1", 'C', 2)] public string Afakod1 { get; set; }
        [DbfMezo("AFAKOD2", 'C', 2)] public string Afakod2 { get; set; }
        [DbfMezo("AFAKOD3", 'C', 2)] public string Afakod3 { get; set; }
        [DbfMezo("AFAKOD4", 'C', 2)] public string Afakod4 { get; set; }
        /// <summary>
        /// Decimals default to 0, so an unused slot is written as a right-aligned 0, never as
        /// blanks.
        /// </summary>
        [DbfMezo("ALAP1", 'N', 14)] public decimal Alap1 { get; set; }
        [DbfMezo("ALAP2", 'N', 14)] public decimal Alap2 { get; set; }
        [DbfMezo("ALAP3", 'N', 14)] public decimal Alap3 { get; set; }
        [DbfMezo("ALAP4", 'N', 14)] public decimal Alap4 { get; set; }
        [DbfMezo("AFA1", 'N', 14)] public decimal Afa1 { get; set; }
        [DbfMezo("AFA2", 'N', 14)] public decimal Afa2 { get; set; }
        [DbfMezo("AFA3", 'N', 14)] public decimal Afa3 { get; set; }
        [DbfMezo("AFA4", 'N', 14)] public decimal Afa4 { get; set; }
        /// <summary>
        /// Written with no decimals, the same as the slot amounts.
        /// </summary>
        [DbfMezo("VEGOSSZ", 'N', 14)] public decimal Vegossz { get; set; }
    }

    /// <summary>
    /// Devizás kimenő számla analitikája (FELKULK): pénznem, árfolyam, áfakulcsonként a devizás és a
    /// forintos alap és a forintos áfa, a végösszeg devizában és forintban.
    /// </summary>
    public class Felkulk
    {
        [DbfMezo("SZAMLA", 'C', 10)] public string Szamla { get; set; }
        [DbfMezo("VKOD", 'C', 8)] public string Vkod { get; set; }
        [DbfMezo("VNEV", 'C', DbfMezoAttribute.PartnerNevHossz)] public string Vnev { get; set; }
        [DbfMezo("AZON", 'C', 50)] public string Azon { get; set; }
        [DbfMezo("TELJDAT", 'D')] public DateTime? Teljdat { get; set; }
        [DbfMezo("KIBDAT", 'D')] public DateTime? Kibdat { get; set; }
        /// <summary>
        /// FIZMOD and BANKKOD that follow are short text codes, cut to one and three characters.
        /// </summary>
        [DbfMezo("ESEDAT", 'D')] public DateTime? Esedat { get; set; }
        [DbfMezo("FIZMOD", 'C', 1)] public string Fizmod { get; set; }
        [DbfMezo("BANKKOD", 'C', 3)] public string Bankkod { get; set; }
        [DbfMezo("PENZNEM", 'C', 3)] public string Penznem { get; set; }
        /// <summary>
        /// Four decimals in twelve characters: 385.1234 is written as four spaces followed by
        /// 385.1234. At most seven digits fit before the point, or six if the value is negative.
        /// </summary>
        [DbfMezo("ARFOLYAM", 'N', 12, 4)] public decimal Arfolyam { get; set; }
        /// <summary>
        /// A whole number of up to five digits.
        /// </summary>
        [DbfMezo("ARFEGYS", 'N', 5)] public decimal Arfegys { get; set; }
        [DbfMezo("AFAKOD1", 'C', 2)] public string Afakod1 { get; set; }
        [DbfMezo("AFAKOD2", 'C', 2)] public string Afakod2 { get; set; }
        [DbfMezo("AFAKOD3", 'C', 2)] public string Afakod3 { get; set; }
        [DbfMezo("AFAKOD4", 'C', 2)] public string Afakod4 { get; set; }
        /// <summary>
        /// Two decimals in fourteen characters: 1234.5 is written right-aligned as 1234.50, and at
        /// most eleven digits fit before the point.
        /// </summary>
        [DbfMezo("DEVALAP1", 'N', 14, 2)] public decimal Devalap1 { get; set; }
        [DbfMezo("DEVALAP2", 'N', 14, 2)] public decimal Devalap2 { get; set; }
        [DbfMezo("DEVALAP3", 'N', 14, 2)] public decimal Devalap3 { get; set; }
        [DbfMezo("DEVALAP4", 'N', 14, 2)] public decimal Devalap4 { get; set; }
        /// <summary>
        /// The forint columns have no decimals, unlike their foreign-currency counterparts above.
        /// </summary>
        [DbfMezo("FTALAP1", 'N', 14)] public decimal Ftalap1 { get; set; }
        [DbfMezo("FTALAP2", 'N', 14)] public decimal Ftalap2 { get; set; }
        [DbfMezo("FTALAP3", 'N', 14)] public decimal Ftalap3 { get; set; }
        [DbfMezo("FTALAP4", 'N', 14)] public decimal Ftalap4 { get; set; }
        [DbfMezo("FTAFA1", 'N', 14)] public decimal Ftafa1 { get; set; }
        [DbfMezo("FTAFA2", 'N', 14)] public decimal Ftafa2 { get; set; }
        [DbfMezo("FTAFA3", 'N', 14)] public decimal Ftafa3 { get; set; }
        [DbfMezo("FTAFA4", 'N', 14)] public decimal Ftafa4 { get; set; }
        /// <summary>
        /// VEGOSSZ carries two decimals here, while VEGOFT has none.
        /// </summary>
        [DbfMezo("VEGOSSZ", 'N', 14, 2)] public decimal Vegossz { get; set; }
        [DbfMezo("VEGOFT", 'N', 14)] public decimal Vegoft { get; set; }
    }

    /// <summary>
    /// A forintos és a devizás bejövő számla közös első mezői.
    /// </summary>
    public abstract class BejovoSzamlaRekord
    {
        /// <summary>
        /// Declared above Felbesz and Felkulb in this file, so these columns get lower line numbers
        /// and always come first in both files; moving this class below them would put its columns
        /// last.
        /// </summary>
        [DbfMezo("SZAMLA", 'C', 10)] public string Szamla { get; set; }
        [DbfMezo("VSZ", 'C', 8)] public string Vsz { get; set; }
        [DbfMezo("VSZNEV", 'C', DbfMezoAttribute.PartnerNevHossz)] public string Vsznev { get; set; }
        [DbfMezo("SZALLSZAM", 'C', 50)] public string Szallszam { get; set; }
        [DbfMezo("AZON", 'C', 20)] public string Azon { get; set; }
        [DbfMezo("FOLYTELJ", 'C', 1)] public string Folytelj { get; set; }
        /// <summary>
        /// Four nullable dates, each written as yyyyMMdd or as eight spaces.
        /// </summary>
        [DbfMezo("SZTELJD", 'D')] public DateTime? Szteljd { get; set; }
        [DbfMezo("TELJDAT", 'D')] public DateTime? Teljdat { get; set; }
        [DbfMezo("KIBDAT", 'D')] public DateTime? Kibdat { get; set; }
        [DbfMezo("ESEDAT", 'D')] public DateTime? Esedat { get; set; }
        [DbfMezo("FIZMOD", 'C', 1)] public string Fizmod { get; set; }
    }

    /// <summary>
    /// Forintos bejövő számla (FELBESZ).
    /// </summary>
    public class Felbesz : BejovoSzamlaRekord
    {
        [DbfMezo("AFAKOD1", 'C', 2)] public string Afakod1 { get; set; }
        [DbfMezo("AFAKOD2", 'C', 2)] public string Afakod2 { get; set; }
        [DbfMezo("AFAKOD3", 'C', 2)] public string Afakod3 { get; set; }
        [DbfMezo("AFAKOD4", 'C', 2)] public string Afakod4 { get; set; }
        [DbfMezo("AFAGYKOD1", 'C', 2)] public string Afagykod1 { get; set; }
        [DbfMezo("AFAGYKOD2", 'C', 2)] public string Afagykod2 { get; set; }
        [DbfMezo("AFAGYKOD3", 'C', 2)] public string Afagykod3 { get; set; }
        [DbfMezo("AFAGYKOD4", 'C', 2)] public string Afagykod4 { get; set; }
        /// <summary>
        /// Whole numbers in fourteen characters: 12345678901234 still fits, while 123456789012345
        /// throws.
        /// </summary>
        [DbfMezo("ALAP1", 'N', 14)] public decimal Alap1 { get; set; }
        [DbfMezo("ALAP2", 'N', 14)] public decimal Alap2 { get; set; }
        [DbfMezo("ALAP3", 'N', 14)] public decimal Alap3 { get; set; }
        [DbfMezo("ALAP4", 'N', 14)] public decimal Alap4 { get; set; }
        [DbfMezo("AFA1", 'N', 14)] public decimal Afa1 { get; set; }
        [DbfMezo("AFA2", 'N', 14)] public decimal Afa2 { get; set; }
        [DbfMezo("AFA3", 'N', 14)] public decimal Afa3 { get; set; }
        [DbfMezo("AFA4", 'N', 14)] public decimal Afa4 { get; set; }
        [DbfMezo("VEGOSSZ", 'N', 14)] public decimal Vegossz { get; set; }
        /// <summary>
        /// Also written without decimals, so any fraction is rounded to a whole number when
        /// written.
        /// </summary>
        [DbfMezo("KEREKIT", 'N', 14)] public decimal Kerekit { get; set; }
        [DbfMezo("KATASSZLA", 'L')] public bool Katasszla { get; set; }
        [DbfMezo("PFSZLA", 'L')] public bool Pfszla { get; set; }
        [DbfMezo("HULLADEK", 'L')] public bool Hulladek { get; set; }
        /// <summary>
        /// Two text characters each, unlike the boolean HULLADEK column above.
        /// </summary>
        [DbfMezo("HULL65", 'C', 2)] public string Hull65 { get; set; }
        [DbfMezo("HULL65FEL", 'C', 2)] public string Hull65fel { get; set; }
        [DbfMezo("AFA132", 'L')] public bool Afa132 { get; set; }
        [DbfMezo("M65KJEL", 'L')] public bool M65kjel { get; set; }
    }

    /// <summary>
    /// Devizás bejövő számla (FELKULB).
    /// </summary>
    public class Felkulb : BejovoSzamlaRekord
    {
        [DbfMezo("BANKKOD", 'C', 3)] public string Bankkod { get; set; }
        [DbfMezo("PENZNEM", 'C', 3)] public string Penznem { get; set; }
        /// <summary>
        /// Same layout as ARFOLYAM in Felkulk: four decimals in twelve characters.
        /// </summary>
        [DbfMezo("ARFOLYAM", 'N', 12, 4)] public decimal Arfolyam { get; set; }
        [DbfMezo("ARFEGYS", 'N', 5)] public decimal Arfegys { get; set; }
        [DbfMezo("EZBELF", 'C', 1)] public string Ezbelf { get; set; }
        [DbfMezo("AFAKOD1", 'C', 2)] public string Afakod1 { get; set; }
        [DbfMezo("AFAKOD2", 'C', 2)] public string Afakod2 { get; set; }
        [DbfMezo("AFAKOD3", 'C', 2)] public string Afakod3 { get; set; }
        [DbfMezo("AFAKOD4", 'C', 2)] public string Afakod4 { get; set; }
        [DbfMezo("EAFAGYF1", 'C', 2)] public string Eafagyf1 { get; set; }
        [DbfMezo("EAFAGYF2", 'C', 2)] public string Eafagyf2 { get; set; }
        [DbfMezo("EAFAGYF3", 'C', 2)] public string Eafagyf3 { get; set; }
        [DbfMezo("EAFAGYF4", 'C', 2)] public string Eafagyf4 { get; set; }
        [DbfMezo("EAFAGYL1", 'C', 2)] public string Eafagyl1 { get; set; }
        [DbfMezo("EAFAGYL2", 'C', 2)] public string Eafagyl2 { get; set; }
        [DbfMezo("EAFAGYL3", 'C', 2)] public string Eafagyl3 { get; set; }
        [DbfMezo("EAFAGYL4", 'C', 2)] public string Eafagyl4 { get; set; }
        [DbfMezo("DEVALAP1", 'N', 14, 2)] public decimal Devalap1 { get; set; }
        [DbfMezo("DEVALAP2", 'N', 14, 2)] public decimal Devalap2 { get; set; }
        [DbfMezo("DEVALAP3", 'N', 14, 2)] public decimal Devalap3 { get; set; }
        [DbfMezo("DEVALAP4", 'N', 14, 2)] public decimal Devalap4 { get; set; }
        /// <summary>
        /// Foreign-currency amounts carry two decimals, while the forint amounts below carry none.
        /// </summary>
        [DbfMezo("DEVAFA1", 'N', 14, 2)] public decimal Devafa1 { get; set; }
        [DbfMezo("DEVAFA2", 'N', 14, 2)] public decimal Devafa2 { get; set; }
        [DbfMezo("DEVAFA3", 'N', 14, 2)] public decimal Devafa3 { get; set; }
        [DbfMezo("DEVAFA4", 'N', 14, 2)] public decimal Devafa4 { get; set; }
        [DbfMezo("DEVOSSZ1", 'N', 14, 2)] public decimal Devossz1 { get; set; }
        [DbfMezo("DEVOSSZ2", 'N', 14, 2)] public decimal Devossz2 { get; set; }
        [DbfMezo("DEVOSSZ3", 'N', 14, 2)] public decimal Devossz3 { get; set; }
        [DbfMezo("DEVOSSZ4", 'N', 14, 2)] public decimal Devossz4 { get; set; }
        [DbfMezo("FTOSSZ1", 'N', 14)] public decimal Ftossz1 { get; set; }
        [DbfMezo("FTOSSZ2", 'N', 14)] public decimal Ftossz2 { get; set; }
        [DbfMezo("FTOSSZ3", 'N', 14)] public decimal Ftossz3 { get; set; }
        [DbfMezo("FTOSSZ4", 'N', 14)] public decimal Ftossz4 { get; set; }
        /// <summary>
        /// VEGOFT comes before VEGOSSZ here, the reverse of Felkulk; the files follow declaration
        /// order, so the two records differ in column order.
        /// </summary>
        [DbfMezo("VEGOFT", 'N', 14)] public decimal Vegoft { get; set; }
        [DbfMezo("VEGOSSZ", 'N', 14, 2)] public decimal Vegossz { get; set; }
        /// <summary>
        /// A whole number in fourteen characters, like the other forint columns.
        /// </summary>
        [DbfMezo("SZAFAFT", 'N', 14)] public decimal Szafaft { get; set; }
        [DbfMezo("HULLADEK", 'L')] public bool Hulladek { get; set; }
        [DbfMezo("PFSZLA", 'L')] public bool Pfszla { get; set; }
        /// <summary>
        /// The last column of the record; any column declared below it would be appended at the end
        /// of each record.
        /// </summary>
        [DbfMezo("M65KJEL", 'L')] public bool M65kjel { get; set; }
    }
}
