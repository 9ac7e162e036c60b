using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Konverter.Common;
using Konverter.Core;

namespace Konverter.Invoice.Importers
{
    /// <summary>
    /// A kimenő számlák fájljainak közös beolvasója: a fájl számláiból az időszakba eső számlák
    /// táblája, számlánként egy sorral (szám, dátumok, vevő, fizetési mód, áfakulcsonként nettó és áfa).
    /// </summary>
    public abstract class InvoiceImporter
    {
        public const string KELTE = "Kelte";
        public const string TELJESITES = "Teljesites";
        public const string HATARIDO = "Hatarido";
        public const string FIZETESI_MOD = "FizetesiMod";
        public const string VEVO_NEVE = "VevoNeve";
        public const string VEVO_ADOSZAMA = "VevoAdoszama";
        public const string VEVO_KOZOSSEGI_ADOSZAMA = "VevoKozossegiAdoszama";
        public const string VEVO_IRANYITOSZAMA = "VevoIranyitoszama";
        public const string VEVO_TELEPULESE = "VevoTelepulese";
        public const string VEVO_KOZTERULETE = "VevoKozterulete";
        public const string VEVO_KOZTERULET_JELLEGE = "VevoKozteruletJellege";
        public const string VEVO_HAZSZAMA = "VevoHazszama";
        public const string BRUTTO = "Brutto";

        /// <summary>A tábla áfakulcsai: a kulcs kódja a könyvelő programban és az oszlopok neve.</summary>
        public static readonly (decimal szazalek, string afaKod, string netto, string afa)[] Afakulcsok =
        {
            (27m, Configurations.AFA_KULCS_27, "Netto27", "Afa27"),
            (18m, Configurations.AFA_KULCS_18, "Netto18", "Afa18"),
            (5m, Configurations.AFA_KULCS_05, "Netto5", "Afa5"),
            (0m, Configurations.AFA_KULCS_0, "Netto0", "Afa0"),
        };

        /// <summary>FREE verzióban ennyi számla olvasható be (mint a banki tételeknél).</summary>
        public const int BeolvashatoSzamlakSzamaFreeVerzioban = 5;

        protected readonly string fileName;
        protected readonly DateTime from;
        protected readonly DateTime to;
        protected readonly bool freeVersion;
        protected readonly DataTable table;

        /// <summary>Azoknak a számláknak a száma, amelyeken nincs áfarovat (összesítés áfakulcsonként).</summary>
        public int NumberOfInvoicesHaveNotVatRowFields { get; protected set; }

        protected InvoiceImporter(string fileName, DateTime from, DateTime to, bool freeVersion)
        {
            this.fileName = fileName;
            this.from = from.Date;
            this.to = to.Date;
            this.freeVersion = freeVersion;
            table = new DataTable();
            table.Columns.Add(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME, typeof(bool));
            table.Columns.Add(GlobalStrings.INVOICE_NUMBER_COLUMN_NAME, typeof(string));
            table.Columns.Add(KELTE, typeof(DateTime));
            table.Columns.Add(TELJESITES, typeof(DateTime));
            table.Columns.Add(HATARIDO, typeof(DateTime));
            table.Columns.Add(FIZETESI_MOD, typeof(string));
            foreach (var oszlop in new[] { VEVO_NEVE, VEVO_ADOSZAMA, VEVO_KOZOSSEGI_ADOSZAMA, VEVO_IRANYITOSZAMA, VEVO_TELEPULESE, VEVO_KOZTERULETE, VEVO_KOZTERULET_JELLEGE, VEVO_HAZSZAMA })
            {
                table.Columns.Add(oszlop, typeof(string));
            }
            foreach (var kulcs in Afakulcsok)
            {
                table.Columns.Add(kulcs.netto, typeof(decimal));
                table.Columns.Add(kulcs.afa, typeof(decimal));
            }
            table.Columns.Add(BRUTTO, typeof(decimal));
        }

        /// <summary>A fájl beolvasása és a számlák sorainak felvétele; hibás fájlnál kivételt dob.</summary>
        public abstract void ReadImportFile();

        public DataTable Import() => table;

        /// <summary>A beolvasott számlák fizetési módjai, ismétlés nélkül.</summary>
        public List<string> GetMethodOfPayment() => table.AsEnumerable().Select(r => r.Field<string>(FIZETESI_MOD)).Distinct().ToList();

