using System;
using System.Data;
using System.Linq;

namespace Konverter.Caldarel.Model
{
    /// <summary>A partner keresése: a könyvelő program szállítói vagy vevői, és a számla partnere.</summary>
    public interface IPartnerKereseseModel
    {
        bool KimenoSzamlaFeldolgozas { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        Partner Partner { get; }
        void HozzaadPartnerekhez(string partnerkod, Partner partner);
        void HozzaadPartnerekhez(string partnerkod, string nev);
        bool PartnerMaganszemelykentKezelendo(DataRow partner);
        bool ElteroAdoszamok(DataRow partner);
    }

    /// <summary>Új partner rögzítése: a javasolt kód és a kód foglaltságának ellenőrzése.</summary>
    public interface IRogzitesUjPartnerkentModel
    {
        Partner Partner { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        string GetPartnerKod();
        bool HasznaltPartnerKod(string partnerkod);
    }

    /// <summary>A főkönyvi szám keresése a könyvelő program főkönyvi számai között.</summary>
    public interface IFokonyviSzamlaKereseseModel
    {
        DataTable FokszamDbf { get; }
    }

    /// <summary>
    /// A partner táblája irány szerint: bejövő számlánál a szállítók (vsz, vsznev), kimenőnél a vevők
    /// (vkod, vnev); a program által felvett partnerek is ide kerülnek.
    /// </summary>
    public abstract class PartnerTablaModel
    {
        public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        public bool KimenoSzamlaFeldolgozas { get; }
        public Partner Partner { get; }

        protected PartnerTablaModel(Partner partner, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimeno)
        {
            Partner = partner;
            KonyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
            KimenoSzamlaFeldolgozas = kimeno;
        }

        protected DataTable Partnerek => KimenoSzamlaFeldolgozas ? KonyvelesbolAtvettAdatok.VevoDbf : KonyvelesbolAtvettAdatok.SzallDbf;
        public string KodOszlop => KimenoSzamlaFeldolgozas ? Allandok.Vkod : Allandok.Vsz;
        public string NevOszlop => KimenoSzamlaFeldolgozas ? Allandok.Vnev : Allandok.Vsznev;

        /// <summary>A tábla kódjai (a hiányzó táblának a kód, név és adószám oszlopai létrejönnek).</summary>
        protected EnumerableRowCollection<string> Kodok()
        {
            foreach (var oszlop in new[] { KodOszlop, NevOszlop, Allandok.Adoszam }.Where(o => !Partnerek.Columns.Contains(o))) { Partnerek.Columns.Add(oszlop, typeof(string)); }
            return Partnerek.AsEnumerable().Select(r => (r.Field<string>(KodOszlop) ?? string.Empty).Trim());
        }
    }

    public class PartnerKereseseModel : PartnerTablaModel, IPartnerKereseseModel
    {
        public PartnerKereseseModel(Partner partner, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimeno) : base(partner, konyvelesbolAtvettAdatok, kimeno) { }

        public void HozzaadPartnerekhez(string partnerkod, Partner partner) => Hozzaad(partnerkod, partner.Nev, partner.Adoszam);

        public void HozzaadPartnerekhez(string partnerkod, string nev) => Hozzaad(partnerkod, nev, null);

        private void Hozzaad(string partnerkod, string nev, string adoszam)
        {
            Kodok();
            var sor = Partnerek.NewRow();
            sor[KodOszlop] = partnerkod;
            sor[NevOszlop] = nev;
            sor[Allandok.Adoszam] = adoszam;
            Partnerek.Rows.Add(sor);
        }

        /// <summary>A számla partnere magánszemély: a partner csak ehhez a számlához rendelhető.</summary>
        public bool PartnerMaganszemelykentKezelendo(DataRow partner) => Partner.Maganszemely;

        /// <summary>A kiválasztott partner és a számla partnerének adószáma (első nyolc számjegye) eltér.</summary>
        public bool ElteroAdoszamok(DataRow partner)
        {
            var adoszam = partner.Table.Columns.Contains(Allandok.Adoszam) ? partner.Field<string>(Allandok.Adoszam) : null;
            return !string.IsNullOrWhiteSpace(adoszam) && !string.IsNullOrWhiteSpace(Partner.Adotorzsszam) && !adoszam.StartsWith(Partner.Adotorzsszam);
        }
    }

