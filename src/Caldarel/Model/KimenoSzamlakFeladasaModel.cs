/*
 * Builds export records for outgoing invoices and writes them as DBF files for the bookkeeping
 * program. Feldolgoz fills five lists held in fields, using only the invoices that are not
 * skipped. Both posting methods call it first and then hand those lists to DbfFajlGeneralo. The
 * success message reads its counts from the same lists, so it is only meaningful after a posting
 * run. Starting invoice numbers come from the bookkeeping program's sequence table, and journal
 * codes come from the company settings, which MentBeallitasok stores back.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// Kimenő számlák feladása (a bejövő számlák feladásának párja): vevők (FELVEVO), forintos
    /// (FELKISZ) és devizás (FELKULK) számlák, kettős könyvvitelben a könyvelési tételek (FELNF, FELNT).
    /// </summary>
    public class KimenoSzamlakFeladasaModel : FeladasModel, ISzamlaFeladasModel
    {
        /// <summary>
        /// These lists are filled by Feldolgoz and cleared at its start. They hold customers,
        /// forint analytic rows, foreign-currency analytic rows, one ledger record per invoice
        /// (felnf) and its debit/credit lines (felnt); a record and its lines are linked by journal
        /// and sequence number.
        /// </summary>
        private readonly List<Felvevo> felvevoList = new List<Felvevo>();
        private readonly List<Felkisz> felkiszList = new List<Felkisz>();
        private readonly List<Felkulk> felkulkList = new List<Felkulk>();
        private readonly List<Felnf> felnfList = new List<Felnf>();
        private readonly List<Felnt> felntList = new List<Felnt>();

        public KimenoSzamlakFeladasaModel(Entities.Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, IDbfOlvaso dbfOlvaso)
            : base(ceg, szamlak, konyvelesbolAtvettAdatok, dbfOlvaso)
        {
        }

        public bool FeladasCsakAnalitikaba => Ceg.KimenoSzamlakCsakAnalitikaba;

        /// <summary>
        /// The menu path named depends on which bookkeeping product the company uses. The
        /// foreign-currency count is left out for UjegyszFelhasznalo, and the ledger count is also
        /// left out for analytics-only posting.
        /// </summary>
        public string SikeresFeladasUzenet =>
            "A feladási fájlok elkészültek.\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: " +
            (Ceg.UjegykeFelhasznalo ? "8 Egyéb funkciók - C Átvétel külső prg." : Ceg.WujegykeFelhasznalo ? "Egyéb funkciók - Átvétel külső programból" : "6 Egyéb funkciók - 7 Átvétel külső prg.") +
            "\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!\n\nÁtadott tételek:\n" +
            $" - vevők: {felvevoList.Count} db\n - forintos kimenő számlák: {felkiszList.Count} db" +
            (Ceg.UjegyszFelhasznalo ? string.Empty : $"\n - devizás kimenő számlák: {felkulkList.Count} db") +
            (Ceg.UjegyszFelhasznalo || FeladasCsakAnalitikaba ? string.Empty : $"\n - könyvelési tételek: {felnfList.Count} db");

        /// <summary>
        /// Starts from the number after the 'kisz' row of the sequence table, or from the program
        /// default.
        /// </summary>
        public string GetForintosKezdoSzamlasorszam() => KezdoSzamlaSorszam("kisz", Program.FORINTOS_ANALITIKA_KEZDO_SORSZAM);

        public string GetDevizasKezdoSzamlaSorszam() => KezdoSzamlaSorszam("kulkisz", Program.DEVIZAS_ANALITIKA_KEZDO_SORSZAM);

        /// <summary>A könyvelő program sorszámtáblájának következő sorszáma; hiányzó adatnál az alapértelmezett.</summary>
        private string KezdoSzamlaSorszam(string mezo, int alapertelmezett)
        {
            // Looks up the row whose 'mezo' column holds the requested key; a table without that
            // column yields no row, so the default is used.
            var sor = konyvelesbolAtvettAdatok.SorszamDbf.Columns.Contains("mezo") ? konyvelesbolAtvettAdatok.SorszamDbf.AsEnumerable().FirstOrDefault(r => r.Field<string>("mezo") == mezo) : null;
            // Returns the stored number plus one, so a stored '41' gives '42'. A missing row, or a
            // value that does not parse as a decimal, falls back to the default.
            return sor != null && decimal.TryParse(sor.Field<string>(Allandok.Sorszam), out var sorszam) ? (sorszam + 1).ToString() : alapertelmezett.ToString();
        }

        public string GetPartnerNaplo() => Ceg.VevoNaplo;

        public string GetPenztarNaplo() => Ceg.PenztarNaplo;

        public string GetDevizasPartnerNaplo() => Ceg.DevizasVevoNaplo;

        /// <summary>
        /// Single-entry posting runs Feldolgoz without ledger records and writes only the customer
        /// and forint analytic files. Foreign-currency rows are still built into felkulkList, but
        /// no file is written for them here.
        /// </summary>
        public void FeladasEgyszeresKonyvelesbe(FeladasBeallitas feladasBeallitas)
        {
            Feldolgoz(feladasBeallitas, false);
            var dbfFajlGeneralo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
            dbfFajlGeneralo.GeneralFelvevoDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felvevoList);
            dbfFajlGeneralo.GeneralFelkiszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkiszList);
        }

        /// <summary>
        /// Ledger records are built only when the company does not post to analytics only. In that
        /// case the method returns after the three analytic files, before the ledger files.
        /// </summary>
        public void FeladasKettosKonyvelesbe(FeladasBeallitas feladasBeallitas)
        {
            Feldolgoz(feladasBeallitas, !FeladasCsakAnalitikaba);
            var dbfFajlGeneralo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
            dbfFajlGeneralo.GeneralFelvevoDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felvevoList);
            dbfFajlGeneralo.GeneralFelkiszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkiszList);
            dbfFajlGeneralo.GeneralFelkulkDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkulkList);
            if (FeladasCsakAnalitikaba) { return; }
            dbfFajlGeneralo.GeneralFelnfDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felnfList);
            dbfFajlGeneralo.GeneralFelntDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felntList);
        }

        /// <summary>
        /// Only the three journal codes are stored on the company and persisted through the shared
        /// context. The starting invoice numbers, which Feldolgoz advances, are not saved here.
        /// </summary>
        public void MentBeallitasok(FeladasBeallitas feladasBeallitas)
        {
            Ceg.VevoNaplo = feladasBeallitas.PartnerNaplo;
            Ceg.PenztarNaplo = feladasBeallitas.PenztarNaplo;
            Ceg.DevizasVevoNaplo = feladasBeallitas.DevizasPartnerNaplo;
            KonverterContext.GetDb().SaveChanges();
        }

        /// <summary>
        /// A ki nem hagyott számlák: vevő, analitika (forintos vagy devizás sorszámmal), és ha kell, a
        /// könyvelési tétel a vevő vagy devizás vevő naplójára; készpénzes forintos számlánál, ha a cég
        /// az analitikába és a könyvelésbe is rögzíti, a pénztárnaplóra is (pénztár tartozik, vevő követel).
        /// </summary>
        private void Feldolgoz(FeladasBeallitas beallitas, bool konyvelessel)
        {
            // Clearing first keeps a repeated run from appending to the previous run's records.
            foreach (var lista in new System.Collections.IList[] { felvevoList, felkiszList, felkulkList, felnfList, felntList }) { lista.Clear(); }
            // Sequence numbers restart at 1 on every run, with one counter each for the customer
            // journal, the foreign-currency customer journal and the cash journal.
            int forintosSorszam = 1, devizasSorszam = 1, penztarSorszam = 1;
            foreach (var szamla in szamlak.Where(s => !s.Kihagyva))
            {
                // Every non-skipped invoice updates the customer list, even when no ledger record
                // is added for it.
                HozzaadFelvevo(szamla, beallitas.HasznalvaKonyvelesbolAtvettNev);
                // Invoices whose direction is Kimeno are treated as forint; every other direction
                // goes to the foreign-currency analytics.
                var forintos = szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Kimeno;
                // The number is taken before the increment below, so with a forint start of 100
                // the first forint invoice gets 100 and the next gets 101. Forint and
                // foreign-currency numbers advance independently, and the advanced values remain
                // in the settings object.
                var analitikaiSorszam = Segedprogramok.JobbraIgazitAnalitikaSorszam(forintos ? beallitas.ForintosKezdoSzamlasorszam : beallitas.DevizasKezdoSzamlasorszam);
                if (forintos) { HozzaadFelkisz(szamla, analitikaiSorszam, beallitas.HasznalvaKonyvelesbolAtvettNev); beallitas.ForintosKezdoSzamlasorszam++; }
                else { HozzaadFelkulk(szamla, analitikaiSorszam, beallitas.HasznalvaKonyvelesbolAtvettNev); beallitas.DevizasKezdoSzamlasorszam++; }
                if (!konyvelessel) { continue; }

                var naplo = forintos ? beallitas.PartnerNaplo : beallitas.DevizasPartnerNaplo;
                // Post-increment, so the first forint invoice gets sequence 1 in the customer
                // journal and the first foreign-currency invoice also gets 1 in its own journal.
                var sorszam = forintos ? forintosSorszam++ : devizasSorszam++;
                // The note is the trimmed analytic number followed by the partner name, passed
                // through SubText for the company's bookkeeping program.
                var megjegyzes = Segedprogramok.SubText(analitikaiSorszam.Trim() + " " + Partnernev(szamla, beallitas.HasznalvaKonyvelesbolAtvettNev), Ceg.Konyveloprogram);
                felnfList.Add(LetrehozFelnfElem(szamla, naplo, sorszam, megjegyzes, kimenoSzamla: true));
                // Each allocation line of the invoice becomes one ledger line under the same
                // journal and sequence number as its record.
                felntList.AddRange(szamla.Kontirozas.Tetelek.Select(t => LetrehozFelntElem(t, naplo, sorszam)));
                // A second record in the cash journal is added only for forint cash invoices with
                // at least one allocation line, and only when the company records cash invoices in
                // both the analytics and the ledger.
                if (Ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe && szamla.Analitika.KeszpenzJellegu() && forintos && szamla.Kontirozas.Tetelek.Count > 0)
                {
                    felnfList.Add(LetrehozFelnfElem(szamla, beallitas.PenztarNaplo, penztarSorszam, megjegyzes, kimenoSzamla: true));
                    // The first allocation line is taken as the customer line: the cash account is
                    // debited (T) and that line's account credited (K) for its amount. For
                    // example, a 12 700 customer line gives T 12 700 on PenztarFokszamKiSzla and K
                    // 12 700 on the customer account.
                    var vevo = szamla.Kontirozas[0];
                    felntList.Add(new Felnt { Naplo = beallitas.PenztarNaplo, Sorszam = penztarSorszam.ToString(), TK = "T", Fokszam = Ceg.PenztarFokszamKiSzla, Ossz = vevo.Osszeg });
                    felntList.Add(new Felnt { Naplo = beallitas.PenztarNaplo, Sorszam = penztarSorszam.ToString(), TK = "K", Fokszam = vevo.FokonyviSzam, Ossz = vevo.Osszeg });
                    // The cash journal counter advances only for these invoices, so its numbers
                    // stay contiguous.
                    penztarSorszam++;
                }
            }
        }

        /// <summary>
        /// The name taken over from the bookkeeping program is used only when requested and not
        /// blank; otherwise the invoice's own partner name is used.
        /// </summary>
        private static string Partnernev(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev) =>
            hasznalvaKonyvelesbolAtvettNev && !string.IsNullOrWhiteSpace(szamla.KonyvelesbolAtvettPartnernev) ? szamla.KonyvelesbolAtvettPartnernev : szamla.Partnernev;

        /// <summary>
        /// Vevőnként egy rekord (a vevő utolsó számlájának adataival); a közös vevőkódé a regisztrált
        /// közös vevő neve, egyetlen vevő adószáma és címe nélkül.
        /// </summary>
        private void HozzaadFelvevo(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev)
        {
            // The shared customer code applies only when one is registered and it equals the
            // invoice's partner code.
            var kozos = konyvelesbolAtvettAdatok.KozosPartnerKod != null && szamla.Partnerkod == konyvelesbolAtvettAdatok.KozosPartnerKod;
            // For the shared code, only the name is taken, from the first VevoDbf row with that
            // code, and such a row must exist. The address, tax numbers and bank account then come
            // from this Partner, which has only its name set.
            var vevo = kozos ? new Partner { Nev = konyvelesbolAtvettAdatok.VevoDbf.AsEnumerable().First(v => v.Field<string>(Allandok.Vkod) == szamla.Partnerkod).Field<string>(Allandok.Vnev) } : szamla.Szallito;
            var cim = vevo.Cim;
            // A non-blank free-form address line replaces the street, and the structured parts
            // (street type, house number, building, staircase, floor, door) are then left null.
            var egyszeruCim = !string.IsNullOrWhiteSpace(cim.TovabbiCimAdatok);
            // Removing any earlier record for the code keeps one record per customer, holding the
            // data of the last invoice processed.
            felvevoList.RemoveAll(v => v.Vkod == szamla.Partnerkod);
            // The first two allocation lines supply the account numbers, falling back to the
            // partner's default and counter accounts. Maganszem carries the numeric value of the
            // partner type as text.
            felvevoList.Add(new Felvevo
            {
                Vkod = szamla.Partnerkod, Vnev = kozos ? vevo.Nev : Partnernev(szamla, hasznalvaKonyvelesbolAtvettNev), Irszam = cim.Iranyitoszam, Helyseg = cim.Helyseg,
                Utca = egyszeruCim ? cim.TovabbiCimAdatok : cim.KozteruletNev, Kozter = egyszeruCim ? null : cim.KozteruletJelleg, Hazszam = egyszeruCim ? null : cim.Hazszam,
                Epulet = egyszeruCim ? null : cim.Epulet, Lepcso = egyszeruCim ? null : cim.Lepcsohaz, Emelet = egyszeruCim ? null : cim.Emelet, Ajto = egyszeruCim ? null : cim.Ajto,
                Banksz95 = Segedprogramok.TisztitBankszamlaszam(vevo.Bankszamlaszam), Adoszam = vevo.Adoszam, Euadosz = vevo.KozossegiAdoszam, Csopszam = vevo.Csoportazonosito,
                Fokszam = szamla.Kontirozas.Tetelek.Count > 0 ? szamla.Kontirozas[0].FokonyviSzam : vevo.FokonyviSzamla,
                Fokszam2 = szamla.Kontirozas.Tetelek.Count > 1 ? szamla.Kontirozas[1].FokonyviSzam : vevo.Ellenszamla,
                ISO3166 = cim.OrszagKod, Maganszem = ((int)vevo.Tipus).ToString()
            });
        }

        /// <summary>
        /// Returns the i-th VAT row as rate code, net in currency, net in forint and VAT in forint.
        /// Missing rows yield an empty code and zeros, so an invoice with two rows fills slots 1
        /// and 2 and leaves 3 and 4 empty. The records have four slots, so rows past the fourth are
        /// not carried.
        /// </summary>
        private static (string kod, decimal deviza, decimal forint, decimal afa) Rovat(Szamla szamla, int i) => i < szamla.Analitika.TetelekSzama
            ? (szamla.Analitika[i].AfaKulcs, szamla.Analitika[i].Netto, szamla.Analitika[i].NettoHuf, szamla.Analitika[i].AfaHuf) : (string.Empty, 0m, 0m, 0m);

        /// <summary>
        /// Forint analytic row: bases and VAT are in forint and the total is the gross forint
        /// amount. The payment mode is written as the character whose code is the enum's value.
        /// </summary>
        private void HozzaadFelkisz(Szamla szamla, string analitikaiSorszam, bool hasznalvaKonyvelesbolAtvettNev)
        {
            felkiszList.Add(new Felkisz
            {
                Szamla = analitikaiSorszam, Vkod = szamla.Partnerkod, Vnev = Partnernev(szamla, hasznalvaKonyvelesbolAtvettNev), Azon = szamla.Sorszam,
                Teljdat = szamla.TeljesitesDatuma, Kibdat = szamla.KibocsatasDatuma, Esedat = szamla.Analitika.FizetesiHatarido, Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Afakod1 = Rovat(szamla, 0).kod, Afakod2 = Rovat(szamla, 1).kod, Afakod3 = Rovat(szamla, 2).kod, Afakod4 = Rovat(szamla, 3).kod,
                Alap1 = Rovat(szamla, 0).forint, Alap2 = Rovat(szamla, 1).forint, Alap3 = Rovat(szamla, 2).forint, Alap4 = Rovat(szamla, 3).forint,
                Afa1 = Rovat(szamla, 0).afa, Afa2 = Rovat(szamla, 1).afa, Afa3 = Rovat(szamla, 2).afa, Afa4 = Rovat(szamla, 3).afa,
                Vegossz = szamla.Analitika.BruttoHuf
            });
        }

        /// <summary>
        /// Foreign-currency analytic row: the bank code is fixed to MNB, and the exchange rate unit
        /// is derived from the currency. Net bases are given in both currency and forint, VAT in
        /// forint, and the gross total in both.
        /// </summary>
        private void HozzaadFelkulk(Szamla szamla, string analitikaiSorszam, bool hasznalvaKonyvelesbolAtvettNev)
        {
            felkulkList.Add(new Felkulk
            {
                Szamla = analitikaiSorszam, Vkod = szamla.Partnerkod, Vnev = Partnernev(szamla, hasznalvaKonyvelesbolAtvettNev), Azon = szamla.Sorszam,
                Teljdat = szamla.TeljesitesDatuma, Kibdat = szamla.KibocsatasDatuma, Esedat = szamla.Analitika.FizetesiHatarido, Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Bankkod = "MNB", Penznem = szamla.Devizanem, Arfolyam = szamla.Arfolyam, Arfegys = CaldarelSegedprogramok.GetArfolyamEgyseg(szamla.Devizanem),
                Afakod1 = Rovat(szamla, 0).kod, Afakod2 = Rovat(szamla, 1).kod, Afakod3 = Rovat(szamla, 2).kod, Afakod4 = Rovat(szamla, 3).kod,
                Devalap1 = Rovat(szamla, 0).deviza, Devalap2 = Rovat(szamla, 1).deviza, Devalap3 = Rovat(szamla, 2).deviza, Devalap4 = Rovat(szamla, 3).deviza,
                Ftalap1 = Rovat(szamla, 0).forint, Ftalap2 = Rovat(szamla, 1).forint, Ftalap3 = Rovat(szamla, 2).forint, Ftalap4 = Rovat(szamla, 3).forint,
                Ftafa1 = Rovat(szamla, 0).afa, Ftafa2 = Rovat(szamla, 1).afa, Ftafa3 = Rovat(szamla, 2).afa, Ftafa4 = Rovat(szamla, 3).afa,
                Vegossz = szamla.Analitika.Brutto, Vegoft = szamla.Analitika.BruttoHuf
            });
        }
    }
}