        /// <summary>
        /// Egy számla felvétele, ha a kelte az időszakba esik (FREE verzióban legfeljebb 5 számla); a
        /// felvett sort adja, különben null-t. Az áfarovatok kulcsa százalékban; a kulcs nélküli (mentes,
        /// nem tárgyi) sorok a 0%-os oszlopba kerülnek.
        /// </summary>
        protected DataRow AddInvoice(string szamlaszam, DateTime kelte, DateTime teljesites, DateTime? hatarido, string fizetesiMod,
            string[] vevo, IEnumerable<(decimal? szazalek, decimal netto, decimal afa)> afarovatok, decimal brutto)
        {
            if (kelte.Date < from || kelte.Date > to) { return null; }
            if (freeVersion && table.Rows.Count >= BeolvashatoSzamlakSzamaFreeVerzioban) { return null; }
            var sor = table.NewRow();
            sor[GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME] = false;
            sor[GlobalStrings.INVOICE_NUMBER_COLUMN_NAME] = szamlaszam;
            sor[KELTE] = kelte;
            sor[TELJESITES] = teljesites;
            sor[HATARIDO] = hatarido ?? teljesites;
            sor[FIZETESI_MOD] = fizetesiMod;
            new[] { VEVO_NEVE, VEVO_ADOSZAMA, VEVO_KOZOSSEGI_ADOSZAMA, VEVO_IRANYITOSZAMA, VEVO_TELEPULESE, VEVO_KOZTERULETE, VEVO_KOZTERULET_JELLEGE, VEVO_HAZSZAMA }
                .Select((oszlop, i) => (oszlop, i)).ToList().ForEach(o => sor[o.oszlop] = vevo.ElementAtOrDefault(o.i) ?? string.Empty);
            var rovatok = afarovatok.ToList();
            foreach (var kulcs in Afakulcsok)
            {
                var kulcsRovatai = rovatok.Where(r => (r.szazalek ?? 0m) == kulcs.szazalek).ToList();
                sor[kulcs.netto] = kulcsRovatai.Sum(r => r.netto);
                sor[kulcs.afa] = kulcsRovatai.Sum(r => r.afa);
            }
            sor[BRUTTO] = brutto;
            if (rovatok.Count == 0) { NumberOfInvoicesHaveNotVatRowFields++; }
            table.Rows.Add(sor);
            return sor;
        }

        /// <summary>
        /// A fizetési mód neve (Configurations.PAYMENT_METHODS) a számlán szereplő szövegből vagy a NAV
        /// kódjából (TRANSFER, CASH, CARD, VOUCHER, OTHER); üres szövegnél átutalás.
        /// </summary>
        protected static string FizetesiModNeve(string szoveg)
        {
            var kisbetus = (szoveg ?? string.Empty).Trim().ToLower(new CultureInfo("hu-HU"));
            switch (kisbetus)
            {
                case "": case "transfer": return "átutalás";
                case "cash": return "készpénz";
                case "card": return "bankkártya";
                case "voucher": return "utalvány";
                case "other": return "egyéb";
            }
            return Configurations.PAYMENT_METHODS.FirstOrDefault(m => kisbetus.Contains(m.ToLower(new CultureInfo("hu-HU"))))
                ?? (kisbetus.Contains("kártya") ? "bankkártya" : kisbetus.Contains("utal") ? "átutalás" : "egyéb");
        }

        /// <summary>
        /// Egyszerűsített számla összesítésének egy sora (adótartalom, bruttó összeg): az áfa a bruttó és az
        /// adótartalom szorzata kerekítve, a nettó a maradék, a kulcs az, amelynek adótartalma (kulcs / (100 +
        /// kulcs), négy tizedesre) a megadott: 0,2126 - 27%, 0,1525 - 18%, 0,0476 - 5%. Adótartalom nélkül
        /// (mentes, nem tárgyi) a bruttó a nettó, kulcs nélkül. Az áfa forintban egészre, devizában a
        /// megadott tizedesjegyre kerekít.
        /// </summary>
        public static (decimal? szazalek, decimal netto, decimal afa) EgyszerusitettRovat(decimal? adotartalom, decimal brutto, int tizedesjegyek = 0)
        {
            var afa = Math.Round(brutto * (adotartalom ?? 0m), tizedesjegyek, MidpointRounding.AwayFromZero);
            var kulcs = Afakulcsok.Where(k => Math.Round(k.szazalek / (100m + k.szazalek), 4) == adotartalom).Select(k => (decimal?)k.szazalek).FirstOrDefault();
            return (kulcs, brutto - afa, afa);
        }

        /// <summary>Szám a fájlból, tizedesponttal (XML).</summary>
        protected static decimal Szam(string szoveg) => string.IsNullOrWhiteSpace(szoveg) ? 0m : decimal.Parse(szoveg.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
    }
}
