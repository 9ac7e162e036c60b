/*
 * Gives a common base to statement formats that cannot be read, and one thin subclass per format
 * that only supplies its display name. Each subclass passes its file name or file names, date
 * range and target program straight to BankImportalo through one of the two base constructors.
 * Reading always throws NotSupportedException, with a message that carries the display name.
 * Importal returns importDataTable without adding anything to it.
 */
using System;
using System.Data;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// Olyan bankkivonat-formátum, amelynek a felépítését sem a program, sem nyilvános szabvány nem
    /// írja le, ezért nem olvasható be: a beolvasás ezt közli a felhasználóval.
    /// </summary>
    public abstract class NemTamogatottImportalo : BankImportalo
    {
        /// <summary>
        /// Display name of the format, used only in the exception message.
        /// </summary>
        private readonly string formatum;

        /// <summary>
        /// Single-file constructor, used by most formats here.
        /// </summary>
        protected NemTamogatottImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram, string formatum)
            : base(fajlnev, tol, ig, kulsoProgram)
        {
            this.formatum = formatum;
        }

        /// <summary>
        /// Multi-file constructor, for formats whose statement comes as several files.
        /// </summary>
        protected NemTamogatottImportalo(string[] fajlnevek, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram, string formatum)
            : base(fajlnevek, tol, ig, kulsoProgram)
        {
            this.formatum = formatum;
        }

        /// <summary>
        /// Always throws, so no item is ever read into importDataTable.
        /// </summary>
        public override void BeolvasImportFajl()
        {
            throw new NotSupportedException($"A(z) {formatum} formátumú bankkivonat beolvasása ebben a programváltozatban nem lehetséges!");
        }

        /// <summary>
        /// Returns importDataTable as the base class left it; no rows are added here.
        /// </summary>
        public override DataTable Importal()
        {
            return importDataTable;
        }
    }

    public class OtpXlsImportalo : NemTamogatottImportalo
    {
        /// <summary>
        /// The last base argument is the format name that appears in the exception message.
        /// </summary>
        public OtpXlsImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "OTP Electra (xls)") { }
    }

    public class BudapestBankCsvImportalo : NemTamogatottImportalo
    {
        public BudapestBankCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "MKB (volt Budapest Bank csv)") { }
    }

    public class MkbCsvImportalo : NemTamogatottImportalo
    {
        public MkbCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "MKB (csv)") { }
    }

    public class UniCreditSpectraNetCsvImportalo : NemTamogatottImportalo
    {
        public UniCreditSpectraNetCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "UniCredit SpectraNet (csv)") { }
    }

    public class RaiffeisenCsvImportalo : NemTamogatottImportalo
    {
        public RaiffeisenCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Raiffeisen (csv)") { }
    }

    public class MkbStmImportalo : NemTamogatottImportalo
    {
        public MkbStmImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "MKB (STM)") { }
    }

    public class MagnetXlsImportalo : NemTamogatottImportalo
    {
        public MagnetXlsImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Magnet Bank (xls)") { }
    }

    public class PolgariBankXmlImportalo : NemTamogatottImportalo
    {
        public PolgariBankXmlImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Polgári Bank (xml)") { }
    }

    public class OfszCsvImportalo : NemTamogatottImportalo
    {
        public OfszCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Országos Fizetési Szolgáltató (csv)") { }
    }

    public class TakarekbankStmImporter : NemTamogatottImportalo
    {
        /// <summary>
        /// Takes an array of file names and so uses the multi-file base constructor.
        /// </summary>
        public TakarekbankStmImporter(string[] fajlnevek, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnevek, tol, ig, kulsoProgram, "Takarékbank Netbank (STM)") { }
    }

    public class CibBusinessTerminalXlsImportalo : NemTamogatottImportalo
    {
        public CibBusinessTerminalXlsImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "CIB Business Terminál (xls)") { }
    }

    public class BudapestBankTerminalCsvImportalo : NemTamogatottImportalo
    {
        /// <summary>
        /// Also takes an array of file names, like the one above.
        /// </summary>
        public BudapestBankTerminalCsvImportalo(string[] fajlnevek, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnevek, tol, ig, kulsoProgram, "Budapest Bank terminál (csv)") { }
    }

    public class TransferWiseImporter : NemTamogatottImportalo
    {
        public TransferWiseImporter(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Transferwise (csv)") { }
    }

    public class BarionImportalo : NemTamogatottImportalo
    {
        public BarionImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "Barion (csv)") { }
    }

    public class CibBusinessOnlineCsvImportalo : NemTamogatottImportalo
    {
        public CibBusinessOnlineCsvImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram) : base(fajlnev, tol, ig, kulsoProgram, "CIB Business Online (csv)") { }
    }
}
