/*
 * Holds one company row with its posting settings: the bookkeeping program in use, the VAT and
 * posting modes, journal codes, general ledger account numbers, technical user data for the tax
 * authority and the last import choices. Most boolean properties are get-only and recomputed from
 * one stored enum on every read, so changing that enum is the only way to change them. The three
 * collections link the company to its bank conditions, cash registers and incoming invoice rows;
 * the company list form loads them explicitly before deleting a company.
 */
using System.Collections.Generic;
using Konverter.Bank;
using Konverter.Caldarel;

namespace Konverter.Entities
{
    /// <summary>
    /// A Konverterben kezelt cég és a feladásokhoz tartozó beállításai (Cegek tábla).
    /// </summary>
    public class Ceg
    {
        /// <summary>
        /// A cég kódja (legfeljebb 3 karakter), egyben a cég kódja a könyvelő programban.
        /// </summary>
        public string Id { get; set; }

        public string Nev { get; set; }

        /// <summary>
        /// Display text for the company list: Id "001" with Nev "Minta" gives "001 - Minta", and a
        /// null name leaves "001 - ".
        /// </summary>
        public string Info => Id + " - " + Nev;

        /// <summary>
        /// Always equal to Id; the code used in the bookkeeping program has no separate column.
        /// </summary>
        public string CegKodjaKonyvelesben => Id;

        public KulsoProgramTipus Konyveloprogram { get; set; }

        /// <summary>
        /// A könyvelő program cégkönyvtára, ide kerülnek a feladási (fel*.dbf) fájlok.
        /// </summary>
        public string KonyvelesiAllomanyEleresiUtvonala { get; set; }

        /// <summary>
        /// At most one of these four flags is true, since each compares the same Konyveloprogram
        /// value with a different program type.
        /// </summary>
        public bool UjegykeFelhasznalo => Konyveloprogram == KulsoProgramTipus.Ujegyke;
        public bool WujegykeFelhasznalo => Konyveloprogram == KulsoProgramTipus.Wujegyke;
        public bool UjegyszFelhasznalo => Konyveloprogram == KulsoProgramTipus.Ujegysz;
        public bool UjvszFelhasznalo => Konyveloprogram == KulsoProgramTipus.Ujvsz;

        public AfaElszamolasMod AfaElszamolasMod { get; set; }
        /// <summary>
        /// Both flags follow AfaElszamolasMod, so neither is true for any mode other than these
        /// two.
        /// </summary>
        public bool AlanyiMentes => AfaElszamolasMod == AfaElszamolasMod.MENTES;
        public bool PenzforgalmiAfas => AfaElszamolasMod == AfaElszamolasMod.PENZFORGALMI_AFA;
        public bool Afaaranyositas { get; set; }

        /// <summary>
        /// Chooses how invoices are posted; KimenoSzamlakCsakAnalitikaba is true for two of its
        /// values, posting without account assignment and the mode where only incoming invoices get
        /// one.
        /// </summary>
        public KonyvelesFeladasMod KonyvelesFeladasMod { get; set; }

        /// <summary>A kimenő számlák csak az analitikába kerülnek (kontírozás nélkül).</summary>
        public bool KimenoSzamlakCsakAnalitikaba => KonyvelesFeladasMod == KonyvelesFeladasMod.KontirNelkul || KonyvelesFeladasMod == KonyvelesFeladasMod.KimenoSzamlakKontirNelkulBejovoSzamlakKontirral;

        public KeszpenzesSzamlaKonyvelesMod KpSzamlaKonyvelesMod { get; set; }
        /// <summary>
        /// Each cash invoice mode makes exactly one of these three flags true.
        /// </summary>
        public bool KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe => KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_ANALITIKABA_ES_KONYVELESBE;
        public bool KeszpenzesSzamlaKonyvelveCsakVevoVagySzallitoNaplora => KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_CSAK_VEVO_VAGY_SZALLITO_NAPLORA;
        public bool KeszpenzesSzamlakFeladasaCsakPenztarNaplora => KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_CSAK_PENZTAR_NAPLORA;

