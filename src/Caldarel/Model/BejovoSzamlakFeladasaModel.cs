/*
 * Turns the current set of incoming invoices into record lists for a bookkeeping program's import,
 * then writes each list to a DBF file in the company's ledger folder. A caller chooses
 * single-entry or double-entry posting. Either way, the method clears its lists, walks every
 * invoice that is not skipped, and builds supplier records, forint invoice records,
 * foreign-currency invoice records and, when posting is allowed, ledger header and line records;
 * DbfFajlGeneralo then writes the lists out. Analytic serial numbers live on the FeladasBeallitas
 * passed in and advance once per exported invoice. Starting serials come from the imported
 * SorszamDbf table, and journal codes are read from and saved to the company record.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// Bejövő számlák feladása
    /// </summary>
    public class BejovoSzamlakFeladasaModel : FeladasModel, ISzamlaFeladasModel
    {
        /// <summary>
        /// Fixed in the constructor from the company's posting mode. When it is true, double-entry
        /// export writes only the supplier and analytic invoice files and no ledger records.
        /// </summary>
        public bool FeladasCsakAnalitikaba { get; }
        public string SikeresFeladasUzenet
        {
            get
            {
                // The text is rebuilt on every read from the current list sizes, so it reports the
                // most recent export; read before any export, every count is zero.
                var uzenet = "A feladási fájlok elkészültek." +
                             "\n\nLépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: ";
                // Three message variants depend on the company's user flags. The last variant
                // reports only suppliers and forint invoices.
                if (Ceg.UjegykeFelhasznalo)
                    uzenet += "8 Egyéb funkciók - C Átvétel külső prg." +
                              "\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!" +
                              "\n\nÁtadott tételek:\n" +
                              $" - szállítók: {felszallList.Count} db\n" +
                              $" - forintos bejövő számlák: {felbeszList.Count} db\n" +
                              $" - devizás bejövő számlák: {felkulbList.Count} db\n" +
                              (konyvelesFeladhato ? $" - könyvelési tételek: {felnfList.Count} db" : string.Empty);
                else if (Ceg.WujegykeFelhasznalo)
                    uzenet += "Egyéb funkciók - Átvétel külső programból" +
                              "\nÉkezetes karakter kódolásánál a 852-es opciót válassza!" +
                              "\n\nÁtadott tételek:\n" +
                              $" - szállítók: {felszallList.Count} db\n" +
                              $" - forintos bejövő számlák: {felbeszList.Count} db\n" +
                              $" - devizás bejövő számlák: {felkulbList.Count} db\n" +
                              (konyvelesFeladhato ? $" - könyvelési tételek: {felnfList.Count} db" : string.Empty);
                else
                    uzenet += "6 Egyéb funkciók - 7 Átvétel külső prg." +
                              "\nAz átveendő fájlok kódolásánál a 852-es opciót válassza!" +
                              "\n\nÁtadott tételek:" +
                              $"\n - szállítók: {felszallList.Count} db" +
                              $"\n - bejövő számlák: {felbeszList.Count} db";
                return uzenet;
            }
        }
        /// <summary>
        /// Always the negation of FeladasCsakAnalitikaba. It controls whether the success message
        /// reports the ledger header count.
        /// </summary>
        private readonly bool konyvelesFeladhato;
        /// <summary>
        /// These lists stay filled after an export returns so that SikeresFeladasUzenet can count
        /// them. FeladasEgyszeresKonyvelesbe clears only the supplier and forint invoice lists,
        /// while FeladasKettosKonyvelesbe clears all five.
        /// </summary>
        private readonly List<Felszall> felszallList;
        private readonly List<Felbesz> felbeszList;
        private readonly List<Felkulb> felkulbList;
        private readonly List<Felnf> felnfList;
        private readonly List<Felnt> felntList;
        public BejovoSzamlakFeladasaModel(Konverter.Entities.Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, IDbfOlvaso dbfOlvaso) : base(ceg, szamlak, konyvelesbolAtvettAdatok, dbfOlvaso)
        {
            felszallList = new List<Felszall>();
            felbeszList = new List<Felbesz>();
            felkulbList = new List<Felkulb>();
            felnfList = new List<Felnf>();
            felntList = new List<Felnt>();
            // Either of the two no-account-assignment modes restricts double-entry export to
            // analytics; every other mode also produces ledger records.
            FeladasCsakAnalitikaba = Ceg.KonyvelesFeladasMod == KonyvelesFeladasMod.KontirNelkul ||
                                     Ceg.KonyvelesFeladasMod == KonyvelesFeladasMod.BejovoSzamlakKontirNelkulKimenoSzamlakKontirral;
            konyvelesFeladhato = !FeladasCsakAnalitikaba;
        }
        /// <summary>
        /// Egyszeres könyvelésbe történő feladás
        /// </summary>
        public void FeladasEgyszeresKonyvelesbe(FeladasBeallitas feladasBeallitas)
        {
            // Clearing first stops a repeated export from appending to the previous run's records.
            felszallList.Clear();
            felbeszList.Clear();

            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva) continue;
                // In this path the analytic correction flag depends on the invoice being a
                // modifying or cancelling invoice. The double-entry paths test for a negative
                // gross total instead.
                bool korrekciotJelolniKell = szamla.ModositoVagyErvenytelenitoSzamla &&
                                             CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                // The supplier record is added before the invoice record. A later invoice from the
                // same partner replaces the earlier supplier record.
                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                HozzaadFelbeszList(feladasBeallitas, szamla, korrekciotJelolniKell);
                // The serial advances after the record has taken it, so invoices are numbered in
                // order: a start of 1001 gives 1001, 1002, and so on. The caller's
                // FeladasBeallitas keeps the advanced value.
                feladasBeallitas.ForintosKezdoSzamlasorszam++;
            }

            // Files are written after the loop, and the lists are passed even when every invoice
            // was skipped and they are empty.
            var dbfFajlGeneralo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
            dbfFajlGeneralo.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
            dbfFajlGeneralo.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
        }
        /// <summary>
        /// Kettős könyvelésbe történő feladás
        /// </summary>
        public void FeladasKettosKonyvelesbe(FeladasBeallitas feladasBeallitas)
        {
            felszallList.Clear();
            felbeszList.Clear();
            felkulbList.Clear();
            felnfList.Clear();
            felntList.Clear();
            // In analytic-only mode nothing goes into the ledger header and line lists, so only
            // three files are generated.
            if (FeladasCsakAnalitikaba)
            {
                FeladAnalitika(feladasBeallitas);
                var dbfFajlGeneralo = new DbfFajlGeneralo(Ceg.Konyveloprogram);
                dbfFajlGeneralo.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
                dbfFajlGeneralo.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
                dbfFajlGeneralo.GeneralFelkulbDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkulbList);
                return;
            }
            // The full path writes the same three analytic files plus the ledger header (Felnf)
            // and ledger line (Felnt) files.
            FeladAnalitikaEsKonyveles(feladasBeallitas);
            var dbfGenerator = new DbfFajlGeneralo(Ceg.Konyveloprogram);
            dbfGenerator.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
            dbfGenerator.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
            dbfGenerator.GeneralFelkulbDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkulbList);
            dbfGenerator.GeneralFelnfDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felnfList);
            dbfGenerator.GeneralFelntDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felntList);
        }

        public string GetForintosKezdoSzamlasorszam()
        {
            decimal kezdoSzamlaSorszam;
            try
            {
                // Next serial is the stored forint value plus one: a stored "1234" returns "1235".
                // Any exception, such as a missing row or an unparsable value, falls back to the
                // program-wide forint starting constant.
                kezdoSzamlaSorszam = GetKezdoSzamlaSorszam("mezo= 'besz'");
            }
            catch
            {
                kezdoSzamlaSorszam = Program.FORINTOS_ANALITIKA_KEZDO_SORSZAM;
            }
            return kezdoSzamlaSorszam.ToString();
        }

        public string GetDevizasKezdoSzamlaSorszam()
        {
            decimal kezdoSzamlaSorszam;
            try
            {
                // Works the same way as the forint version, but reads the 'kulbesz' row and falls
                // back to the foreign-currency starting constant.
                kezdoSzamlaSorszam = GetKezdoSzamlaSorszam("mezo= 'kulbesz'");
            }
            catch
            {
                kezdoSzamlaSorszam = Program.DEVIZAS_ANALITIKA_KEZDO_SORSZAM;
            }
            return kezdoSzamlaSorszam.ToString();
        }

        /// <summary>
        /// The three getters return the journal codes stored on the company; MentBeallitasok writes
        /// the user's choices back to the same properties.
        /// </summary>
        public string GetDevizasPartnerNaplo()
        {
            return Ceg.DevizasSzallitoNaplo;
        }

        public string GetPartnerNaplo()
        {
            return Ceg.SzallitoNaplo;
        }
        
        public string GetPenztarNaplo()
        {
            return Ceg.PenztarNaplo;
        }

        public void MentBeallitasok(FeladasBeallitas feladasBeallitas)
        {
            Ceg.SzallitoNaplo = feladasBeallitas.PartnerNaplo;
            Ceg.PenztarNaplo = feladasBeallitas.PenztarNaplo;
            Ceg.DevizasSzallitoNaplo = feladasBeallitas.DevizasPartnerNaplo;
            // The three journal codes are copied onto the company and then saved through the
            // context that KonverterContext.GetDb() returns.
            KonverterContext.GetDb().SaveChanges();
        }

        /// <summary>
        /// Felszall listába az aktuális számla adatainak betöltése.
        /// </summary>
        private void HozzaadFelszallList(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev)
        {
            // An empty supplier main account is filled from the first account-assignment line.
            // This changes the supplier object itself, not only the exported record.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) && szamla.Kontirozas.Tetelek.Count > 0)
            {
                szamla.Szallito.FokonyviSzamla = szamla.Kontirozas[0].FokonyviSzam;
            }

            // An empty counter account is filled from the second account-assignment line, when
            // that line exists.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.Ellenszamla) && szamla.Kontirozas.Tetelek.Count > 1)
            {
                szamla.Szallito.Ellenszamla = szamla.Kontirozas[1].FokonyviSzam;
            }

            // Esehany, Esemnap and Jfizmod are constants written for every supplier. Maganszem is
            // the supplier type enum's integer value as text.
            var felszall = new Felszall
            {
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, hasznalvaKonyvelesbolAtvettNev),
                Fokszam = szamla.Szallito.FokonyviSzamla,
                Fokszam2 = szamla.Szallito.Ellenszamla,
                Irszam = szamla.Szallito.Cim.Iranyitoszam,
                Helyseg = szamla.Szallito.Cim.Helyseg,
                Banksz95 = Segedprogramok.TisztitBankszamlaszam(szamla.Szallito.Bankszamlaszam),
                Adoszam = szamla.Szallito.Adoszam,
                Euadosz = szamla.Szallito.KozossegiAdoszam,
                Csopszam = szamla.Szallito.Csoportazonosito,
                Esehany = 8,
                Esemnap = "N",
                Jfizmod = "2",
                Katasceg = szamla.Analitika.Kisadozo,
                Pzforg = szamla.Analitika.PenzforgalmiElszamolas,
                ISO3166 = szamla.Szallito.Cim.OrszagKod,
                Maganszem = ((int)szamla.Szallito.Tipus).ToString()
            };
            // The structured address fields are used only when there is no free-form extra address
            // text. Otherwise the free text goes into Utca alone and the other street fields stay
            // unset.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.Cim.TovabbiCimAdatok))
            {
                felszall.Utca = szamla.Szallito.Cim.KozteruletNev;
                felszall.Kozter = szamla.Szallito.Cim.KozteruletJelleg;
                felszall.Hazszam = szamla.Szallito.Cim.Hazszam;
                felszall.Epulet = szamla.Szallito.Cim.Epulet;
                felszall.Lepcso = szamla.Szallito.Cim.Lepcsohaz;
                felszall.Emelet = szamla.Szallito.Cim.Emelet;
                felszall.Ajto = szamla.Szallito.Cim.Ajto;
            }
            else
            {
                felszall.Utca = szamla.Szallito.Cim.TovabbiCimAdatok;
            }
            // Removing any earlier record with the same partner code keeps one record per
            // supplier, and the last invoice's data wins. For example, two invoices from partner
            // "A01" leave a single record built from the second.
            felszallList.RemoveAll(x => x.Vsz == felszall.Vsz);
            felszallList.Add(felszall);
        }

        private string GetPartnernev(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev)
        {
            // The name taken from the bookkeeping program is used only when the setting asks for
            // it and that name is not blank; otherwise the invoice's own partner name is used.
            return hasznalvaKonyvelesbolAtvettNev && !string.IsNullOrWhiteSpace(szamla.KonyvelesbolAtvettPartnernev)
                ? szamla.KonyvelesbolAtvettPartnernev
                : szamla.Partnernev;
        }

        /// <summary>
        /// Felbesz listába az aktuális számla adatainak betöltése.
        /// </summary>
        private void HozzaadFelbeszList(FeladasBeallitas feladasBeallitas, Szamla szamla, bool korrekciotJelolniKell)
        {
            // The deductible-VAT collector codes for the four slots are filled only when the
            // invoice uses cash accounting, the company has the UjegyszFelhasznalo flag, or the
            // company is on cash-accounting VAT. In any other case all four are empty.
            string levonhatoAfaGyujto1 = 
                szamla.Analitika.PenzforgalmiElszamolas || Ceg.UjegyszFelhasznalo || Ceg.PenzforgalmiAfas
                    ? szamla.Analitika.TetelekSzama > 0
                        ? szamla.Analitika[0].LevonhatoAfaGyujto
                        : string.Empty
                    : string.Empty;
            string levonhatoAfaGyujto2 =
                szamla.Analitika.PenzforgalmiElszamolas || Ceg.UjegyszFelhasznalo || Ceg.PenzforgalmiAfas
                    ? szamla.Analitika.TetelekSzama > 1
                        ? szamla.Analitika[1].LevonhatoAfaGyujto
                        : string.Empty
                    : string.Empty;
            string levonhatoAfaGyujto3 = 
                szamla.Analitika.PenzforgalmiElszamolas || Ceg.UjegyszFelhasznalo || Ceg.PenzforgalmiAfas
                    ? szamla.Analitika.TetelekSzama > 2
                        ? szamla.Analitika[2].LevonhatoAfaGyujto
                        : string.Empty
                    : string.Empty;
            string levonhatoAfaGyujto4 = 
                szamla.Analitika.PenzforgalmiElszamolas || Ceg.UjegyszFelhasznalo || Ceg.PenzforgalmiAfas
                    ? szamla.Analitika.TetelekSzama > 3
                        ? szamla.Analitika[3].LevonhatoAfaGyujto
                        : string.Empty
                    : string.Empty;
            // The first analytic line whose VAT rate equals AFA_KULCS_FA supplies both collector
            // codes written to Hull65 and Hull65fel. If no line has that rate, both are empty.
            var tetel = szamla.Analitika.Tetelek.FirstOrDefault(x => x.AfaKulcs == Konverter.Core.Configurations.AFA_KULCS_FA);
            string levonhatoAfaGyujto5 = tetel != null ? tetel.LevonhatoAfaGyujto : string.Empty;
            string fizetendoAfaGyujto5 = tetel != null ? tetel.FizetendoAfaGyujto : string.Empty;

            var felbesz = new Felbesz
            {
                Szamla = Segedprogramok.JobbraIgazitAnalitikaSorszam(feladasBeallitas.ForintosKezdoSzamlasorszam),
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
                Szallszam = szamla.Sorszam,
                Azon = szamla.Analitika.Azonosito,
                Folytelj = szamla.Analitika.SzamviteliTeljesitesDatuma != null ? "H" : string.Empty,
                Szteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Teljdat = szamla.TeljesitesDatuma,
                Kibdat = szamla.KibocsatasDatuma,
                Esedat = szamla.Analitika.FizetesiHatarido,
                Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Afakod1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaKulcs : string.Empty,
                Afakod2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaKulcs : string.Empty,
                Afakod3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaKulcs : string.Empty,
                Afakod4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaKulcs : string.Empty,
                Alap1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].NettoHuf : decimal.Zero,
                Alap2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].NettoHuf : decimal.Zero,
                Alap3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].NettoHuf : decimal.Zero,
                Alap4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].NettoHuf : decimal.Zero,
                Afa1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaHuf : decimal.Zero,
                Afa2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaHuf : decimal.Zero,
                Afa3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaHuf : decimal.Zero,
                Afa4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaHuf : decimal.Zero,
                Afagykod1 = levonhatoAfaGyujto1,
                Afagykod2 = levonhatoAfaGyujto2,
                Afagykod3 = levonhatoAfaGyujto3,
                Afagykod4 = levonhatoAfaGyujto4,
                Vegossz = szamla.Analitika.BruttoHuf,
                Katasszla = szamla.Analitika.Kisadozo,
                Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && szamla.Analitika.PenzforgalmiElszamolas,
                Hulladek = szamla.Analitika.VanForditottAfasTetel(),
                Hull65 = levonhatoAfaGyujto5,
                Hull65fel = fizetendoAfaGyujto5,
                Kerekit = szamla.Analitika.Kerekites,
                Afa132 = korrekciotJelolniKell,
                M65kjel = korrekciotJelolniKell
            };

            felbeszList.Add(felbesz);
        }

        private void HozzaadFelkulbListahoz(FeladasBeallitas feladasBeallitas, Szamla szamla, bool korrekciotJelolniKell)
        {
            // Per-slot gross amounts are taken in the invoice currency and in forint. The totals
            // are the sums of these four slots, so devizas gross amounts of 100 and 50 in the
            // first two slots give Vegossz 150.
            var devossz1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Brutto : decimal.Zero;
            var devossz2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Brutto : decimal.Zero;
            var devossz3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Brutto : decimal.Zero;
            var devossz4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Brutto : decimal.Zero;
            var ftossz1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].BruttoHuf : decimal.Zero;
            var ftossz2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].BruttoHuf : decimal.Zero;
            var ftossz3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].BruttoHuf : decimal.Zero;
            var ftossz4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].BruttoHuf : decimal.Zero;

            // Unlike the forint record, the payable and deductible collector codes here are filled
            // for every existing slot without any cash-accounting condition. Bankkod and Ezbelf
            // are constants, and the exchange-rate unit comes from the currency code.
            var felkulb = new Felkulb
            {
                Szamla = Segedprogramok.JobbraIgazitAnalitikaSorszam(feladasBeallitas.DevizasKezdoSzamlasorszam),
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
                Szallszam = szamla.Sorszam,
                Folytelj = szamla.Analitika.SzamviteliTeljesitesDatuma != null ? "H" : string.Empty,
                Szteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Teljdat = szamla.TeljesitesDatuma,
                Kibdat = szamla.KibocsatasDatuma,
                Esedat = szamla.Analitika.FizetesiHatarido,
                Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Bankkod = "MNB",
                Penznem = szamla.Devizanem,
                Arfolyam = szamla.Arfolyam,
                Arfegys = CaldarelSegedprogramok.GetArfolyamEgyseg(szamla.Devizanem),
                Ezbelf = "X",
                Afakod1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaKulcs : string.Empty,
                Afakod2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaKulcs : string.Empty,
                Afakod3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaKulcs : string.Empty,
                Afakod4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaKulcs : string.Empty,
                Devalap1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Netto : decimal.Zero,
                Devalap2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Netto : decimal.Zero,
                Devalap3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Netto : decimal.Zero,
                Devalap4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Netto : decimal.Zero,
                Devafa1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Afa : decimal.Zero,
                Devafa2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Afa : decimal.Zero,
                Devafa3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Afa : decimal.Zero,
                Devafa4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Afa : decimal.Zero,
                Devossz1 = devossz1,
                Devossz2 = devossz2,
                Devossz3 = devossz3,
                Devossz4 = devossz4,
                Ftossz1 = ftossz1,
                Ftossz2 = ftossz2,
                Ftossz3 = ftossz3,
                Ftossz4 = ftossz4,
                Vegoft = ftossz1 + ftossz2 + ftossz3 + ftossz4,
                Vegossz = devossz1 + devossz2 + devossz3 + devossz4,
                Hulladek = szamla.Analitika.VanForditottAfasTetel(),
                Szafaft = szamla.Analitika.AfaHuf,
                Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && szamla.Analitika.PenzforgalmiElszamolas,
                Eafagyf1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].FizetendoAfaGyujto : string.Empty,
                Eafagyf2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].FizetendoAfaGyujto : string.Empty,
                Eafagyf3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].FizetendoAfaGyujto : string.Empty,
                Eafagyf4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].FizetendoAfaGyujto : string.Empty,
                Eafagyl1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].LevonhatoAfaGyujto : string.Empty,
                Eafagyl2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].LevonhatoAfaGyujto : string.Empty,
                Eafagyl3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].LevonhatoAfaGyujto : string.Empty,
                Eafagyl4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].LevonhatoAfaGyujto : string.Empty,
                Azon = szamla.Analitika.Azonosito,
                M65kjel = korrekciotJelolniKell
            };

            felkulbList.Add(felkulb);
        }

        /// <summary>
        /// Analitikába való feladás könyvelés nélkül
        /// </summary>
        private void FeladAnalitika(FeladasBeallitas feladasBeallitas)
        {
            // The transaction direction decides the target list: Bejovo invoices go to the forint
            // list, and every other direction goes to the foreign-currency list. Each branch
            // advances only its own serial.
            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva) continue;
                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                // Here the analytic correction flag requires a negative gross total, unlike the
                // modifying-invoice test used in single-entry export.
                var korrekciotJelolniKell = szamla.BruttoOsszesen < 0 &&
                                             CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                if (szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Bejovo)
                {
                    HozzaadFelbeszList(feladasBeallitas, szamla, korrekciotJelolniKell);
                    feladasBeallitas.ForintosKezdoSzamlasorszam++;
                }
                else
                {
                    HozzaadFelkulbListahoz(feladasBeallitas, szamla, korrekciotJelolniKell);
                    feladasBeallitas.DevizasKezdoSzamlasorszam++;
                }
            }
        }

        /// <summary>
        /// Analitikába és könyvelésbe való feladás könyvelései
        /// </summary>
        private void FeladAnalitikaEsKonyveles(FeladasBeallitas feladasBeallitas)
        {
            // Three local counters start at 1 on every call. The forint and devizas counters
            // number ledger entries in the partner journals, and osszesSorszam numbers entries in
            // the cash journal. They are independent of the analytic serials on feladasBeallitas.
            int forintosSorszam = 1;
            int devizasSorszam = 1;
            int osszesSorszam = 1;
            bool hasznalvaKonyvelesbolAtvettNev = feladasBeallitas.HasznalvaKonyvelesbolAtvettNev;
            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva) continue;
                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                // The analytic and ledger correction flags are set only for invoices with a
                // negative gross total. Each also depends on its own CaldarelSegedprogramok rule.
                var korrekciotAnalitikabanKellJelolni = szamla.BruttoOsszesen < 0 &&
                                                         CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                var korrekciotKonyvelesbenKellJelolni = szamla.BruttoOsszesen < 0 &&
                                                         CaldarelSegedprogramok.KorrekciotKonyvelesbenKellJelolni(Ceg, szamla);
                // Invoices with analytic lines get an analytic record and a partner-journal entry.
                // Invoices without analytic lines get only a cash-journal entry and use no
                // analytic serial.
                if (szamla.Analitika.TetelekSzama != 0)
                {
                    string sorszam;
                    string naplo;
                    int segedsorszam;
                    if (szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Bejovo)
                    {
                        HozzaadFelbeszList(feladasBeallitas, szamla, korrekciotAnalitikabanKellJelolni);
                        // The serial is read after the record is added but before it advances, so
                        // the ledger note matches the Szamla field of the record just built.
                        sorszam = Segedprogramok.JobbraIgazitAnalitikaSorszam(feladasBeallitas.ForintosKezdoSzamlasorszam);
                        naplo = feladasBeallitas.PartnerNaplo;
                        segedsorszam = forintosSorszam;
                    }
                    else
                    {
                        HozzaadFelkulbListahoz(feladasBeallitas, szamla, korrekciotAnalitikabanKellJelolni);
                        sorszam = Segedprogramok.JobbraIgazitAnalitikaSorszam(feladasBeallitas.DevizasKezdoSzamlasorszam);
                        naplo = feladasBeallitas.DevizasPartnerNaplo;
                        segedsorszam = devizasSorszam;
                    }

                    // The note joins the right-aligned analytic serial, a space and the chosen
                    // partner name, which links the ledger entry to its analytic record.
                    string megjegyzes = sorszam + " " + GetPartnernev(szamla, hasznalvaKonyvelesbolAtvettNev);
                    // One header per invoice is followed by one line per account-assignment line,
                    // and all of them share the journal code and the local entry number.
                    var felnf = LetrehozFelnfElem(szamla, naplo, segedsorszam, megjegyzes, false, korrekciotKonyvelesbenKellJelolni, false);
                    felnfList.Add(felnf);
                    foreach (Kontirozas.Tetel tetel in szamla.Kontirozas.Tetelek)
                    {
                        var felnt = LetrehozFelntElem(tetel, naplo, segedsorszam);
                        felntList.Add(felnt);
                    }

                    // A cash-type forint invoice also gets a cash-journal entry, when the company
                    // requires it: one header and two lines for the first account-assignment
                    // line's amount. Because it reads Tetelek[0], this step expects at least one
                    // assignment line.
                    if (Ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe && szamla.Analitika.KeszpenzJellegu() && szamla.Devizanem == Allandok.HUF)
                    {
                        felnfList.Add(LetrehozFelnfElem(szamla, feladasBeallitas.PenztarNaplo, osszesSorszam, megjegyzes, false, false, false));
                        var segedFelnt1 = new Felnt
                        {
                            Naplo = feladasBeallitas.PenztarNaplo,
                            Sorszam = osszesSorszam.ToString(),
                            TK = szamla.Kontirozas.Tetelek[0].TK == TK.T ? "T" : "K",
                            Fokszam = Ceg.PenztarFokszamBeSzla,
                            Ossz = szamla.Kontirozas.Tetelek[0].Osszeg,
                            Alapafa = string.Empty,
                            Afagykod = string.Empty,
                            Afakod = string.Empty,
                            Gyujto = string.Empty
                        };
                        felntList.Add(segedFelnt1);
                        var segedFelnt2 = new Felnt
                        {
                            Naplo = feladasBeallitas.PenztarNaplo,
                            Sorszam = osszesSorszam.ToString(),
                            TK = segedFelnt1.TK == "T" ? "K" : "T",
                            Fokszam = szamla.Kontirozas.Tetelek[0].FokonyviSzam,
                            Ossz = szamla.Kontirozas.Tetelek[0].Osszeg,
                            Alapafa = string.Empty,
                            Afagykod = string.Empty,
                            Afakod = string.Empty,
                            Gyujto = string.Empty
                        };
                        felntList.Add(segedFelnt2);
                        // osszesSorszam is shared with the branch for invoices without analytic
                        // lines, so cash-journal entry numbers continue across both kinds of
                        // invoice.
                        osszesSorszam++;
                    }
                    // Both the analytic serial and the matching local ledger counter advance
                    // together, but only for the direction that was just exported.
                    if (szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Bejovo)
                    {
                        feladasBeallitas.ForintosKezdoSzamlasorszam++;
                        forintosSorszam++;
                    }
                    else
                    {
                        feladasBeallitas.DevizasKezdoSzamlasorszam++;
                        devizasSorszam++;
                    }
                }
                else
                {
                    // Without analytic lines the note is the partner name alone, the entry goes to
                    // the cash journal, and the small-taxpayer flag is passed to the header.
                    string megjegyzes = GetPartnernev(szamla, hasznalvaKonyvelesbolAtvettNev);
                    var felnf = LetrehozFelnfElem(szamla, feladasBeallitas.PenztarNaplo, osszesSorszam, megjegyzes, false, korrekciotKonyvelesbenKellJelolni, szamla.Analitika.Kisadozo);
                    felnfList.Add(felnf);
                    foreach (Kontirozas.Tetel tetel in szamla.Kontirozas.Tetelek)
                    {
                        var felnt = LetrehozFelntElem(tetel, feladasBeallitas.PenztarNaplo, osszesSorszam);
                        felntList.Add(felnt);
                    }
                    osszesSorszam++;
                }
            }
        }

        private decimal GetKezdoSzamlaSorszam(string filter)
        {
            // DataTable.Select applies the filter expression, and the first matching row's Sorszam
            // text is parsed as a decimal and increased by one. No matching row, or text that does
            // not parse, throws; both public callers catch that and use their defaults.
            return decimal.Parse(konyvelesbolAtvettAdatok.SorszamDbf
                       .Select(filter)[0]
                       .Field<string>(Allandok.Sorszam)) +
                   decimal.One;
        }
    }
}