    public class RogzitesUjPartnerkentModel : PartnerTablaModel, IRogzitesUjPartnerkentModel
    {
        public RogzitesUjPartnerkentModel(Partner partner, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimeno) : base(partner, konyvelesbolAtvettAdatok, kimeno) { }

        /// <summary>
        /// A következő szabad számszerű kód: az utoljára kiosztott (vagy a tábla legnagyobb számszerű)
        /// kód után az első, amely még nem foglalt.
        /// </summary>
        public string GetPartnerKod()
        {
            var kod = Math.Max(KonyvelesbolAtvettAdatok.UtoljaraKiosztottPartnerKod, Kodok().Select(k => int.TryParse(k, out var szam) ? szam : 0).DefaultIfEmpty(0).Max()) + 1;
            while (HasznaltPartnerKod(kod.ToString())) { kod++; }
            return kod.ToString();
        }

        /// <summary>A kód szerepel a könyvelő program partnerei vagy a program által felvettek között.</summary>
        public bool HasznaltPartnerKod(string partnerkod) => Kodok().Any(k => string.Equals(k, (partnerkod ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public class FokonyviSzamlaKereseseModel : IFokonyviSzamlaKereseseModel
    {
        public FokonyviSzamlaKereseseModel(KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
        {
            FokszamDbf = konyvelesbolAtvettAdatok.FokszamDbf;
        }

        public DataTable FokszamDbf { get; }
    }
}

namespace Konverter.Caldarel.Model
{
    /// <summary>A vevőkód nélküli számlák vevőinek közös kóddal való feltöltése.</summary>
    public interface IAutomatikusPartnerkodFeltoltesValasztoModel
    {
        SzamlaSortableBindingList Szamlak { get; }
        void FeltoltInternetesPartnerkoddal();
    }

    /// <summary>A vevőkód nélküli számlák vevőinek egyedi kóddal való feltöltése.</summary>
    public interface IFeltoltesEgyediVevokoddalModel
    {
        /// <summary>A feldolgozható, vevőkód nélküli számlák.</summary>
        System.Collections.Generic.List<Szamla> KodNelkuliSzamlak { get; }
        void FeltoltEgyediVevokoddal(System.Collections.Generic.IEnumerable<Szamla> szamlak);
        void Kihagy(System.Collections.Generic.IEnumerable<Szamla> szamlak);
    }

    public class FeltoltesEgyediVevokoddalModel : IFeltoltesEgyediVevokoddalModel
    {
        private readonly KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;

        public FeltoltesEgyediVevokoddalModel(SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
        {
            this.konyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
            KodNelkuliSzamlak = szamlak.Where(s => s.Feldolgozhato && !s.Kihagyva && string.IsNullOrWhiteSpace(s.Partnerkod)).ToList();
        }

        public System.Collections.Generic.List<Szamla> KodNelkuliSzamlak { get; }

        /// <summary>
        /// Minden vevő (az azonos adótörzsszámú, adószám nélkül az azonos nevű számlák vevője; név nélkül a
        /// számláé) a következő szabad vevőkódot kapja; a kód a vevők közé kerül, így nem ismétlődik.
        /// </summary>
        public void FeltoltEgyediVevokoddal(System.Collections.Generic.IEnumerable<Szamla> szamlak)
        {
            foreach (var vevo in szamlak.GroupBy(s => !string.IsNullOrEmpty(s.Szallito.Adotorzsszam) ? ("adószám", s.Szallito.Adotorzsszam) : !string.IsNullOrEmpty(s.Partnernev) ? ("név", s.Partnernev) : (object)s))
            {
                var partner = vevo.First().Szallito;
                var partnerkod = new RogzitesUjPartnerkentModel(partner, konyvelesbolAtvettAdatok, true).GetPartnerKod();
                new PartnerKereseseModel(partner, konyvelesbolAtvettAdatok, true).HozzaadPartnerekhez(partnerkod, partner);
                foreach (var szamla in vevo)
                {
                    szamla.Partnerkod = partnerkod;
                    szamla.KonyvelesbolAtvettPartnernev = szamla.Partnernev;
                }
            }
        }

        public void Kihagy(System.Collections.Generic.IEnumerable<Szamla> szamlak)
        {
            foreach (var szamla in szamlak) { szamla.Kihagyva = true; }
        }
    }
}
