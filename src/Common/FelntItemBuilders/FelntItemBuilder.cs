using Konverter.Caldarel.Model;
using Konverter.Invoice;

namespace Konverter.Common.FelntItemBuilders
{
    /// <summary>
    /// Egy FELNT sor összeállítója: a főkönyvi szám, a gyűjtő, a tartozik (T) vagy követel (K) oldal és
    /// az áfa kódjai a leszármazotté, az összeg és az esetleg átadott áfa-gyűjtőkód a hívóé. Az összeg
    /// előjeles: a negatív összeg (például az előleg visszavezetése) ugyanazon az oldalon csökkent.
    /// </summary>
    public abstract class FelntItemBuilder
    {
        protected readonly InvoiceExportParameters exportParameters;
        private readonly string tk;
        private readonly string fokszam;
        private readonly string gyujto;
        private readonly string alapAfa;
        private readonly string afaKod;
        private readonly string afaGyujtoKod;

        public Felnt FelntItem { get; private set; }

        protected FelntItemBuilder(InvoiceExportParameters exportParameters, string tk, string fokszam, string gyujto = null, string alapAfa = null, string afaKod = null, string afaGyujtoKod = null)
        {
            this.exportParameters = exportParameters;
            this.tk = tk;
            this.fokszam = fokszam;
            this.gyujto = gyujto;
            this.alapAfa = alapAfa;
            this.afaKod = afaKod;
            this.afaGyujtoKod = afaGyujtoKod;
        }

        /// <summary>A sor a megadott összeggel; az átadott áfa-gyűjtőkód felülírja a sajátját.</summary>
        public void BuildFelntItem(decimal amount, string vatCollector)
        {
            FelntItem = new Felnt { Naplo = exportParameters.Journal, TK = tk, Fokszam = fokszam, Ossz = amount, Gyujto = gyujto, Alapafa = alapAfa, Afakod = afaKod, Afagykod = vatCollector ?? afaGyujtoKod };
        }

        /// <summary>A cég saját főkönyvi száma, ha meg van adva, különben a feladás ablakában megadott.</summary>
        protected static string Fokszam(string cegFokszam, string feladasFokszam) => string.IsNullOrWhiteSpace(cegFokszam) ? feladasFokszam : cegFokszam;
    }

    /// <summary>
    /// A FELNT sorok készítője: a beállított összeállítóval készíti el a következő sort.
    /// </summary>
    public class FelntItemCreator
    {
        private FelntItemBuilder felntItemBuilder;

        public Felnt FelntItem => felntItemBuilder.FelntItem;

        public void SetFelntItemBuilder(FelntItemBuilder builder) => felntItemBuilder = builder;

        public void ConstructFelntItem(decimal amount, string vatCollector = null) => felntItemBuilder.BuildFelntItem(amount, vatCollector);
    }
}
