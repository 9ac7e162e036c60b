using System;
using System.Data;
using System.Data.OleDb;
using static Konverter.Segedprogramok;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// Reads the KH Excel export through the Jet OLE DB provider and keeps only forint items.
    /// </summary>
    public class KHXlsImportalo : BankImportalo
    {
        DataTable beolvasottSorok;

        public KHXlsImportalo(
            string fajlnev,
            DateTime tol,
            DateTime ig,
            KulsoProgramTipus kulsoProgram
            )
            : base(fajlnev, tol, ig, kulsoProgram)
        { }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasXlsFajl();
        }

        public override DataTable Importal()
        {
            int i = 0;

            foreach (DataRow row in beolvasottSorok.Rows)
            {
                DateTime? konyvelesDatuma = null;
                // Field<DateTime> throws InvalidCastException on DBNull or non-date content, so an
                // empty or text cell leaves the date null.
                try { konyvelesDatuma = row.Field<DateTime>("Könyvelés dátuma"); }
                catch (InvalidCastException) { }

                string valuta = row.Field<string>("Összeg devizaneme");

                // Ha a könyvelés dátuma null, akkor csak akkor dolgozza fel, ha forintos tételről van szó.
                if (konyvelesDatuma == null && valuta != Huf) continue;

                // Both bounds are inclusive. Undated forint rows are kept whatever the range.
                if ((konyvelesDatuma == null || konyvelesDatuma >= tol && konyvelesDatuma <= ig) && valuta == Huf)
                {
                    // i counts accepted rows only. Values 0 to 4 pass, so demo mode keeps exactly
                    // five rows.
                    if (i++ == BeolvashatoSorokSzamaDemoUzemmodban && DemoUzemmod) break;

                    string partnerNeve = CleanString(row.Field<string>("Partner elnevezése") ?? string.Empty);
                    string bankszamlaszam = TisztitBankszamlaszam(row.Field<string>("Partner számla") ?? string.Empty);
                    string kozlemeny = CleanString(row.Field<string>("Közlemény") ?? string.Empty);
                    // Rounds to whole forints, with halves away from zero: 1234.5 becomes 1235 and
                    // -1234.5 becomes -1235.
                    double osszeg = Math.Round(row.Field<double>("Összeg"), MidpointRounding.AwayFromZero);
                    string szoveg = SubText(GeneralSzoveg(kozlemeny, partnerNeve), this.konyveloprogram);

                    // Seven values for nine columns, so Ellenszamla and Gyujto take their
                    // empty-string defaults.
                    importDataTable.Rows.Add(new object[] {
                        !konyvelesDatuma.HasValue, // Ha nem volt könyvelés dátuma, akkor NemKerulFeladasba legyen!
                        konyvelesDatuma,
                        partnerNeve,
                        bankszamlaszam,
                        kozlemeny,
                        osszeg,
                        szoveg,
                    });
                }
            }

            RendezImportDataTable();

            return importDataTable;
        }

        /// <summary>
        /// Reads only the first sheet the schema lists. HDR=YES takes the first row as column
        /// names, and IMEX=1 reads mixed-type columns as text.
        /// </summary>
        DataTable BeolvasXlsFajl()
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            builder.DataSource = fajlnev;
            // Jet 4.0 opens only .xls files and runs only in a 32-bit process.
            builder.Provider = "Microsoft.Jet.OLEDB.4.0";
            builder.Add("Extended Properties", "Excel 8.0;HDR=YES;IMEX=1");

            DataTable cellak = new DataTable();
            using (OleDbConnection openCon = new OleDbConnection())
            {
                openCon.ConnectionString = builder.ConnectionString;
                openCon.Open();

                DataTable excelSchema = openCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                string sheetName = excelSchema.Rows[0]["TABLE_NAME"].ToString();

                using (OleDbCommand command = openCon.CreateCommand())
                {
                    // Header texts must match these names exactly, or the query fails.
                    command.CommandText = "SELECT [Könyvelés dátuma], [Összeg devizaneme], [Partner elnevezése], [Partner számla], Közlemény, Összeg FROM [" + sheetName + "]";

                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(cellak);
                    }
                }
            }

            return cellak;
        }
    }
}
