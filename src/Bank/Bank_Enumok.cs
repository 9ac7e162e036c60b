/*
 * Enumerations used by the bank import settings and code: the column a bank filter condition
 * applies to, the supported bank export formats, how a filter compares text, how a serial number
 * and year are ordered, how the text field is built, and whether a transaction is a credit or a
 * debit.
 */
namespace Konverter.Bank
{
    public enum BankiFeltetelOszlopTipus
    {
        PARTNER_NEVE = 0,
        KOZLEMENY = 1,
        BANKSZAMLASZAM = 2,
        SZOVEG = 3,
    }

    /// <summary>
    /// Támogatott banki import formátumok
    /// </summary>
    public enum BankimportFormatumok
    {
        CibXls = 0,
        CibBusinessTerminalXls = 1,
        BudapestBankCsv = 2,
        Erste1Csv = 3,
        Erste2Csv = 4,
        GranitBankXml = 5,
        KinizsiBankCsv = 6,
        KHEbankXls = 7,
        KHElectraCsv = 8,
        MagnetBankXls = 9,
        MKBCsv = 10,
        MKBStm = 11,
        OberBankSta = 12,
        OFSZCsv = 13,
        OTPDirektCsv = 14,
        OTPElectraXls = 15,
        PolgariBankXml = 16,
        RaiffeisenCsv = 17,
        TakarekbankNetbankStm = 18,
        UnicreditCam = 19,
        UnicreditSpectranetCsv = 20,
        BudapestBankTerminalCsv = 21,
        TransferwiseCsv = 22,
        BarionCsv = 23,
        CibBusinessOnlineCsv = 24,
    }

    public enum MuveletTipus
    {
        Tartalmazza = 0,
        Egyenlo = 1,
        Kezdete = 2,
        Vege = 3,
    }

    public enum SorszamFormatumok
    {
        SorszamPerEvSzoveg = 0,
        EvPerSorszamSzoveg = 1,
    }

    /// <summary>
    /// Szövegmező képzésének módja
    /// </summary>
    public enum SzovegmezoKepzesmod
    {
        /// <summary>
        /// GeneralSzoveg in BankImportalo has no explicit test for this value. It is also the
        /// fallback for any value it does not test, giving "narrative;partner".
        /// </summary>
        KozlemenyPluszPontosvesszoPluszPartnernev = 0,
        Kozlemeny = 1,
        Partnernev = 2,
        KozlemenyPluszSzokozPluszPartnernev = 3,
    }

    public enum TranzakcioTipus
    {
        Jovarias = 0,
        Terheles = 1,
    }
}
