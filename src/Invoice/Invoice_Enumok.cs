/*
 * Enumerations for splitting revenue, either by VAT rate or by payment method, and for the
 * Ptgszlah setting.
 */
namespace Konverter.Invoice
{
    /// <summary>
    /// Árbevétel bontásának módja
    /// </summary>
    public enum ArbevetelBontosanakModja
    {
        AFA_KULCS_SZERINTI_BONTAS = 0,
        FIZETESI_MOD_SZERINTI_BONTAS = 1,
    }

    public enum Ptgszlah
    {
        NINCS = 0,
        MINDEN_SZAMLA = 1,
        CSAK_KESZPENZES_SZAMLAK = 2,
    }
}
