/*
 * Holds fixed settings as static fields. These cover file names, text field lengths, the online
 * invoice service base address with relative resource paths for two API versions, VAT rate and VAT
 * collector codes, ledger account codes, payment method names and a starter set of bank rules.
 * Each value is a string, a string array or an int set in a static initialiser.
 * MintaBankiFeltetelek is the only method, and it builds a fresh list on each call.
 */
using System.Collections.Generic;
using Konverter.Bank;
using Konverter.Entities;

namespace Konverter.Core
{
    public class Configurations
    {
        /// <summary>
        /// Bare file names with no directory part.
        /// </summary>
        public static readonly string LICENC_FILE_NAME = "fs.dat";
        public static readonly string DATABASE_FILE_NAME = "KonverterDb.sdf";
        public static readonly string CHANGES_FILE_NAME = "valtozasok.doc";
        /// <summary>
        /// Text field limits: 25 for the Ujegyke variant and 40 for Wujegyke. FieldsLength keeps
        /// separate, larger limits for the VSZNEV field.
        /// </summary>
        public static readonly int UJEGYKE_TEXT_FIELD_LENGTH = 25;
        public static readonly int WUJEGYKE_TEXT_FIELD_LENGTH = 40;


        /// <summary>
        /// The test or live endpoint is picked once, when the class is first used, so changing the
        /// switch at run time has no effect on this URL. The App.config "NavAlapUrl" setting, when
        /// present, points it elsewhere (for example at the stand-in server, see README).
        /// </summary>
        public static readonly string NAV_ALAP_URL = System.Configuration.ConfigurationManager.AppSettings["NavAlapUrl"]
            ?? (Program.KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ ? "https://api-test.onlineszamla.nav.gov.hu/" : "https://api.onlineszamla.nav.gov.hu/");

        /// <summary>
        /// These paths carry no leading slash, and both built-in base addresses end in one, so
        /// joining them as plain strings gives a full resource address. A NavAlapUrl value in
        /// App.config without a trailing slash would not join correctly that way.
        /// </summary>
        public static readonly string TOKEN_EXCHANGE_RESOURCE_V2 = "invoiceService/v2/tokenExchange";
        public static readonly string QUERY_INVOICE_DIGEST_RESOURCE_V2 = "invoiceService/v2/queryInvoiceDigest";
        public static readonly string QUERY_INVOICE_DATA_RESOURCE_V2 = "invoiceService/v2/queryInvoiceData";

        /// <summary>
        /// The v3 paths differ from the v2 paths only in the version segment, so a call's API
        /// version is decided by which field it uses.
        /// </summary>
        public static readonly string TOKEN_EXCHANGE_RESOURCE_V3 = "invoiceService/v3/tokenExchange";
        public static readonly string QUERY_INVOICE_DIGEST_RESOURCE_V3 = "invoiceService/v3/queryInvoiceDigest";
        public static readonly string QUERY_INVOICE_DATA_RESOURCE_V3 = "invoiceService/v3/queryInvoiceData";


		/// <summary>
		/// VAT rates are stored as text codes, not numbers. 05 and 07 keep a leading zero while the
		/// zero rate is a single 0, and FA is not numeric, so a value such as 5 would not equal
		/// AFA_KULCS_05.
		/// </summary>
		public static readonly string AFA_KULCS_27 = "27";
		public static readonly string AFA_KULCS_18 = "18";
		public static readonly string AFA_KULCS_05 = "05";
		public static readonly string AFA_KULCS_07 = "07";
		public static readonly string AFA_KULCS_12 = "12";
		public static readonly string AFA_KULCS_20 = "20";
		public static readonly string AFA_KULCS_25 = "25";
		public static readonly string AFA_KULCS_FA = "FA";
		public static readonly string AFA_KULCS_0  = "0";


        /// <summary>
        /// Fifteen names in a fixed order. Entries include spaces, accented letters and one
        /// abbreviation, so any matching against them needs the exact spelling.
        /// </summary>
        public static readonly string[] PAYMENT_METHODS = new string[] { "inkasszó", "átutalás", "csekk", "készpénz", "utánvét", "hitelkártya", "kompenzáció", "egyéb",
                                                                "bankkártya", "halasztott kp.", "PayPal", "Barion", "SZÉP kártya", "utalvány", "barter" };

