using System.Collections.Generic;
using System.Linq;
using Konverter.Entities;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A bejövő vagy kimenő NAV számlák feldolgozásának modellje: a cég tárolt számlái és a letöltés
    /// modellje az irányhoz.
    /// </summary>
    public class SzamlakFeldolgozasaModel
    {
        public Ceg Ceg { get; }
        public bool IsKimenoSzamla { get; }

        public SzamlakFeldolgozasaModel(Ceg ceg, bool isKimenoSzamla)
        {
            Ceg = ceg;
            IsKimenoSzamla = isKimenoSzamla;
        }

        /// <summary>A cég tárolt számlái (kimenő: KimenoCaldarelAdatok, bejövő: BejovoCaldarelAdatok) kibocsátás szerint.</summary>
        public List<CaldarelAdatAlap> TaroltSzamlak()
        {
            var db = KonverterContext.GetDb();
            IQueryable<CaldarelAdatAlap> szamlak = IsKimenoSzamla ? (IQueryable<CaldarelAdatAlap>)db.CaldarelAdatok.Where(c => c.CegId == Ceg.Id) : db.BejovoSzamlaCaldarelAdatok.Where(c => c.CegId == Ceg.Id);
            return szamlak.OrderBy(c => c.KibocsatasDatuma).ThenBy(c => c.SzamlaSorszam).ToList();
        }

        /// <summary>A letöltés modellje a könyvelő program adataival, a program HTTP kliensével.</summary>
        public SzamlaLetoltesModel LetrehozLetoltesModel()
        {
            var konyvelesbolAtvettAdatok = new KonyvelesbolAtvettAdatok(Ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso());
            return IsKimenoSzamla ? (SzamlaLetoltesModel)new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(), Ceg, konyvelesbolAtvettAdatok)
                : new BejovoSzamlakLetolteseModel(new CaldarelHttpClient(), Ceg, konyvelesbolAtvettAdatok);
        }
    }
}
