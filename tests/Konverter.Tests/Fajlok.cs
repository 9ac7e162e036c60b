/*
 * Creates throwaway input files for the tests in the system temp folder: a text file in a chosen
 * encoding, or a one-sheet .xls workbook built with NPOI. Each call builds a GUID-based name with
 * the konverter_ prefix, so separate calls never collide, and returns the full path; no method
 * here deletes the files.
 */
using System;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;

namespace Konverter.Tests
{
    /// <summary>Tesztsegéd: a tesztek bemeneti fájljai az ideiglenes mappában.</summary>
    internal static class Fajlok
    {
        public static string Szoveg(string tartalom, Encoding kodolas, string kiterjesztes = ".csv")
        {
            var fajl = Path.Combine(Path.GetTempPath(), "konverter_" + Guid.NewGuid().ToString("N") + kiterjesztes);
            File.WriteAllText(fajl, tartalom, kodolas);
            return fajl;
        }

        /// <summary>.xls munkafüzet egy munkalappal; a sorok a megadott sortól kezdődnek (0-tól), a dátumok dátum formátumúak.</summary>
        public static string Xls(string lapnev, int elsoSor, params object[][] sorok)
        {
            var munkafuzet = new HSSFWorkbook();
            var lap = munkafuzet.CreateSheet(lapnev);
            var datumStilus = munkafuzet.CreateCellStyle();
            datumStilus.DataFormat = munkafuzet.CreateDataFormat().GetFormat("yyyy.mm.dd");
            for (var s = 0; s < sorok.Length; s++)
            {
                // Rows are offset by elsoSor, so with elsoSor 2 the first array becomes sheet row
                // 2, the third row, and the rows above it stay empty.
                var sor = lap.CreateRow(elsoSor + s);
                for (var o = 0; o < sorok[s].Length; o++)
                {
                    switch (sorok[s][o])
                    {
                        case null: break;
                        case string szoveg: sor.CreateCell(o).SetCellValue(szoveg); break;
                        case DateTime datum: var cella = sor.CreateCell(o); cella.SetCellValue(datum); cella.CellStyle = datumStilus; break;
                        default: sor.CreateCell(o).SetCellValue(Convert.ToDouble(sorok[s][o])); break;
                    }
                }
            }
            var fajl = Path.Combine(Path.GetTempPath(), "konverter_" + Guid.NewGuid().ToString("N") + ".xls");
            using (var stream = File.Create(fajl)) { munkafuzet.Write(stream); }
            return fajl;
        }
    }
}
