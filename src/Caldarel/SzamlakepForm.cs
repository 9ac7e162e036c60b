/*
 * Shows an invoice as a read-only document by filling an embedded TX Text Control template with
 * the invoice's data through mail merge. FrissitSzamlakep is the entry point: it stores the
 * invoice, then either merges its data or loads an empty template when the invoice is not
 * processable. MegjelenitSzamlakep picks the normal or simplified template and builds three
 * DataTables (head, lines, per-VAT-rate summary) into one DataSet. MergeBlocks receives the whole
 * DataSet, then Merge fills the remaining fields from the single head row. The stored invoice
 * later names the PDF written by the save button, which is visible only in test mode, and Escape
 * closes the form.
 */
using Konverter.Properties;
using System;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl;
using static Konverter.Caldarel.SegedProgramok;

namespace Konverter.Caldarel
{
    public partial class SzamlakepForm : Form
    {
        /// <summary>
        /// Used only to record failures of the PDF save.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // adatbázis mező nevek
        private readonly LoadSettings ls;

        /// <summary>
        /// Each constant is both a DataTable column name and the merge field name expected in the
        /// templates, so renaming one means the template field must be renamed too.
        /// </summary>
        private const string SZALLITO_NEV = "supplier_name";
        private const string SZALLITO_IRANYITOSZAM = "supplier_postal_code";
        private const string SZALLITO_TELEPULES = "supplier_city";
        private const string SZALLITO_CIM = "supplier_additional_address_detail";
        private const string SZALLITO_ADOSZAM = "supplier_tax_number";
        private const string SZALLITO_CSOPORT_TAG_ADOSZAM = "supplier_group_member_tax_number";
        private const string SZALLITO_KOZOSSEGI_ADOSZAM = "supplier_community_vat_number";
        private const string SZALLITO_BANKSZAMLASZAM = "supplier_bank_account_number";

        private const string VEVO_NEV = "customer_name";
        private const string VEVO_IRANYITOSZAM = "customer_postal_code";
        private const string VEVO_TELEPULES = "customer_city";
        private const string VEVO_CIM = "customer_additional_address_detail";
        private const string VEVO_ADOSZAM = "customer_tax_number";
        private const string VEVO_CSOPORT_TAG_ADOSZAM = "customer_group_member_tax_number";
        private const string VEVO_KOZOSSEGI_ADOSZAM = "customerCommunityVatNumber";

        private const string TELJESITES_DATUMA = "delivery_date";
        private const string KIBOCSATAS_DATUMA = "issue_date";
        private const string FIZETESI_HATARIDO = "payment_date";
        private const string SZAMVITELI_TELJESITES_DATUMA = "accounting_delivery_date";

        private const string SZAMLA_SORSZAM = "invoice_number";
        private const string FIZETES_MODJA = "payment_method";
        private const string ARFOLYAM = "exchange_rate";
        private const string KISADOZO_JELZESE = "small_business_indicator";
        private const string PENZFORGALMI_ELSZAMOLAS_JELOLESE = "cash_accounting_indicator";

        private const string TETEL_SORSZAMA = "line_number";
        private const string ELOLEG_JELZESE = "advance_indicator";
        private const string TERMEK_MEGNEVEZESE = "line_description";
        private const string MENNYISEG = "quantity";
        private const string MENNYISEGI_EGYSEG = "unit_of_measure";
        private const string TETEL_AFA_MERTEKE = "line_vat_rate";
        private const string EGYSEGAR = "unit_price";
        private const string TETEL_NETTO_OSSZEGE = "line_net_amount";

        /// <summary>
        /// Columns of the summary table, which gets one row per VAT rate.
        /// </summary>
        private const string VAT_KEY_ITEM_COLUMN_NAME = "vat_key_item";
        private const string NET_AMOUNT_ITEM_COLUMN_NAME = "net_amount_item";
        private const string NET_ADVANCE_ITEM_COLUMN_NAME = "net_advance_item";
        private const string VAT_AMOUNT_ITEM_COLUMN_NAME = "vat_amount_item";
        private const string VAT_AMOUNT_HUF_ITEM_COLUMN_NAME = "vat_amount_huf_item";
        private const string GROSS_AMOUNT_ITEM_COLUMN_NAME = "gross_amount_item";

