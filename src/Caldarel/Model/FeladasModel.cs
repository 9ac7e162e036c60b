/*
 * Supports posting invoices to the accounting program: it marks processed invoices, checks that
 * the requested journals exist in the accounting program's journal DBF table, and builds the
 * header (Felnf) and line (Felnt) records of a posting. The invoice list and the data taken over
 * from the books are set only by the four-argument constructor, so
 * BeallitSzamlakAllapotatFeldolgozottra needs that one; the journal check needs only the company
 * and the DBF reader.
 */
namespace Konverter.Caldarel.Model
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Konverter.Entities;

    public class FeladasModel
    {
        protected SzamlaSortableBindingList szamlak;
        protected KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;
        protected IDbfOlvaso dbfOlvaso;

        public Ceg Ceg { get; set; }

        public FeladasModel(Ceg ceg, IDbfOlvaso dbfOlvaso)
        {
            this.Ceg = ceg;
            this.dbfOlvaso = dbfOlvaso;
        }

        public FeladasModel(Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, IDbfOlvaso dbfOlvaso)
        {
            this.Ceg = ceg;
            this.szamlak = szamlak;
            this.konyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
            this.dbfOlvaso = dbfOlvaso;
        }

        /// <summary>
        /// Marks each invoice that is not skipped and has linked CaldarelAdat as processed, then
        /// saves everything in one SaveChanges call; the other invoices keep their state.
        /// </summary>
        public void BeallitSzamlakAllapotatFeldolgozottra()
        {
            foreach (var szamla in szamlak)
            {
                if (!szamla.Kihagyva && szamla.CaldarelAdat != null)
                {
                    szamla.CaldarelAdat.Allapot = CaldarelAdatAllapot.Feldolgozott;
                }
            }

            KonverterContext.GetDb().SaveChanges();
        }

        /// <summary>
        /// Returns true when at least one requested journal has no row in the DBF table, and sets
        /// uzenet to a singular or plural message listing them; for Ujegysz it returns false
        /// without reading any file. E.g. naplok {"V", "B"} with only "V" in the table gives true
        /// and a singular message naming "B"; an empty naplok gives false and an empty message.
        /// </summary>
        public bool VannakRogzitetlenNaplokKonyvelesben(out string uzenet, string[] naplok)
        {
            uzenet = string.Empty;

            if(Ceg.Konyveloprogram == KulsoProgramTipus.Ujegysz)
            {
                return false;
            }

            DataTable naploDbfTable = dbfOlvaso.BeolvasNaploDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, Ceg.Konyveloprogram);
            bool hianyzoNaploVan = false;
            List<string> hianyzoNaplok = new List<string>();

            // olyan napló, amihez nincs rögzítve konyveléseim programban
            foreach (var naplo in naplok)
            {
                // The comparison with the "naplo" column is exact and case-sensitive; a missing
                // journal given twice is listed twice.
                if (!naploDbfTable.AsEnumerable().Any(x => naplo == x.Field<string>("naplo")))
                {
                    hianyzoNaploVan = true;
                    hianyzoNaplok.Add(naplo);
                }
            }

            var tobbNaploHianyzik = hianyzoNaplok.Count > 1;

            if (hianyzoNaploVan && tobbNaploHianyzik)
            {
                uzenet =
                    "Az alábbi naplók nincsenek rögzítve a könyvelőprogramban:\n" +
                    string.Join(", ", hianyzoNaplok) +
                    "\n\nKérem, ellenőrizze a beállításokat! Amennyiben az itt megadott naplók helyesek, akkor rögzítse a hiányzó naplókat a könyvelésben!";
            }
            else if (hianyzoNaploVan && !tobbNaploHianyzik)
            {
                uzenet =
                    "Az alábbi napló nincs rögzítve a könyvelőprogramban:\n" +
                    string.Join(", ", hianyzoNaplok) +
                    "\n\nKérem, ellenőrizze a beállításokat! Amennyiben az itt megadott napló helyes, akkor rögzítse a hiányzó naplót a könyvelésben!";
            }

            return hianyzoNaploVan;
        }

        /// <summary>
        /// Bizev is the last two digits of the issue year (2024 gives "24"), while Honap and Bizdat
        /// are the zero-padded month and day; korrekciosTetel sets both Afa132 and M65kjel.
        /// </summary>
        protected Felnf LetrehozFelnfElem(Szamla szamla, string naplo, int sorszam, string szoveg, bool kimenoSzamla, bool korrekciosTetel = false, bool kellKataJeloles = false)
        {
            return new Felnf()
            {
                Naplo = naplo,
                Sorszam = sorszam.ToString(),
                Bizev = szamla.KibocsatasDatuma.Year.ToString().Substring(2, 2),
                Honap = szamla.KibocsatasDatuma.ToString("MM"),
                Bizdat = szamla.KibocsatasDatuma.ToString("dd"),
                Bizszam = szamla.Sorszam,
                Szoveg = szoveg,
                Teljdat = szamla.TeljesitesDatuma,
                Afakotd = szamla.Analitika.AfaKotelezettsegDatuma,
                Kszteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Nfvsz = Segedprogramok.GeneralNfvsz(szamla.Partnerkod, kimenoSzamla),
                Afa132 = korrekciosTetel,
                M65kjel = korrekciosTetel,
                Nfkatas = kellKataJeloles
            };
        }

        /// <summary>
        /// Copies one posting line; any TK value other than TK.T is written as "K".
        /// </summary>
        protected Felnt LetrehozFelntElem(Kontirozas.Tetel item, string naplo, int sorszam)
        {
            return new Felnt()
            {
                Naplo = naplo,
                Sorszam = sorszam.ToString(),
                TK = item.TK == TK.T ? "T" : "K",
                Fokszam = item.FokonyviSzam,
                Ossz = item.Osszeg,
                Alapafa = item.AfaIrany,
                Afagykod = item.AfaGyujto,
                Afakod = item.AfaKulcs,
                Gyujto = item.Gyujto
            };
        }
    }
}
