/*
 * Reads an Office XML spreadsheet (the SpreadsheetML namespace). BeolvasXmlFajl collects every Row
 * of the first Worksheet as a list of cell texts in document order. Importal drops the first
 * collected row as the header, then reads cells by position. It keeps rows dated between tol and
 * ig whose currency equals Huf and picks the partner columns by the sign of the amount. Positions
 * assume every cell is written out, since cells are not padded to their column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Konverter.Bank.Importalok
{
    public class GranitBankXmlImportalo : BankImportalo
    {
        /// <summary>
        /// Holds one ArrayList of cell strings per spreadsheet row, header included until Importal
        /// removes it.
        /// </summary>
        private List<ArrayList> beolvasottSorok;

        public GranitBankXmlImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {

        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok = BeolvasXmlFajl();
        }

        public override System.Data.DataTable Importal()
        {
            // The list is changed in place, so each further Importal call needs a fresh
            // BeolvasImportFajl first, or it would drop a data row.
            beolvasottSorok.RemoveAt(0);

            int szamlalo = 0;
            foreach (var bankiTetel in beolvasottSorok)
            {
                // DateTime.Parse uses the current culture and throws on a bad date, so every added
                // row has a date and the first column is always false.
                DateTime datum = DateTime.Parse(bankiTetel[4].ToString());
                string deviza = bankiTetel[2].ToString();

                if ((datum >= tol) && (datum <= ig) && (deviza == Huf))
                {

                    if (szamlalo++ == 5 && DemoUzemmod)
                        break;

                    // Dots become commas before double.Parse with the current culture. Where comma
                    // is the decimal separator, "1234.5" is read as 1234.5 and rounds to 1235.
                    double osszeg = Math.Round(double.Parse(bankiTetel[1].ToString().Replace(".", ",")), MidpointRounding.AwayFromZero);
                    string partnerNev;
                    string partnerSzamlaszam;
                    // Positive amounts take the partner from cells 7 and 8, zero or negative ones
                    // from cells 9 and 10.
                    if (osszeg > 0)
                    {
                        partnerNev = Segedprogramok.CleanString(bankiTetel[7].ToString() ?? "");
                        partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel[8].ToString() ?? "");
                    }
                    else
                    {
                        partnerNev = Segedprogramok.CleanString(bankiTetel[9].ToString() ?? "");
                        partnerSzamlaszam = Segedprogramok.TisztitBankszamlaszam(bankiTetel[10].ToString() ?? "");
                    }

                    string kozlemeny = Segedprogramok.CleanString(bankiTetel[11].ToString());
                    string tranzakcioTipusa = bankiTetel[6].ToString();

                    string konyvNev = GeneralSzoveg(kozlemeny, partnerNev);

                    if (string.IsNullOrWhiteSpace(konyvNev) && !string.IsNullOrWhiteSpace(tranzakcioTipusa))
                    {
                        // Unlike the Erste2 fallback, only the booking text is replaced, and the
                        // notice stays as read.
                        konyvNev = tranzakcioTipusa;
                    }

                    konyvNev = Segedprogramok.SubText(konyvNev, konyveloprogram);
                    importDataTable.Rows.Add(false, datum, partnerNev, partnerSzamlaszam, kozlemeny, osszeg, konyvNev);
                }
            }

            RendezImportDataTable();

            return importDataTable;
        }

        private List<ArrayList> BeolvasXmlFajl()
        {
            XDocument doc;

            // DTDs are ignored and no resolver is set, so DOCTYPE declarations and external
            // references are not processed while loading.
            var beallitasok = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };
            using (XmlReader reader = XmlReader.Create(fajlnev, beallitasok))
            {
                doc = XDocument.Load(reader);
            }

            XNamespace ns = "urn:schemas-microsoft-com:office:spreadsheet";

            // Only the first Worksheet and its Table are read. If either element is absent,
            // Element returns null and the next call throws NullReferenceException.
            var sorok = doc.Root.Element(ns + "Worksheet").Element(ns + "Table").Elements(ns + "Row");

            var cellaSorok = new List<ArrayList>();

            foreach (var sor in sorok)
            {
                ArrayList lista = new ArrayList();
                foreach (var elem in sor.Elements(ns + "Cell"))
                {
                    // elem.Value joins all text inside the Cell, including that of its Data child.
                    lista.Add(elem.Value);
                }
                cellaSorok.Add(lista);
            }

            return cellaSorok;
        }

    }
}
