/*
 * Shared base for bank statement importers. A subclass loads its file in BeolvasImportFajl, and
 * then Importal filters the loaded rows into importDataTable and returns it, so BeolvasImportFajl
 * must run first. Either constructor rejects a null file argument and builds the same nine-column
 * result table, so every importer fills one common layout. RendezImportDataTable swaps that table
 * for a date-sorted copy. BeolvasCsvFajl splits a delimited file into field arrays. GeneralSzoveg
 * builds the text column from the narrative and partner name, following SzovegmezoKepzesmod.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using static Konverter.Segedprogramok;

namespace Konverter.Bank.Importalok
{
    public abstract class BankImportalo
    {
        #region Public oszlopnevek
        public static string IS_NOT_EXPORT_COLUMN_NAME = "NemKerulFeladasba";
        public static string DATE_COLUMN_NAME = "Datum";
        public static string PARTNER_NAME_COLUMN_NAME = "PartnerNeve";
        public static readonly string BANK_ACCOUNT_NUMBER_COLUMN_NAME = "Bankszamlaszam";
        public static readonly string NARRATIVE_COLUMN_NAME = "Kozlemeny";
        public static readonly string AMOUNT_COLUMN_NAME = "Osszeg";
        public static readonly string TEXT_COLUMN_NAME = "Szoveg";
        public static readonly string CONTRA_ACCOUNT_COLUMN_NAME = "Ellenszamla";
        public static readonly string ACCOUNTING_COLLECTOR_COLUMN_NAME = "Gyujto";
        #endregion

        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Protected tagváltozók
        /// <summary>
        /// Set only by the single-file constructor; BeolvasCsvFajl and the spreadsheet reader read
        /// this one.
        /// </summary>
        protected string fajlnev;
        /// <summary>
        /// Set only by the array constructor, which leaves fajlnev null.
        /// </summary>
        protected string[] fajlnevek;
        protected readonly KulsoProgramTipus konyveloprogram;
        /// <summary>
        /// tol and ig form the inclusive date range the shown importers test each dated row
        /// against.
        /// </summary>
        protected readonly DateTime tol;
        protected readonly DateTime ig;
        protected DataTable importDataTable;
        /// <summary>
        /// In demo mode the shown importers break when the counter reaches this value, so exactly 5
        /// rows get added.
        /// </summary>
        protected const int BeolvashatoSorokSzamaDemoUzemmodban = 5;
        /// <summary>
        /// The shown importers keep a row only when its currency text equals this code exactly.
        /// </summary>
        protected const string Huf = "HUF";
        #endregion

        #region Property-k
        /// <summary>
        /// Stays false unless a subclass sets or overrides it; it pairs with Bankszamlaszamok,
        /// whose default result is empty.
        /// </summary>
        public virtual bool TobbBankszamlaszamKezeles { get; protected set; }
        public string KivalasztottBankszamlaszam { protected get; set; }
        public bool DemoUzemmod { protected get; set; }
        public SzovegmezoKepzesmod SzovegmezoKepzesmod { protected get; set; }
        public Encoding KarakterKodolas { get; set; }
        #endregion

        #region Konstruktorok
        public BankImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus konyveloprogram)
        {
            // The throw expression rejects null before any field is set, so the table is never
            // built for a null name.
            this.fajlnev = fajlnev ?? throw new ArgumentNullException(nameof(fajlnev));
            this.tol = tol;
            this.ig = ig;
            this.konyveloprogram = konyveloprogram;

            // The table exists from construction on, so Importal can add rows without any setup of
            // its own.
            InicializalImportDataTable();
        }

        public BankImportalo(string[] fajlnevek, DateTime tol, DateTime ig, KulsoProgramTipus konyveloprogram)
        {
            this.fajlnevek = fajlnevek ?? throw new ArgumentNullException(nameof(fajlnevek));
            this.tol = tol;
            this.ig = ig;
            this.konyveloprogram = konyveloprogram;

            InicializalImportDataTable();
        }
        #endregion

        #region Saját accesszorok
        public abstract void BeolvasImportFajl();

        public abstract DataTable Importal();

        /// <summary>
        /// The default returns a new empty list on each call; an importer must override it to
        /// report accounts.
        /// </summary>
        public virtual List<string> Bankszamlaszamok()
        {
            return new List<string>();
        }
        #endregion

        #region Protected metódusok
        protected void RendezImportDataTable()
        {
            // Setting Sort and then calling ToTable builds a new DataTable in ascending date
            // order, so importDataTable is replaced, not reordered in place. Rows with no date
            // sort first.
            DataView dataView = importDataTable.DefaultView;
            dataView.Sort = DATE_COLUMN_NAME + " ASC";
            importDataTable = dataView.ToTable();
        }

        /// <summary>
        /// Returns one string array per parsed line of fajlnev, header lines included, so callers
        /// index fields by position. A null encoding falls back to UTF-8.
        /// </summary>
        protected List<string[]> BeolvasCsvFajl(string delimiter, Encoding encoding = null, bool hasFieldsEnclosedInQuotes = false)
        {
            encoding = encoding ?? Encoding.UTF8;

            List<string[]> beolvasottSorok = new List<string[]>();
            // The using block closes the file even when ReadFields throws on a malformed line.
            using (TextFieldParser textFieldParser = new TextFieldParser(fajlnev, encoding))
            {
                while (!textFieldParser.EndOfData)
                {
                    textFieldParser.Delimiters = new string[] { delimiter };
                    textFieldParser.HasFieldsEnclosedInQuotes = hasFieldsEnclosedInQuotes;
                    string[] beolvasottSor = textFieldParser.ReadFields();
                    beolvasottSorok.Add(beolvasottSor);
                }
            }

            return beolvasottSorok;
        }

        /// <summary>
        /// Whitespace-only input counts as empty, and the mode is checked only when both parts are
        /// present. For narrative "INV 5" and partner "ABC", the default gives "INV 5;ABC",
        /// Kozlemeny gives "INV 5;", Partnernev gives "ABC", and the space mode gives "INV 5 ABC".
        /// With an empty partner the result is "INV 5;", with an empty narrative it is "ABC", and
        /// with both empty it is "".
        /// </summary>
        protected string GeneralSzoveg(string kozlemeny, string partnernev)
        {
            return  
                // Ha közlemény és partnernév nem üres:
                (!string.IsNullOrWhiteSpace(kozlemeny) && !string.IsNullOrWhiteSpace(partnernev)) ?
                    // "Beállítás/Import-export-afa/Célrendszer beállítása/Szövegmező képzésének módja"
                    (SzovegmezoKepzesmod == SzovegmezoKepzesmod.Kozlemeny) ?
                        // 'Csak a közlemény jelenik meg. Pontosvessző a végén.'
                        kozlemeny + ";" : (SzovegmezoKepzesmod == SzovegmezoKepzesmod.Partnernev) ?
                            // 'Csak a partner neve jelenik meg. Pontosvessző nélkül.'
                            partnernev ?? "" : (SzovegmezoKepzesmod == SzovegmezoKepzesmod.KozlemenyPluszSzokozPluszPartnernev) ?
                                // 'Közlemény + szóköz + partner neve. Pontosvessző nélkül.'
                                kozlemeny + " " + partnernev :
                                // Alapbeállítás:
                                // 'Közlemény + pontosvessző + partner neve (a pontosvessző csak a két megjelenő szövegmező között jelenik meg!)'
                                kozlemeny + ";" + partnernev :
                // Ha csak a közlemény üres:
                (string.IsNullOrWhiteSpace(kozlemeny) && !string.IsNullOrWhiteSpace(partnernev)) ?
                    // 'Csak a partner neve jelenik meg. Pontosvessző nélkül.'
                    partnernev ?? "" :
                    // Ha csak a partnernév üres:
                    (!string.IsNullOrWhiteSpace(kozlemeny) && string.IsNullOrWhiteSpace(partnernev)) ?
                        // 'Csak a közlemény jelenik meg. Pontosvessző a végén.'
                        kozlemeny + ";" :
                        // Ha a közlemény és a partnernév is üres:
                        string.Empty;
        }
        #endregion

        #region Privát metódusok
        /// <summary>
        /// The column order here is the order of the positional arrays that subclasses pass to
        /// Rows.Add. The shown importers supply seven values, so the contra account and collector
        /// columns take their defaults.
        /// </summary>
        private void InicializalImportDataTable()
        {
            importDataTable = new DataTable();
            importDataTable.Columns.Add(IS_NOT_EXPORT_COLUMN_NAME, typeof(bool));
            importDataTable.Columns.Add(DATE_COLUMN_NAME, typeof(DateTime));
            importDataTable.Columns.Add(PARTNER_NAME_COLUMN_NAME, typeof(string));
            importDataTable.Columns.Add(BANK_ACCOUNT_NUMBER_COLUMN_NAME, typeof(string));
            importDataTable.Columns.Add(NARRATIVE_COLUMN_NAME, typeof(string));
            importDataTable.Columns.Add(AMOUNT_COLUMN_NAME, typeof(decimal));
            importDataTable.Columns.Add(TEXT_COLUMN_NAME, typeof(string));
            importDataTable.Columns.Add(CONTRA_ACCOUNT_COLUMN_NAME, typeof(string));
            importDataTable.Columns.Add(ACCOUNTING_COLLECTOR_COLUMN_NAME, typeof(string));

            // These defaults fill the flag and text columns whenever an added row gives no value
            // for them.
            importDataTable.Columns[IS_NOT_EXPORT_COLUMN_NAME].DefaultValue = false;
            importDataTable.Columns[TEXT_COLUMN_NAME].DefaultValue = string.Empty;
            importDataTable.Columns[CONTRA_ACCOUNT_COLUMN_NAME].DefaultValue = string.Empty;
            importDataTable.Columns[ACCOUNTING_COLLECTOR_COLUMN_NAME].DefaultValue = string.Empty;
        }
        #endregion
    }

}
