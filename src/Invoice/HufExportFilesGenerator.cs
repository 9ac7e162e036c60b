using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Common;
using Konverter.Core;
using Konverter.Entities;
using Konverter.Invoice.Importers;

namespace Konverter.Invoice
{
    /// <summary>
    /// A forintos kimenő számlák feladási fájljai: a vevők (FELVEVO), a számlák analitikája (FELKISZ)
    /// és, ha a cég nem csak analitikába adja fel a kimenő számlákat, számlánként egy kiegyenlített
    /// könyvelési tétel (FELNF, FELNT): a vevő tartozik a bruttó összeggel, az árbevétel és a
    /// fizetendő áfa követel áfakulcsonként, az esetleges kerekítési különbözet a kerekítési számlára.
    /// </summary>
    public class HufExportFilesGenerator
    {
        private readonly InvoiceExportParameters exportParameters;
        private readonly Ceg ceg;
        /// <summary>A könyvelő program vevőtáblája (vevo.dbf); az ebben a feladásban kiosztott kódok is bekerülnek.</summary>
        private readonly KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;

        public List<Felvevo> FelvevoList { get; } = new List<Felvevo>();
        public List<Felkisz> FelkiszList { get; } = new List<Felkisz>();
        public List<Felnf> FelnfList { get; } = new List<Felnf>();
        public List<Felnt> FelntList { get; } = new List<Felnt>();

        public HufExportFilesGenerator(InvoiceExportParameters exportParameters, Ceg ceg)
        {
            this.exportParameters = exportParameters;
            this.ceg = ceg;
            konyvelesbolAtvettAdatok = new KonyvelesbolAtvettAdatok(ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso());
        }

        /// <summary>
        /// A FIZMOD mező kódja: a fizetési mód helye a Configurations.PAYMENT_METHODS listában,
        /// egy hexadecimális jeggyel (inkasszó 1, átutalás 2, …, barter F).
        /// </summary>
        public static string FizetesiModKod(string fizetesiMod) => (Array.IndexOf(Configurations.PAYMENT_METHODS, fizetesiMod) + 1).ToString("X");

