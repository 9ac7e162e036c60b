using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Konverter.Caldarel
{
    /// <summary>
    /// Feldolgozásra váró NAV számla a könyveléshez szükséges adataival.
    /// </summary>
    public class Szamla
    {
        /// <summary>Bejövő forintos, illetve devizás számla (a devizás a devizás naplóra és a FELKULB-ba kerül).</summary>
        public enum UgyletIranyaEnum
        {
            Bejovo,
            BejovoDevizas,
            Kimeno,
            KimenoDevizas,
        }

        public string Sorszam { get; set; }
        /// <summary>A partner kódja a könyvelő programban (szállító vagy vevő).</summary>
        public string Partnerkod { get; set; }
        public string Partnernev { get; set; }
        /// <summary>A könyvelő programban a partnerkódhoz tartozó név.</summary>
        public string KonyvelesbolAtvettPartnernev { get; set; }
        public DateTime KibocsatasDatuma { get; set; }
        public DateTime? TeljesitesDatuma { get; set; }
        public string Devizanem { get; set; }
        public decimal Arfolyam { get; set; } = 1m;
        public UgyletIranyaEnum UgyletIrany { get; set; }
        /// <summary>Módosító vagy érvénytelenítő számla (a NAV adatai szerint).</summary>
        public bool ModositoVagyErvenytelenitoSzamla { get; set; }
        /// <summary>A számla feldolgozható (a partnerkód kiosztható rá).</summary>
        public bool Feldolgozhato { get; set; } = true;
        /// <summary>A felhasználó által a feladásból kihagyott számla.</summary>
        public bool Kihagyva { get; set; }
        /// <summary>A számla partnere (bejövő számlánál a szállító, kimenőnél a vevő).</summary>
        public Partner Szallito { get; set; } = new Partner();
        /// <summary>A számla bruttó végösszege forintban (a partner számláján könyvelt összeg).</summary>
        public decimal BruttoOsszesen { get; set; }
        /// <summary>Az adatbázisban tárolt letöltött számla.</summary>
        public CaldarelAdatAlap CaldarelAdat { get; set; }
        public CaldarelAdatAllapot? Allapot => CaldarelAdat?.Allapot;
        public Analitika Analitika { get; set; } = new Analitika();
        public Kontirozas Kontirozas { get; set; } = new Kontirozas();
    }

    public enum PartnerTipus
    {
        Ceg = 0,
        Maganszemely = 1,
    }

    /// <summary>
    /// A számla partnere: adószámai, címe, bankszámlaszáma és a könyvelő programbeli főkönyvi számai.
    /// </summary>
    public class Partner
    {
        public string Nev { get; set; }
        public string Adoszam { get; set; }
        public string KozossegiAdoszam { get; set; }
        public string Csoportazonosito { get; set; }
        public string Bankszamlaszam { get; set; }
        public PartnerTipus Tipus { get; set; }
        /// <summary>A partner főkönyvi száma (FELSZALL FOKSZAM) és jellemző ellenszámlája (FOKSZAM2).</summary>
        public string FokonyviSzamla { get; set; }
        public string Ellenszamla { get; set; }
        public Cim Cim { get; set; } = new Cim();
        public string HarmadikOrszagbeliAdoazonosito { get; set; }
        public bool Maganszemely => Tipus == PartnerTipus.Maganszemely;
        /// <summary>Az adószám első nyolc számjegye.</summary>
        public string Adotorzsszam => string.IsNullOrEmpty(Adoszam) || Adoszam.Length < 8 ? Adoszam : Adoszam.Substring(0, 8);
    }

    public class Cim
    {
        public string OrszagKod { get; set; }
        public string Iranyitoszam { get; set; }
        public string Helyseg { get; set; }
        public string KozteruletNev { get; set; }
        public string KozteruletJelleg { get; set; }
        public string Hazszam { get; set; }
        public string Epulet { get; set; }
        public string Lepcsohaz { get; set; }
        public string Emelet { get; set; }
        public string Ajto { get; set; }
        /// <summary>Egyszerű cím esetén a cím szabad szövege.</summary>
        public string TovabbiCimAdatok { get; set; }

        /// <summary>A cím egy sorban, például "1111 Budapest, Fő utca 1.".</summary>
        public override string ToString()
        {
            var utca = string.IsNullOrWhiteSpace(TovabbiCimAdatok) ? string.Join(" ", new[] { KozteruletNev, KozteruletJelleg, Hazszam }.Where(r => !string.IsNullOrWhiteSpace(r))) : TovabbiCimAdatok;
            return string.Join(", ", new[] { string.Join(" ", new[] { Iranyitoszam, Helyseg }.Where(r => !string.IsNullOrWhiteSpace(r))), utca }.Where(r => !string.IsNullOrWhiteSpace(r)));
        }
    }

    /// <summary>
    /// A fizetési mód kódja a könyvelő programban: a helye a Configurations.PAYMENT_METHODS
    /// listában, egy hexadecimális jeggyel (mint a kimenő számlák FIZMOD mezőjében).
    /// </summary>
    public enum FizetesMod
    {
        Atutalas = '2',
        Keszpenz = '4',
        Egyeb = '8',
        Bankkartya = '9',
        Utalvany = 'E',
    }

    /// <summary>
    /// A számla analitikai adatai: áfakulcsonkénti tételek (devizában és forintban), fizetési mód és
    /// határidő, kerekítés, a számla jellemzői.
    /// </summary>
    public class Analitika
    {
        public List<Tetel> Tetelek { get; } = new List<Tetel>();
        public Tetel this[int i] => Tetelek[i];
        public int TetelekSzama => Tetelek.Count;
        public DateTime? AfaKotelezettsegDatuma { get; set; }
        public DateTime? SzamviteliTeljesitesDatuma { get; set; }
        public DateTime? FizetesiHatarido { get; set; }
        public FizetesMod FizetesMod { get; set; } = FizetesMod.Atutalas;
        /// <summary>A számla azonosítója a könyvelésben (a NAV tranzakcióazonosító).</summary>
        public string Azonosito { get; set; }
        /// <summary>Kisadózó (KATA) szállító számlája.</summary>
        public bool Kisadozo { get; set; }
        /// <summary>Pénzforgalmi elszámolású számla.</summary>
        public bool PenzforgalmiElszamolas { get; set; }
        /// <summary>Készpénzes forintos számla 5 forintos kerekítése.</summary>
        public decimal Kerekites { get; set; }
        public decimal Brutto => Tetelek.Sum(t => t.Brutto);
        public decimal BruttoHuf => Tetelek.Sum(t => t.BruttoHuf);
        public decimal AfaHuf => Tetelek.Sum(t => t.AfaHuf);

        public bool VanForditottAfasTetel() => Tetelek.Any(t => t.AfaKulcs == Core.Configurations.AFA_KULCS_FA);

        public bool KeszpenzJellegu() => FizetesMod == FizetesMod.Keszpenz;

        /// <summary>Egy áfakulcs összesítése a számla pénznemében és forintban, az áfa-gyűjtőkódokkal.</summary>
        public class Tetel
        {
            public string AfaKulcs { get; set; }
            public decimal Netto { get; set; }
            public decimal Afa { get; set; }
            public decimal Brutto => Netto + Afa;
            public decimal NettoHuf { get; set; }
            public decimal AfaHuf { get; set; }
            public decimal BruttoHuf => NettoHuf + AfaHuf;
            public string LevonhatoAfaGyujto { get; set; }
            public string FizetendoAfaGyujto { get; set; }
            /// <summary>Szolgáltatásnyújtás (nem termékértékesítés): külföldi vevőnél a szolgáltatás árbevételi számlájára kerül.</summary>
            public bool Szolgaltatas { get; set; }
        }
    }

    /// <summary>
    /// A számla kontírozása: a könyvelési tétel sorai.
    /// </summary>
    public class Kontirozas
    {
        public List<Tetel> Tetelek { get; } = new List<Tetel>();
        public Tetel this[int i] => Tetelek[i];
        public decimal TartozikEgyenleg => Tetelek.Where(t => t.TK == TK.T).Sum(t => t.Osszeg);
        public decimal KovetelEgyenleg => Tetelek.Where(t => t.TK == TK.K).Sum(t => t.Osszeg);
        public decimal Egyenleg => TartozikEgyenleg - KovetelEgyenleg;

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
        /// <summary>Az utoljára kiosztott számszerű partnerkód (0: még nem osztott ki a program).</summary>
        public int UtoljaraKiosztottPartnerKod { get; set; }
        /// <summary>A vevőkód nélküli vevők közös kódja, ha a program kiosztott ilyet.</summary>
        public string KozosPartnerKod { get; set; }
    }
}
