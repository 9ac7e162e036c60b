using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Konverter.Common;

namespace Konverter.Invoice.Importers
{
    /// <summary>
    /// Devizás kimenő számlák az adóhatósági XML fájlból. A számla összegei a számla pénznemében
    /// vannak, az áfa (adoertek) forintban; a fájl nem tartalmaz árfolyamot, ezért az árfolyam az áfás
    /// számláknál az áfából adódik (forintos áfa / devizás áfa, két tizedesre), a többinél a rácsban
    /// kell megadni. A számla típusa: előlegszámla, ha van előleg (eloleg = 1) tétele, végszámla, ha
    /// levont előleg (eloleg = 2) tétele van, különben normál; a nem "számla" vagy "egyszerűsített
    /// számla" típusú számlát a feladás nem kezeli. Az értékesítés típusa: közösségi, ha a vevőnek nem
    /// magyar közösségi adószáma van; belföldi, ha magyar adószáma van vagy a számla áfás; különben
    /// harmadik országba irányuló; szolgáltatásnyújtás, ha minden tétel besorolási száma SZJ/TESZOR
    /// (pontot tartalmaz), különben termékértékesítés.
    /// </summary>
    public class CurrencyNavXmlImporter : HufNavXmlImporter
    {
        public const string PENZNEM = "Penznem";
        public const string ARFOLYAM = "Arfolyam";
        public const string SZAMLA_TIPUS = "SzamlaTipus";
        public const string ERTEKESITES_TIPUS = "ErtekesitesTipus";
        /// <summary>A végszámlában levont előleg nettó összege áfakulcsonként (devizában).</summary>
        public static string ElolegNetto(string nettoOszlop) => "Eloleg" + nettoOszlop;

        private static readonly string[] SzamlaTipusok = { "számla", "egyszerűsített adattartalmú számla", "módosító számla", "érvénytelenítő számla", "gyűjtőszámla", "számlával egy tekintet alá eső okirat" };

        public CurrencyNavXmlImporter(string fileName, DateTime from, DateTime to, bool freeVersion) : base(fileName, from, to, freeVersion)
        {
            table.Columns.Add(PENZNEM, typeof(string));
            table.Columns.Add(ARFOLYAM, typeof(decimal));
            table.Columns.Add(SZAMLA_TIPUS, typeof(string));
            table.Columns.Add(ERTEKESITES_TIPUS, typeof(string));
            foreach (var kulcs in Afakulcsok) { table.Columns.Add(ElolegNetto(kulcs.netto), typeof(decimal)); }
        }

        protected override void KiegeszitSort(DataRow sor, XElement szamla)
        {
            var penznem = ((string)szamla.Element(ns + "nem_kotelezo")?.Element(ns + "penznem"))?.Trim();
            sor[PENZNEM] = string.IsNullOrEmpty(penznem) ? GlobalStrings.HUF_CURRENCY : penznem;
            var devizasAfa = Afakulcsok.Sum(k => sor.Field<decimal>(k.netto) * k.szazalek / 100m);
            var forintosAfa = Afakulcsok.Sum(k => sor.Field<decimal>(k.afa));
            sor[ARFOLYAM] = (string)sor[PENZNEM] == GlobalStrings.HUF_CURRENCY ? 1m : devizasAfa != 0 ? Math.Round(forintosAfa / devizasAfa, 2, MidpointRounding.AwayFromZero) : 0m;

            var tetelek = szamla.Elements(ns + "termek_szolgaltatas_tetelek").ToList();
            var tipus = ((string)szamla.Element(ns + "fejlec").Element(ns + "szlatipus"))?.Trim();
            sor[SZAMLA_TIPUS] = tipus != "1" && tipus != "2" ? (int.TryParse(tipus, out var t) && t >= 1 && t <= SzamlaTipusok.Length ? SzamlaTipusok[t - 1] : tipus)
                : tetelek.Any(e => (string)e.Element(ns + "eloleg") == "1") ? GlobalStrings.ADVANCE_INVOICE_TYPE
                : tetelek.Any(e => (string)e.Element(ns + "eloleg") == "2") ? GlobalStrings.FINAL_INVOICE_TYPE : GlobalStrings.NORMAL_INVOICE_TYPE;
            foreach (var kulcs in Afakulcsok)
            {
                sor[ElolegNetto(kulcs.netto)] = tetelek.Where(e => (string)e.Element(ns + "eloleg") == "2" && Szam((string)e.Element(ns + "adokulcs")) == kulcs.szazalek)
                    .Sum(e => Math.Abs(Szam((string)e.Element(ns + "nettoar"))));
            }

            var szolgaltatas = tetelek.Count > 0 && tetelek.All(e => ((string)e.Element(ns + "besorszam") ?? string.Empty).Contains("."));
            var kozossegiAdoszam = sor.Field<string>(VEVO_KOZOSSEGI_ADOSZAMA);
            sor[ERTEKESITES_TIPUS] =
                kozossegiAdoszam.Length > 2 && !kozossegiAdoszam.StartsWith("HU", StringComparison.OrdinalIgnoreCase) ? (szolgaltatas ? GlobalStrings.SERVICE_DELIVERY_TO_MEMBER_STATE_INVOICE_TYPE : GlobalStrings.SALES_TO_MEMBER_STATE_INVOICE_TYPE)
                : forintosAfa != 0 || sor.Field<string>(VEVO_ADOSZAMA).Length > 0 ? GlobalStrings.DOMESTIC_SALES_INVOICE_TYPE
                : szolgaltatas ? GlobalStrings.SERVICE_DELIVERY_TO_3RD_COUNTRY_INVOICE_TYPE : GlobalStrings.SALES_TO_3RD_COUNTRY_INVOICE_TYPE;
        }
    }
}
