using System.ComponentModel;

namespace Konverter
{
    /// <summary>
    /// Letöltött NAV xml-ek verziója
    /// </summary>
    public enum LetoltottXmlVerzio
    {
        /// <summary>
        /// Régi xml-ek (NAV 1.0). Alapértelmezett.
        /// </summary>
        NAV10 = 0,
        /// <summary>
        /// No Description here, unlike the two members below.
        /// </summary>
        NAV11 = 1,
        /// <summary>
        /// The Description attribute carries the display text.
        /// </summary>
        [Description("NAV 2.0")] NAV20 = 2,
        [Description("NAV 3.0")] NAV30 = 3,
    }

    /// <summary>
    /// Terhelés/jóváírás típusához tartozó enum, a '=' és '-' könyvelési feladáshoz.
    /// </summary>
    public enum TK
    {
        /// <summary>
        /// Terhelés
        /// </summary>
        T,
        /// <summary>
        /// Jóváírás
        /// </summary>
        K
    }

    /// <summary>
    /// <para>Régi Segedprogramok.Felszabadit</para>
    /// <para>Adja meg a VALÓS programverziókat.</para>
    /// </summary>
    public enum ProgramVerzio
    {
        /// <summary>
        /// FREE
        /// </summary>
        FREE,
        /// <summary>
        /// STANDARD
        /// </summary>
        STANDARD,
        /// <summary>
        /// PLUS
        /// </summary>
        PLUS,
        /// <summary>
        /// MAX
        /// </summary>
        MAX,
    }

    /// <summary>
    /// ÁFA elszámolás módja
    /// </summary>
    public enum AfaElszamolasMod
    {
        /// <summary>
        /// Numbers are set explicitly, so reordering members leaves them unchanged.
        /// </summary>
        NORMAL = 0,
        PENZFORGALMI_AFA = 1,
        MENTES = 2,
    }

    /// <summary>
    /// Készpénzes számlák könyvelésének módja
    /// </summary>
    public enum KeszpenzesSzamlaKonyvelesMod
    {
        /// <summary>
        /// Numbers are set explicitly, so reordering members leaves them unchanged.
        /// </summary>
        ROGZITES_ANALITIKABA_ES_KONYVELESBE = 0,
        ROGZITES_CSAK_VEVO_VAGY_SZALLITO_NAPLORA = 1,
        ROGZITES_CSAK_PENZTAR_NAPLORA = 2,
    }

    /// <summary>
    /// Könyvelési feladás módja
    /// </summary>
    public enum KonyvelesFeladasMod
    {
        /// <summary>
        /// The mixed modes treat incoming and outgoing invoices differently.
        /// </summary>
        Kontirral = 0,
        KontirNelkul = 1,
        KimenoSzamlakKontirNelkulBejovoSzamlakKontirral = 2,
        BejovoSzamlakKontirNelkulKimenoSzamlakKontirral = 3,
    }

    /// <summary>
    /// Külső (könyvelő) program típusa
    /// </summary>
    public enum KulsoProgramTipus
    {
        /// <summary>
        /// Starts at 1, so an unset field holds 0, which names no member.
        /// </summary>
        Ujegyke = 1,
        Wujegyke = 2,
        Ujegysz = 3,
        Ujvsz = 4,
    }
}