        #region Naplók
        public string SzallitoNaplo { get; set; }
        public string DevizasSzallitoNaplo { get; set; }
        public string PenztarNaplo { get; set; }
        public string VevoNaplo { get; set; }
        public string DevizasVevoNaplo { get; set; }
        #endregion

        #region Főkönyvi számok
        /// <summary>
        /// General ledger account numbers are plain strings, and nothing here checks their format
        /// or that they exist in the bookkeeping program.
        /// </summary>
        public string SzallitokFokszam { get; set; }
        public string BelfoldiDevizasSzallitokFokszam { get; set; }
        public string LevonhatoAfaFokszam { get; set; }
        public string FizetendoAfaFokszam { get; set; }
        public string PenztarFokszamKiSzla { get; set; }
        public string PenztarFokszamBeSzla { get; set; }
        public string RoundingDefferenceGLA { get; set; }

        public string BelfoldiVevokFokszam { get; set; }
        public string BelfoldiVevokDevizabanFokszam { get; set; }
        public string KulfoldiVevokForintbanFokszam { get; set; }
        public string KulfoldiVevokDevizabanFokszam { get; set; }

        public string InkasszoArbevetelFokszam { get; set; }
        public string AtutalasArbevetelFokszam { get; set; }
        public string CsekkArbevetelFokszam { get; set; }
        public string KeszpenzArbevetelFokszam { get; set; }
        public string UtanvetArbevetelFokszam { get; set; }
        public string HitelkartyaArbevetelFokszam { get; set; }
        public string KompenzacioArbevetelFokszam { get; set; }
        public string EgyebArbevetelFokszam { get; set; }
        public string BankkartyaArbevetelFokszam { get; set; }
        public string HalasztottKpArbevetelFokszam { get; set; }
        public string PayPalArbevetelFokszam { get; set; }
        public string SzepKartyaArbevetelFokszam { get; set; }
        public string UtalvanyArbevetelFokszam { get; set; }
        public string BarionArbevetelFokszam { get; set; }
        public string BarterArbevetelFokszam { get; set; }

        public string BelfoldiErtekesitesNettoArbevetele27Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele18Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele5Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele0Fokszam { get; set; }
        public string BelfoldiErtekesites27ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites18ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites5ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites0ArbevetelGyujto { get; set; }
        public string EUErtekesitesNettoArbevetelFokszam { get; set; }
        public string EUSzolgaltatasNyujtasNettoArbevetelFokszam { get; set; }
        public string ExportErtekesitesNettoArbevetelFokszam { get; set; }
        public string ExportSzolgaltatasNyujtasNettoArbevetelFokszam { get; set; }
        public string EUErtekesitesArbevetelGyujto { get; set; }
        public string EUSzolgaltatasNyujtasArbevetelGyujto { get; set; }
        public string ExportErtekesitesArbevetelGyujto { get; set; }
        public string ExportSzolgaltatasNyujtasArbevetelGyujto { get; set; }
        #endregion

        #region NAV technikai felhasználó
        public string TaxpayerId { get; set; }
        public string TechnikaiFelhNev { get; set; }
        /// <summary>
        /// Segedprogramok.EncryptOrDecrypt-tel tárolt jelszó, a 0 karakterek helyén 'Á'.
        /// </summary>
        public string TechnikaiFelhJelszo { get; set; }
        public string Alairokulcs { get; set; }
        #endregion

        /// <summary>
        /// Kept per company, so each company has its own last bank import format and text-building
        /// mode.
        /// </summary>
        public BankimportFormatumok UtoljaraHasznaltBankImport { get; set; }
        public SzovegmezoKepzesmod UtoljaraHasznaltSzovegKepzesMod { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can load the rows lazily; each starts as an empty list, so
        /// a new company can be filled without null checks.
        /// </summary>
        public virtual ICollection<BankiFeltetel> BankiFeltetelek { get; set; } = new List<BankiFeltetel>();
        public virtual ICollection<PenztargepTorzs> PenztargepTorzsek { get; set; } = new List<PenztargepTorzs>();
        public virtual ICollection<BejovoSzamlaCaldarelAdat> BejovoSzamlak { get; set; } = new List<BejovoSzamlaCaldarelAdat>();
    }
}