        private const string NETTO_OSSZEG = "net_amount";
        private const string NETTO_ELOLEG = "net_advance";
        private const string AFA_OSSZEG = "vat_amount";
        private const string AFA_OSSZEG_FORINTBAN = "vat_amount_huf";
        private const string BRUTTO_OSSZEG = "gross_amount";

        // adatbázis tábla nevek
        private const string FEJLEC_DATA_TABLE_NEV = "INVOICE_HEAD";

        /// <summary>
        /// The lines and summary table names are what MergeBlocks matches against the templates'
        /// repeating blocks.
        /// </summary>
        private const string INVOICE_LINES_DATA_TABLE_NAME = "INVOICE_LINES";
        private const string OSSZESITES_DATA_TABLE_NEV = "INVOICE_SUMMARY";
        private const string DATUM_FORMATUM = "yyyy-MM-dd";
        /// <summary>
        /// Thousands separator and up to two decimals with no trailing zeros, in the current
        /// culture: 1234567.891 gives "1,234,567.89" with a comma-and-dot culture, 12.5 gives
        /// "12.5", 0 gives "0".
        /// </summary>
        private const string OSSZEG_FORMATUM = "#,0.##";
        /// <summary>
        /// Written into a line's advance column when the item is an advance.
        /// </summary>
        private const string ADVANCE_INDICATOR = "E";
        /// <summary>
        /// Texts written into the head row when the invoice carries the small-business or
        /// cash-accounting flag; otherwise those columns get an empty string.
        /// </summary>
        private const string KISADOZO = "Kisadózó";
        private const string PENZFORGALMI_ELSZAMOLAS = "Pénzforgalmi elszámolás";

        /// <summary>
        /// Last invoice passed to FrissitSzamlakep; null until the first call, which the PDF file
        /// naming checks for.
        /// </summary>
        private Szamla szamla;

        public SzamlakepForm()
        {
            // Must run first, because it creates textControl and btnPdfMentes, which the next
            // lines configure.
            InitializeComponent();
            ls = new LoadSettings
            {
                ApplicationFieldFormat = ApplicationFieldFormat.Heiler | ApplicationFieldFormat.MSWord | ApplicationFieldFormat.MSWordTXFormFields
            };
            textControl.EditMode = TXTextControl.EditMode.ReadAndSelect | TXTextControl.EditMode.ReadOnly;
            // Overrides the designer's Visible = false, so the PDF button appears only when
            // Program.tesztMod is set.
            btnPdfMentes.Visible = Program.tesztMod;
        }