        public void GenerateExportFilesContent()
        {
            var analitikaiSorszam = exportParameters.AnalyticsNumber;
            var sorszam = 1;
            foreach (var szamla in exportParameters.ImportDataTable.AsEnumerable().Where(r => !r.Field<bool>(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME)))
            {
                var vevo = HozzaadVevot(szamla, FelvevoList);
                var nev = vevo.Vnev;
                var vkod = vevo.Vkod;

                var kulcsok = InvoiceImporter.Afakulcsok.Where(k => szamla.Field<decimal>(k.netto) != 0 || szamla.Field<decimal>(k.afa) != 0).ToList();
                (string kod, decimal alap, decimal afa) Rovat(int i) => i < kulcsok.Count ? (kulcsok[i].afaKod, szamla.Field<decimal>(kulcsok[i].netto), szamla.Field<decimal>(kulcsok[i].afa)) : (string.Empty, 0m, 0m);
                var brutto = szamla.Field<decimal>(InvoiceImporter.BRUTTO);
                var szamlaszam = szamla.Field<string>(GlobalStrings.INVOICE_NUMBER_COLUMN_NAME);
                var teljesites = szamla.Field<DateTime>(InvoiceImporter.TELJESITES);
                FelkiszList.Add(new Felkisz
                {
                    Szamla = Segedprogramok.JobbraIgazitAnalitikaSorszam(analitikaiSorszam), Vkod = vkod, Vnev = nev, Azon = szamlaszam,
                    Teljdat = teljesites, Kibdat = szamla.Field<DateTime>(InvoiceImporter.KELTE), Esedat = szamla.Field<DateTime>(InvoiceImporter.HATARIDO),
                    Fizmod = FizetesiModKod(szamla.Field<string>(InvoiceImporter.FIZETESI_MOD)),
                    Afakod1 = Rovat(0).kod, Afakod2 = Rovat(1).kod, Afakod3 = Rovat(2).kod, Afakod4 = Rovat(3).kod,
                    Alap1 = Rovat(0).alap, Alap2 = Rovat(1).alap, Alap3 = Rovat(2).alap, Alap4 = Rovat(3).alap,
                    Afa1 = Rovat(0).afa, Afa2 = Rovat(1).afa, Afa3 = Rovat(2).afa, Afa4 = Rovat(3).afa,
                    Vegossz = brutto
                });

                if (!ceg.KimenoSzamlakCsakAnalitikaba)
                {
                    FelnfList.Add(new Felnf
                    {
                        Naplo = exportParameters.Journal, Sorszam = sorszam.ToString(), Bizev = teljesites.ToString("yy"), Honap = teljesites.ToString("MM"), Bizdat = teljesites.ToString("dd"),
                        Bizszam = szamlaszam, Szoveg = Segedprogramok.SubText(analitikaiSorszam.ToString(CultureInfo.InvariantCulture) + " " + nev, ceg.Konyveloprogram),
                        Teljdat = teljesites, Afakotd = teljesites, Nfvsz = Segedprogramok.GeneralNfvsz(vkod, true)
                    });
                    HozzaadFelnt(sorszam, "T", exportParameters.CustomersLedgerAccount, brutto, null, null);
                    foreach (var kulcs in kulcsok)
                    {
                        HozzaadFelnt(sorszam, "K", exportParameters.RevenueLedgerAccount, szamla.Field<decimal>(kulcs.netto), Allandok.FA, kulcs.afaKod);
                        HozzaadFelnt(sorszam, "K", exportParameters.PayableVatLedgerAccount, szamla.Field<decimal>(kulcs.afa), Allandok.FF, kulcs.afaKod);
                    }
                    HozzaadFelnt(sorszam, "K", ceg.RoundingDefferenceGLA, brutto - kulcsok.Sum(k => szamla.Field<decimal>(k.netto) + szamla.Field<decimal>(k.afa)), null, null);
                    sorszam++;
                }
                analitikaiSorszam++;
            }
        }

        /// <summary>
        /// A számla vevője a vevők listájából; ha még nincs benne, felveszi. Egy vevő az azonos adótörzsszámú,
        /// ennek hiányában az azonos közösségi adószámú, adószám nélkül (magánszemély) az azonos nevű; a
        /// magánszemély MAGANSZEM jele 1, a többi vevőé 0 (mint a NAV számlák feladásában).
        /// </summary>
        public Felvevo HozzaadVevot(DataRow szamla, List<Felvevo> felvevok)
        {
            var adotorzsszam = Adotorzsszam(szamla.Field<string>(InvoiceImporter.VEVO_ADOSZAMA));
            var kozossegi = szamla.Field<string>(InvoiceImporter.VEVO_KOZOSSEGI_ADOSZAMA) ?? string.Empty;
            var nev = szamla.Field<string>(InvoiceImporter.VEVO_NEVE);
            var maganszemely = adotorzsszam == null && kozossegi.Length <= 2;
            var vevo = felvevok.FirstOrDefault(v => adotorzsszam != null ? Adotorzsszam(v.Adoszam) == adotorzsszam
                : maganszemely ? v.Maganszem == "1" && v.Vnev == nev : Adotorzsszam(v.Adoszam) == null && v.Euadosz == kozossegi);
            if (vevo == null)
            {
                vevo = new Felvevo
                {
                    Vkod = Vevokod(adotorzsszam, kozossegi, nev, felvevok.Count(v => v.Maganszem == "1") + 1), Vnev = nev, Irszam = szamla.Field<string>(InvoiceImporter.VEVO_IRANYITOSZAMA), Helyseg = szamla.Field<string>(InvoiceImporter.VEVO_TELEPULESE),
                    Utca = szamla.Field<string>(InvoiceImporter.VEVO_KOZTERULETE), Kozter = szamla.Field<string>(InvoiceImporter.VEVO_KOZTERULET_JELLEGE), Hazszam = szamla.Field<string>(InvoiceImporter.VEVO_HAZSZAMA),
                    Adoszam = szamla.Field<string>(InvoiceImporter.VEVO_ADOSZAMA), Euadosz = kozossegi, Fokszam = exportParameters.CustomersLedgerAccount,
                    Maganszem = maganszemely ? "1" : "0"
                };
                felvevok.Add(vevo);
            }
            return vevo;
        }

