/*
 * Holds one record of mutable values with no validation or logic; the empty constructor sets
 * nothing, so each property stays null, zero or DateTime.MinValue until a caller assigns it.
 */
using System;

namespace Konverter
{
    public class Ptgadat
    {
        public Ptgadat()
        {
        }

        public string ApSzam { get; set; }

        /// <summary>
        /// This counter is a double, while every amount below is a decimal.
        /// </summary>
        public double ZarasSorszam { get; set; }

        public DateTime Datum { get; set; }

        public decimal NapiForgalom { get; set; }

        public decimal Keszpenz { get; set; }

        public decimal Bankkartya { get; set; }

        public decimal Utalvany { get; set; }

        public decimal Egyeb { get; set; }

        public decimal Kerekites { get; set; }

        /// <summary>
        /// The Bevetel and Korrekcio properties form parallel sets that share the suffixes 5, 18,
        /// 27, Ajt and Tam.
        /// </summary>
        public decimal Bevetel5 { get; set; }

        public decimal Bevetel18 { get; set; }

        public decimal Bevetel27 { get; set; }

        public decimal BevetelAjt { get; set; }

        public decimal BevetelTam { get; set; }

        public decimal Korrekcio5 { get; set; }

        public decimal Korrekcio18 { get; set; }

        public decimal Korrekcio27 { get; set; }

        public decimal KorrekcioAjt { get; set; }

        public decimal KorrekcioTam { get; set; }
    }
}
