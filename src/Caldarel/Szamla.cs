using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Konverter.Caldarel
{
    /// <summary>
    /// Feldolgozásra váró NAV számla a könyveléshez szükséges adataival.
    /// </summary>
    public class Szamla
    {
        public string Sorszam { get; set; }
        public string Partnerkod { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public DateTime? TeljesitesDatuma { get; set; }
        /// <summary>A felhasználó által a feladásból kihagyott számla.</summary>
        public bool Kihagyva { get; set; }
        /// <summary>Az adatbázisban tárolt letöltött számla.</summary>
        public CaldarelAdatAlap CaldarelAdat { get; set; }
        public Analitika Analitika { get; set; } = new Analitika();
        public Kontirozas Kontirozas { get; set; } = new Kontirozas();
    }

    /// <summary>
    /// A számla analitikai adatai.
    /// </summary>
    public class Analitika
    {
        public DateTime? AfaKotelezettsegDatuma { get; set; }
        public DateTime? SzamviteliTeljesitesDatuma { get; set; }
    }

    /// <summary>
    /// A számla kontírozása: a könyvelési tétel sorai.
    /// </summary>
    public class Kontirozas
    {
        public List<Tetel> Tetelek { get; } = new List<Tetel>();

        public class Tetel
        {
            public TK TK { get; set; }
            public string FokonyviSzam { get; set; }
            public decimal Osszeg { get; set; }
            public string AfaIrany { get; set; }
            public string AfaKulcs { get; set; }
            public string AfaGyujto { get; set; }
            public string Gyujto { get; set; }
        }
    }

    public class SzamlaSortableBindingList : BindingList<Szamla>
    {
    }

    /// <summary>
    /// A könyvelő programból átvett adatok: sorszámok, szállítók, vevők, főkönyvi számok és a
    /// már könyvelt számlák táblái, a cég könyvtárából a DbfOlvasóval betöltve.
    /// </summary>
    public class KonyvelesbolAtvettAdatok
    {
        public KonyvelesbolAtvettAdatok(string konyvtar, IDbfOlvaso dbfOlvaso)
        {
            SorszamDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.SorszamDbfFajlnev);
            SzallDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.SzallDbfFajlnev);
            VevoDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.VevoDbfFajlnev);
            FokszamDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.FokszamDbfFajlnev);
            BeszDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.BeszDbfFajlnev);
            KulbeszDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.KulbeszDbfFajlnev);
            NfDbf = dbfOlvaso.BeolvasKonyvelesiTabla(konyvtar, DbfOlvaso.NfDbfFajlnev);
        }

        public DataTable SorszamDbf { get; }
        public DataTable SzallDbf { get; }
        public DataTable VevoDbf { get; }
        public DataTable FokszamDbf { get; }
        public DataTable BeszDbf { get; }
        public DataTable KulbeszDbf { get; }
        public DataTable NfDbf { get; }
    }
}
