using System.Linq;
using Konverter.Entities;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A bejövő vagy kimenő NAV számlák feldolgozásának modellje: a cég feladásra váró számlái, a
    /// könyvelő program adatai, a letöltés és a feladás modellje az irányhoz.
    /// </summary>
    public class SzamlakFeldolgozasaModel
    {
        public Ceg Ceg { get; }
        public bool IsKimenoSzamla { get; }
        public SzamlaSortableBindingList Szamlak { get; private set; } = new SzamlaSortableBindingList();
        public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; private set; }

        public SzamlakFeldolgozasaModel(Ceg ceg, bool isKimenoSzamla)
        {
            Ceg = ceg;
            IsKimenoSzamla = isKimenoSzamla;
        }

        /// <summary>
        /// A könyvelő program adatainak betöltése a cég könyvtárából és a még fel nem dolgozott tárolt
        /// számlák (kimenő: KimenoCaldarelAdatok, bejövő: BejovoCaldarelAdatok) átalakítása, kibocsátás szerint.
        /// </summary>
        public SzamlaSortableBindingList BetoltSzamlak()
        {
            KonyvelesbolAtvettAdatok = new KonyvelesbolAtvettAdatok(Ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso());
            var db = KonverterContext.GetDb();
            IQueryable<CaldarelAdatAlap> tarolt = IsKimenoSzamla ? (IQueryable<CaldarelAdatAlap>)db.CaldarelAdatok.Where(c => c.CegId == Ceg.Id) : db.BejovoSzamlaCaldarelAdatok.Where(c => c.CegId == Ceg.Id);
            Szamlak = new SzamlaSortableBindingList();
            foreach (var adat in tarolt.Where(c => c.Allapot != CaldarelAdatAllapot.Feldolgozott).OrderBy(c => c.KibocsatasDatuma).ThenBy(c => c.SzamlaSorszam).ToList())
            {
                Szamlak.Add(SzamlaGeneralo.Letrehoz(adat, Ceg, KonyvelesbolAtvettAdatok, IsKimenoSzamla));
            }
            return Szamlak;
        }

        /// <summary>A letöltés modellje a könyvelő program (a számlák betöltésekor már beolvasott) adataival, a program HTTP kliensével.</summary>
        public SzamlaLetoltesModel LetrehozLetoltesModel()
        {
            var konyvelesbolAtvettAdatok = KonyvelesbolAtvettAdatok ?? new KonyvelesbolAtvettAdatok(Ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso());
            return IsKimenoSzamla ? (SzamlaLetoltesModel)new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(), Ceg, konyvelesbolAtvettAdatok)
                : new BejovoSzamlakLetolteseModel(new CaldarelHttpClient(), Ceg, konyvelesbolAtvettAdatok);
        }

        /// <summary>A betöltött számlák feladásának modellje.</summary>
        public ISzamlaFeladasModel LetrehozFeladasModel() => IsKimenoSzamla ? (ISzamlaFeladasModel)new KimenoSzamlakFeladasaModel(Ceg, Szamlak, KonyvelesbolAtvettAdatok, new DbfOlvaso())
            : new BejovoSzamlakFeladasaModel(Ceg, Szamlak, KonyvelesbolAtvettAdatok, new DbfOlvaso());
    }
}