        /// <summary>Az adószám első nyolc számjegye; null, ha nincs nyolc számjegye.</summary>
        private static string Adotorzsszam(string adoszam)
        {
            var szamjegyek = new string((adoszam ?? string.Empty).Where(char.IsDigit).ToArray());
            return szamjegyek.Length >= 8 ? szamjegyek.Substring(0, 8) : null;
        }

        /// <summary>Egy FELNT sor; negatív összeg (jóváíró számla) a másik oldalra kerül, nulla összeg nem kerül be.</summary>
        private void HozzaadFelnt(int sorszam, string tk, string fokszam, decimal osszeg, string alapAfa, string afaKod)
        {
            if (osszeg == 0) { return; }
            FelntList.Add(new Felnt
            {
                Naplo = exportParameters.Journal, Sorszam = sorszam.ToString(), TK = osszeg > 0 ? tk : (tk == "T" ? "K" : "T"), Fokszam = fokszam, Ossz = Math.Abs(osszeg),
                Alapafa = alapAfa, Afakod = afaKod, Afagykod = afaKod == null ? null : exportParameters.VatCollector
            });
        }

        /// <summary>
        /// Az új vevő kódja: a könyvelő program vevőtáblájában (vevo.dbf) adótörzsszám szerint megtalált vevőé
        /// az ottani kód; a többié az adótörzsszám, ennek hiányában a közösségi adószám első nyolc számjegye,
        /// adószám nélkül (magánszemély) "M" és a magánszemélyek sorszáma. Ha ezt a kódot a vevőtábla vagy ez a
        /// feladás már más vevőnek adta, a következő szabad kódot kapja.
        /// </summary>
        private string Vevokod(string adotorzsszam, string kozossegi, string nev, int maganszemelySorszam)
        {
            var konyvelt = SzamlaGeneralo.KeresPartnert(konyvelesbolAtvettAdatok.VevoDbf, Allandok.Vkod, adotorzsszam);
            if (konyvelt != null) { return konyvelt.Field<string>(Allandok.Vkod).Trim(); }
            var kod = adotorzsszam ?? (kozossegi.Length > 2 ? new string(kozossegi.Where(char.IsDigit).Take(8).ToArray()) : "M" + maganszemelySorszam.ToString("0000000"));
            var vevok = new RogzitesUjPartnerkentModel(null, konyvelesbolAtvettAdatok, true);
            if (vevok.HasznaltPartnerKod(kod)) { kod = vevok.GetPartnerKod(); }
            new PartnerKereseseModel(null, konyvelesbolAtvettAdatok, true).HozzaadPartnerekhez(kod, nev);
            return kod;
        }

        /// <summary>A feladási fájlok írása a cég könyvtárába.</summary>
        public void CreateExportFiles()
        {
            var dbfFajlGeneralo = new DbfFajlGeneralo(ceg.Konyveloprogram);
            var konyvtar = ceg.KonyvelesiAllomanyEleresiUtvonala;
            dbfFajlGeneralo.GeneralFelvevoDbf(konyvtar, FelvevoList);
            dbfFajlGeneralo.GeneralFelkiszDbf(konyvtar, FelkiszList);
            if (ceg.KimenoSzamlakCsakAnalitikaba) { return; }
            dbfFajlGeneralo.GeneralFelnfDbf(konyvtar, FelnfList);
            dbfFajlGeneralo.GeneralFelntDbf(konyvtar, FelntList);
        }
    }
}