        /// <summary>
        /// Returns a new list on each call, so a caller can change or keep it without affecting
        /// later calls. Each rule pairs a column, a match action and a transaction direction with a
        /// value and the ledger account to book to. ReplacementText is set on some rules only and
        /// left at its default on the rest.
        /// </summary>
        public static ICollection<BankiFeltetel> MintaBankiFeltetelek()
        {
            // Every rule is Terheles except the kamat rule, which is Jovarias. bankköltség is the
            // only rule using Egyenlo instead of Tartalmazza. The Efo közteher and Belföldi
            // gépjárműadó account-number rules share ledger account 46316. Text values are
            // lowercase, while several ReplacementText values are capitalised.
            return new List<BankiFeltetel> {
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.KOZLEMENY, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "munkabér", LedgerAccount = "471"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.KOZLEMENY, Action = MuveletTipus.Egyenlo, TransactionType = TranzakcioTipus.Terheles, Value = "bankköltség", LedgerAccount = "535"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "iparűzési adó", LedgerAccount = "4691"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "telekadó", LedgerAccount = "4692"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "építményadó", LedgerAccount = "4693"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "gépjárműadó", LedgerAccount = "4695", ReplacementText="Gépjárműadó"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "iparkamara", LedgerAccount = "5298", ReplacementText="Kamarai hozzájárulás"},

                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001076019", LedgerAccount = "4611", ReplacementText="NAV Társasági adó"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056353", LedgerAccount = "4649", ReplacementText="NAV SZJA (103)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001076868", LedgerAccount = "4668", ReplacementText="NAV Áfa"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056229", LedgerAccount = "47359", ReplacementText="NAV Egészségbizt. Alap (124)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056243", LedgerAccount = "4731", ReplacementText="NAV Táppénz-hozzájárulás"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056212", LedgerAccount = "463019", ReplacementText="NAV Eho (152)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056061", LedgerAccount = "46308", ReplacementText="NAV Szakképzési hozzájárulás"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001076064", LedgerAccount = "46313", ReplacementText="NAV Eljárási illeték"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006057763", LedgerAccount = "46316", ReplacementText="NAV Efo közteher"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001076167", LedgerAccount = "46306", ReplacementText="NAV Cégautóadó"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055912", LedgerAccount = "463029", ReplacementText="NAV Szociális hj. adó"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001076356", LedgerAccount = "4612", ReplacementText="NAV Kisvállalati adó"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055950", LedgerAccount = "4629", ReplacementText="NAV SZJA (290)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055974", LedgerAccount = "47339", ReplacementText="NAV Nyugdíjbizt. Alap"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055981", LedgerAccount = "47349", ReplacementText="NAV Egészségbizt. és munkaerő-p. jár."},

                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.KOZLEMENY, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "osztalék", LedgerAccount = "4752"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.KOZLEMENY, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Jovarias, Value = "kamat", LedgerAccount = "9748"},

                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055819", LedgerAccount = "4737", ReplacementText="NAV Tb-járulék (407)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055802", LedgerAccount = "4736", ReplacementText="NAV Tb-járulék (406)"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006055826", LedgerAccount = "4738", ReplacementText="NAV Eü-i szolgáltatási járulék"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "végrehajtó", LedgerAccount = "4762"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200006056281", LedgerAccount = "46304", ReplacementText="NAV Rehabilitációs hozzájárulás"},
                new BankiFeltetel { ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM, Action = MuveletTipus.Tartalmazza, TransactionType = TranzakcioTipus.Terheles, Value = "1003200001079160", LedgerAccount = "46316", ReplacementText="NAV Belföldi gépjárműadó"}
            };
        }

		/// <summary>
		/// General ledger account codes, kept as strings like the LedgerAccount values of the bank
		/// rules above.
		/// </summary>
		public static readonly string DOMESTIC_SUPPLIERS_IN_HUF_GLA = "4541";
		public static readonly string DOMESTIC_SUPPLIERS_IN_FOREIGN_CURRENCY_GLA = "4543";
		public static readonly string DEDUCTIBLE_VAT_OF_DOMESTIC_SERVICES_GLA = "46611";
		public static readonly string ROUNDING_DEFFERENCE_GLA = "8699";
		public static readonly string CASH_GLA = "3811";



		/// <summary>
		/// VAT collector codes, held as two-digit strings like the other codes in this class.
		/// </summary>
		public static readonly string AFAGYUJTO_KOD_66 = "66";
		public static readonly string AFAGYUJTO_KOD_65 = "65";
		public static readonly string AFAGYUJTO_KOD_64 = "64";
		public static readonly string AFAGYUJTO_KOD_72 = "72";
		public static readonly string AFAGYUJTO_KOD_73 = "73";
		public static readonly string AFAGYUJTO_KOD_75 = "75";
		public static readonly string AFAGYUJTO_KOD_29 = "29";
    }
}