        public void FrissitSzamlakep(Szamla szamla)
        {
            try
            {
                // The control stays hidden while the template loads and merges; if anything
                // throws, the line that shows it again is skipped, so it remains hidden behind the
                // error box.
                textControl.Visible = false;
                // Stored before rendering, so the PDF file name uses this invoice even if
                // rendering fails.
                this.szamla = szamla;
                if (szamla.Feldolgozhato)
                {
                    MegjelenitSzamlakep(szamla);
                }
                else
                {
                    // A non-processable invoice gets a fixed empty template with no merge and no
                    // load settings.
                    textControl.Load(Resources.empty_invoice_template, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
                }
                textControl.Visible = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing is logged here.
                MegjelenitErrorMsgBox(ex.Message);
            }
        }

        private void MegjelenitSzamlakep(Szamla szamla)
        {
            mailMerge.TextComponent = textControl;

            // Any invoice type other than NORMAL uses the simplified template.
            if (szamla.SzamlaTipusa == SzamlaTipusa.NORMAL)
            {
                textControl.Load(Resources.normal_invoice_template, TXTextControl.BinaryStreamType.InternalUnicodeFormat, ls);
            }
            else
            {
                textControl.Load(Resources.simplified_invoice_template, TXTextControl.BinaryStreamType.InternalUnicodeFormat, ls);
            }

            // The tables and DataSet are disposed once merging finishes; the merged text already
            // lives in textControl.
            using (var dtFejlec = new DataTable(FEJLEC_DATA_TABLE_NEV))
            using (var dtOsszesites = new DataTable(OSSZESITES_DATA_TABLE_NEV))
            using (var dtTetelek = new DataTable(INVOICE_LINES_DATA_TABLE_NAME))
            using (var ds = new DataSet())
            {
                // Each Generalxxx call adds its own table to ds, so the head table must be added
                // before the Merge call looks it up by name.
                GeneralFejlec(szamla, dtFejlec, ds);
                GeneralTetelek(szamla, dtTetelek, ds);
                GeneralOsszesito(szamla, dtOsszesites, ds);

                mailMerge.MergeBlocks(ds);
                // The head table holds exactly one row, so fields outside blocks get a single
                // invoice's values.
                mailMerge.Merge(ds.Tables[FEJLEC_DATA_TABLE_NEV], false);
            }
        }

        /// <summary>
        /// Builds the one-row head table; every column is added by name only, so it is a string
        /// column and non-string values such as the 0 below are stored as text.
        /// </summary>
        private void GeneralFejlec(Szamla szamla, DataTable dataTable, DataSet dataSet)
        {
            dataTable.Columns.Add(SZALLITO_NEV);
            dataTable.Columns.Add(SZALLITO_IRANYITOSZAM);
            dataTable.Columns.Add(SZALLITO_TELEPULES);
            dataTable.Columns.Add(SZALLITO_CIM);
            dataTable.Columns.Add(SZALLITO_ADOSZAM);
            dataTable.Columns.Add(SZALLITO_CSOPORT_TAG_ADOSZAM);
            dataTable.Columns.Add(SZALLITO_KOZOSSEGI_ADOSZAM);
            dataTable.Columns.Add(SZALLITO_BANKSZAMLASZAM);

            dataTable.Columns.Add(VEVO_NEV);
            dataTable.Columns.Add(VEVO_IRANYITOSZAM);
            dataTable.Columns.Add(VEVO_TELEPULES);
            dataTable.Columns.Add(VEVO_CIM);
            dataTable.Columns.Add(VEVO_ADOSZAM);
            dataTable.Columns.Add(VEVO_CSOPORT_TAG_ADOSZAM);
            dataTable.Columns.Add(VEVO_KOZOSSEGI_ADOSZAM);

            dataTable.Columns.Add(TELJESITES_DATUMA);
            dataTable.Columns.Add(KIBOCSATAS_DATUMA);
            dataTable.Columns.Add(FIZETESI_HATARIDO);
            dataTable.Columns.Add(SZAMVITELI_TELJESITES_DATUMA);

            dataTable.Columns.Add(SZAMLA_SORSZAM);
            dataTable.Columns.Add(FIZETES_MODJA);
            dataTable.Columns.Add(ARFOLYAM);
            dataTable.Columns.Add(KISADOZO_JELZESE);
            dataTable.Columns.Add(PENZFORGALMI_ELSZAMOLAS_JELOLESE);

            dataTable.Columns.Add(NETTO_OSSZEG);
            dataTable.Columns.Add(NETTO_ELOLEG);
            dataTable.Columns.Add(AFA_OSSZEG);
            dataTable.Columns.Add(AFA_OSSZEG_FORINTBAN);
            dataTable.Columns.Add(BRUTTO_OSSZEG);

            var newRow = dataTable.NewRow();
            newRow[SZALLITO_NEV] = szamla.Szallito.Nev;
            newRow[SZALLITO_IRANYITOSZAM] = szamla.Szallito.Iranyitoszam;
            newRow[SZALLITO_TELEPULES] = szamla.Szallito.Telepules;
            newRow[SZALLITO_CIM] = szamla.Szallito.Cim;
            newRow[SZALLITO_ADOSZAM] = szamla.Szallito.FormazottAdoszam;
            newRow[SZALLITO_CSOPORT_TAG_ADOSZAM] = szamla.Szallito.FormazottCsoportTagAdoszam;
            newRow[SZALLITO_KOZOSSEGI_ADOSZAM] = szamla.Szallito.KozossegiAdoszam;
            newRow[SZALLITO_BANKSZAMLASZAM] = szamla.Szallito.Bankszamlaszam;

            // Without a customer the customer columns remain DBNull.
            if (szamla.Vevo != null)
            {
                newRow[VEVO_NEV] = szamla.Vevo.Nev;
                newRow[VEVO_IRANYITOSZAM] = szamla.Vevo.Iranyitoszam;
                newRow[VEVO_TELEPULES] = szamla.Vevo.Telepules;
                newRow[VEVO_CIM] = szamla.Vevo.Cim;
                newRow[VEVO_ADOSZAM] = szamla.Vevo.FormazottAdoszam;
                newRow[VEVO_CSOPORT_TAG_ADOSZAM] = szamla.Vevo.FormazottCsoportTagAdoszam;
                newRow[VEVO_KOZOSSEGI_ADOSZAM] = szamla.Vevo.KozossegiAdoszam;
            }

            newRow[TELJESITES_DATUMA] = szamla.TeljesitesDatuma.ToString(DATUM_FORMATUM);
            newRow[KIBOCSATAS_DATUMA] = szamla.KibocsatasDatuma.ToString(DATUM_FORMATUM);
            // An empty string is written when the invoice has no payment deadline specified.
            newRow[FIZETESI_HATARIDO] = szamla.FizetesiHataridoSpecifikalva ? szamla.FizetesiHatarido.ToString(DATUM_FORMATUM) : "";
            newRow[SZAMVITELI_TELJESITES_DATUMA] = szamla.SzamviteliTeljesitesDatumaAdatszolgaltatasSzerint?.ToString(DATUM_FORMATUM);

            newRow[SZAMLA_SORSZAM] = szamla.SzamlaSorszam;
            newRow[FIZETES_MODJA] = szamla.FizetesiModAdatszolgaltatasSzerint;
            // "#.##" has no mandatory digit: a rate of 385.4567 gives "385.46 Ft/" followed by the
            // currency, 1 gives "1 Ft/…", and 0.5 gives ".5 Ft/…".
            newRow[ARFOLYAM] = szamla.Arfolyam.ToString("#.##") + " Ft/" + szamla.Devizanem;
            newRow[KISADOZO_JELZESE] = szamla.KisadozoAdatszolgatasSzerint ? KISADOZO : string.Empty;
            newRow[PENZFORGALMI_ELSZAMOLAS_JELOLESE] = szamla.PenzforgalmiElszamolasuAdatszolgaltatasSzerint ? PENZFORGALMI_ELSZAMOLAS : "";

            newRow[NETTO_OSSZEG] = szamla.NettoOsszeg.ToString(OSSZEG_FORMATUM);
            // The net advance total is always written as 0, regardless of advance lines.
            newRow[NETTO_ELOLEG] = 0;
            newRow[AFA_OSSZEG] = szamla.AfaOsszeg.ToString(OSSZEG_FORMATUM);
            newRow[AFA_OSSZEG_FORINTBAN] = szamla.AfaOsszegForintban.ToString(OSSZEG_FORMATUM);
            newRow[BRUTTO_OSSZEG] = szamla.BruttoOsszeg.ToString(OSSZEG_FORMATUM);

            dataTable.Rows.Add(newRow);

            dataSet.Tables.Add(dataTable);
        }

        /// <summary>
        /// Builds the line-item table with one row per entry of szamla.Tetelek, in that order.
        /// </summary>
        private void GeneralTetelek(Szamla szamla, DataTable dataTable, DataSet dataSet)
        {
            dataTable.Columns.Add(TETEL_SORSZAMA);
            dataTable.Columns.Add(ELOLEG_JELZESE);
            dataTable.Columns.Add(TERMEK_MEGNEVEZESE);
            dataTable.Columns.Add(MENNYISEG);
            dataTable.Columns.Add(MENNYISEGI_EGYSEG);
            dataTable.Columns.Add(TETEL_AFA_MERTEKE);
            dataTable.Columns.Add(EGYSEGAR);
            dataTable.Columns.Add(TETEL_NETTO_OSSZEGE);

            foreach (var item in szamla.Tetelek)
            {
                var newRow = dataTable.NewRow();
                newRow[TETEL_SORSZAMA] = item.Sorszam;
                newRow[ELOLEG_JELZESE] = item.Eloleg ? ADVANCE_INDICATOR : string.Empty;
                newRow[TERMEK_MEGNEVEZESE] = item.Megnevezes;
                // Quantity uses the amount format, so 3 shows as "3" and 2.5 as "2.5".
                newRow[MENNYISEG] = item.Mennyiseg.ToString(OSSZEG_FORMATUM);
                newRow[MENNYISEGI_EGYSEG] = item.Mertekegyseg;
                newRow[TETEL_AFA_MERTEKE] = item.Adomertek;
                // Unit price and net amount are nullable; the null-conditional yields null instead
                // of a formatted value when either is absent.
                newRow[EGYSEGAR] = item.Egysegar?.ToString(OSSZEG_FORMATUM);
                newRow[TETEL_NETTO_OSSZEGE] = item.Osszeg?.ToString(OSSZEG_FORMATUM);

                dataTable.Rows.Add(newRow);
            }

            dataSet.Tables.Add(dataTable);
        }

        /// <summary>
        /// Builds the summary table with one row per entry of AfaMertekSzerintiOsszesitesek; each
        /// key is written unchanged into the VAT key column.
        /// </summary>
        private void GeneralOsszesito(Szamla szamla, DataTable dataTable, DataSet dataSet)
        {
            dataTable.Columns.Add(VAT_KEY_ITEM_COLUMN_NAME);
            dataTable.Columns.Add(NET_AMOUNT_ITEM_COLUMN_NAME);
            dataTable.Columns.Add(NET_ADVANCE_ITEM_COLUMN_NAME);
            dataTable.Columns.Add(VAT_AMOUNT_ITEM_COLUMN_NAME);
            dataTable.Columns.Add(VAT_AMOUNT_HUF_ITEM_COLUMN_NAME);
            dataTable.Columns.Add(GROSS_AMOUNT_ITEM_COLUMN_NAME);

            foreach (var item in szamla.AfaMertekSzerintiOsszesitesek)
            {
                var newRow = dataTable.NewRow();
                newRow[VAT_KEY_ITEM_COLUMN_NAME] = item.Key;
                newRow[NET_AMOUNT_ITEM_COLUMN_NAME] = item.Value.NettoOsszesen.ToString(OSSZEG_FORMATUM);
                // As in the head row, the per-rate net advance is always 0.
                newRow[NET_ADVANCE_ITEM_COLUMN_NAME] = 0;
                newRow[VAT_AMOUNT_ITEM_COLUMN_NAME] = item.Value.AfaOsszesen.ToString(OSSZEG_FORMATUM);
                newRow[VAT_AMOUNT_HUF_ITEM_COLUMN_NAME] = item.Value.AfaOsszesenForintban.ToString(OSSZEG_FORMATUM);
                newRow[GROSS_AMOUNT_ITEM_COLUMN_NAME] = item.Value.BruttoOsszesen.ToString(OSSZEG_FORMATUM);

                dataTable.Rows.Add(newRow);
            }

            dataSet.Tables.Add(dataTable);
        }

        /// <summary>
        /// Saves whatever the text control currently shows, merged invoice or empty template, as a
        /// PDF and opens it.
        /// </summary>
        private void BtnPdfMentes_Click(object sender, EventArgs e)
        {
            try
            {
                using (var sfd = new SaveFileDialog())
                {
                    sfd.Filter = "Pdf (*.pdf)|*.pdf";
                    if (szamla != null)
                    {
                        // After trimming, each run of characters other than letters, digits,
                        // underscore, dot and space becomes one hyphen: "INV/12//001" becomes
                        // "INV-12-001".
                        sfd.FileName = Regex.Replace(szamla.SzamlaSorszam.Trim(), "[^A-Za-z0-9_. ]+", "-");
                    }
                    else
                    {
                        sfd.FileName = string.Empty;
                    }
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        textControl.Save(sfd.FileName, StreamType.AdobePDF);
                        // Opens the saved file with the application the shell associates with it.
                        Process.Start(sfd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures of the dialog, the save or the opening are only logged; the user sees
                // no message.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Escape closes the form and returning true marks the key as handled; every other key goes
        /// through normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
