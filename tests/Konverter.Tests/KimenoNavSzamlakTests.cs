/*
 * Tests the outgoing NAV invoice flow end to end, then the accounting rules it relies on. A
 * company with V, P and E journals gets a customer DBF and three stored InvoiceData XMLs. Its
 * invoice window is opened and the ledger-account and customer-code dialogs are answered. The
 * export is then checked row by row in the written DBF tables. Smaller tests call SzamlaGeneralo
 * directly, checking revenue posting by VAT rate or payment method and the EU goods/service split,
 * and drive the unique customer code dialog on its own.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.View;
using Konverter.Entities;
using Xunit;
using static Konverter.Tests.BejovoNavSzamlakTests;

namespace Konverter.Tests
{
    public class KimenoNavSzamlakTests
    {
        /// <summary>
        /// Layout of the customer DBF record. Each DbfMezo gives the column name, type C
        /// (character) and width, so Vkod holds at most 8 characters.
        /// </summary>
        internal class VevoRekord
        {
            [DbfMezo("VKOD", 'C', 8)] public string Vkod { get; set; }
            [DbfMezo("VNEV", 'C', 50)] public string Vnev { get; set; }
            [DbfMezo("ADOSZAM", 'C', 13)] public string Adoszam { get; set; }
        }

        /// <summary>Kimenő számla InvoiceData 3.0 XML-je: a vevő adatai (customerInfo tartalma), fizetési mód, pénznem, árfolyam, áfarovatok.</summary>
        private static string SzamlaXml(string szam, string vevo, string fizetesiMod, string penznem, decimal arfolyam, decimal bruttoHuf, params (decimal kulcs, decimal netto, decimal afa, decimal nettoHuf, decimal afaHuf)[] rovatok) =>
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/3.0/data\" xmlns:base=\"http://schemas.nav.gov.hu/OSA/3.0/base\">" +
            $"<invoiceNumber>{szam}</invoiceNumber><invoiceIssueDate>2026-11-12</invoiceIssueDate><completenessIndicator>false</completenessIndicator><invoiceMain><invoice><invoiceHead>" +
            "<supplierInfo><supplierTaxNumber><base:taxpayerId>12345678</base:taxpayerId></supplierTaxNumber><supplierName>Bolt Kft</supplierName></supplierInfo>" +
            $"<customerInfo>{vevo}<customerAddress><base:simpleAddress><base:countryCode>HU</base:countryCode><base:postalCode>6720</base:postalCode><base:city>Szeged</base:city><base:additionalAddressDetail>Kárász utca 2.</base:additionalAddressDetail></base:simpleAddress></customerAddress></customerInfo>" +
            $"<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>2026-11-12</invoiceDeliveryDate><currencyCode>{penznem}</currencyCode><exchangeRate>{arfolyam}</exchangeRate><paymentMethod>{fizetesiMod}</paymentMethod><invoiceAppearance>ELECTRONIC</invoiceAppearance></invoiceDetail>" +
            "</invoiceHead><invoiceSummary><summaryNormal>" +
            string.Concat(rovatok.Select(r => $"<summaryByVatRate><vatRate><vatPercentage>{(r.kulcs / 100m).ToString(CultureInfo.InvariantCulture)}</vatPercentage></vatRate><vatRateNetData><vatRateNetAmount>{r.netto}</vatRateNetAmount><vatRateNetAmountHUF>{r.nettoHuf}</vatRateNetAmountHUF></vatRateNetData>" +
                $"<vatRateVatData><vatRateVatAmount>{r.afa}</vatRateVatAmount><vatRateVatAmountHUF>{r.afaHuf}</vatRateVatAmountHUF></vatRateVatData></summaryByVatRate>")) +
            $"<invoiceNetAmount>0</invoiceNetAmount><invoiceVatAmount>0</invoiceVatAmount></summaryNormal><summaryGrossData><invoiceGrossAmount>0</invoiceGrossAmount><invoiceGrossAmountHUF>{bruttoHuf}</invoiceGrossAmountHUF></summaryGrossData></invoiceSummary></invoice></invoiceMain></InvoiceData>";

        private static Ceg CegKimenoSzamlakkal()
        {
            // Customer 200 is written to VEVO.DBF in the accounting folder. K-1 is later expected
            // to match it, since the XML buyer has the same tax number.
            var ceg = PenztargepTests.UjCegPenztargeppel("V", "P", "E");
            ceg.Konyveloprogram = KulsoProgramTipus.Wujegyke;
            new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "VEVO.DBF"), new[] { new VevoRekord { Vkod = "200", Vnev = "Törzsvevő Kft", Adoszam = "22223333-2-06" } });
            // The three invoices cover three cases. K-1 is a domestic company paying by transfer
            // with 27% and 5% parts: 10000 + 2700 + 2000 + 100 = 14800. K-2 is a private person
            // paying cash: 1000 + 270 = 1270. K-3 is an EU company invoiced 100 EUR at rate 400,
            // which gives 40000 HUF at 0%.
            foreach (var (szam, xml) in new[] {
                ("K-1", SzamlaXml("K-1", "<customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>22223333</base:taxpayerId></customerTaxNumber></customerVatData><customerName>Törzsvevő Kft</customerName>",
                    "TRANSFER", "HUF", 1m, 14800m, (27m, 10000m, 2700m, 10000m, 2700m), (5m, 2000m, 100m, 2000m, 100m))),
                ("K-2", SzamlaXml("K-2", "<customerVatStatus>PRIVATE_PERSON</customerVatStatus><customerName>Magán Béla</customerName>", "CASH", "HUF", 1m, 1270m, (27m, 1000m, 270m, 1000m, 270m))),
                ("K-3", SzamlaXml("K-3", "<customerVatStatus>OTHER</customerVatStatus><customerVatData><communityVatNumber>DE123456789</communityVatNumber></customerVatData><customerName>Kunde GmbH</customerName>",
                    "TRANSFER", "EUR", 400m, 40000m, (0m, 100m, 0m, 40000m, 0m))) })
            {
                // Devizanem is HUF on every stored row. The EUR expected for K-3 in felkulk must
                // therefore come from the XML's currencyCode.
                KonverterContext.GetDb().CaldarelAdatok.Add(new CaldarelAdat
                {
                    SzamlaSorszam = szam, KibocsatasDatuma = new DateTime(2026, 11, 12), Devizanem = "HUF", Xml = Encoding.UTF8.GetBytes(xml), XmlVerzio = LetoltottXmlVerzio.NAV30, TranzakcioAzonosito = "T" + szam, Ceg = ceg
                });
            }
            KonverterContext.GetDb().SaveChanges();
            return ceg;
        }

        /// <summary>A kimenő számlák főkönyvi számainak ablaka kitöltve (árbevétel áfakulcs szerint).</summary>
        private static bool FokonyviSzamok(Form f)
        {
            // Returns false for any other form so the caller can try its other cases. Each text
            // box is found by the tbx prefix plus the field name.
            if (!(f is FokonyviSzamokBeallitasaView fokszamok)) { return false; }
            foreach (var (mezo, ertek) in new[] { ("BelfoldiVevokFtbanFokszam", "311"), ("KulfoldiVevokDevizabanFokszam", "316"), ("FizetendoAfaFokszam", "467"), ("PenztarFokszam", "381"),
                ("BelfoldiErtekesites27NettoArbevetelFokszam", "9111"), ("BelfoldiErtekesites27Gyujto", "G27"), ("BelfoldiErtekesites5NettoArbevetelFokszam", "9115"), ("EUErtekesitesNettoArbFokszam", "9141") })
            {
                Ui.Vezerlo<TextBox>(fokszamok, "tbx" + mezo).Text = ertek;
            }
            // Pressing Tovább stores the accounts on the company; the main test then reads the 27%
            // revenue account back from ceg.
            Ui.Vezerlo<Button>(fokszamok, "btnTovabb").PerformClick();
            return true;
        }

        /// <summary>A kimenő számlák feladása a V, P és E naplókra.</summary>
        private static void Felad(SzamlakFeldolgozasaView view)
        {
            Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
            // Outgoing export reuses the incoming export form. Only the label reads Vevő napló;
            // the boxes keep their supplier names, so V goes into tbxSzallitoNaplo.
            var feladas = Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single();
            Assert.Equal("Vevő napló:", feladas.Controls.Find("label2", true).Single().Text);
            Ui.Vezerlo<TextBox>(feladas, "tbxSzallitoNaplo").Text = "V";
            Ui.Vezerlo<TextBox>(feladas, "tbxPenztarNaplo").Text = "P";
            Ui.Vezerlo<TextBox>(feladas, "tbxDevizasSzallitoNaplo").Text = "E";
            Ui.Vezerlo<Button>(feladas, "btnFeladas").PerformClick();
        }

        [Fact]
        public void KimenoNavSzamlak_FokonyviSzamokVevokodokEsFeladas()
        {
            // ceg is declared outside the UI block so the DBF checks can run after it ends.
            Ceg ceg = null;
            Ui.Futtat(u =>
            {
                ceg = CegKimenoSzamlakkal();
                // The accounts dialog is filled in by FokonyviSzamok, and the unique customer code
                // dialog is passed with Tovább. Every other form returns false.
                u.Parbeszed = f =>
                {
                    if (FokonyviSzamok(f)) { return true; }
                    if (f is FeltoltesEgyediVevokoddalView egyedi)
                    {
                        Ui.Vezerlo<Button>(egyedi, "btnTovabb").PerformClick();
                        return true;
                    }
                    return false;
                };
                // Two No answers go to the two confirmations met on the way. In the shared-code
                // test the first answer is Yes instead.
                u.Valaszok.Enqueue(DialogResult.No);
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, true);
                    Assert.Equal("9111", ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam);
                    Ui.Vezerlo<Button>(view, "btnVevokodFeltoltes").PerformClick();
                    var szamlak = Ui.Vezerlo<DataGridView>(view, "dgvSzamlak").Rows.Cast<DataGridViewRow>().Select(r => (Szamla)r.DataBoundItem).ToList();
                    // K-1 matches existing customer 200; K-2 and K-3 get the next free codes, 201
                    // and 202.
                    Assert.Equal(new[] { ("K-1", "200"), ("K-2", "201"), ("K-3", "202") }, szamlak.Select(s => (s.Sorszam, s.Partnerkod)));
                    Felad(view);
                }
            });
            // maganszem is 1 only for K-2, whose customerVatStatus is PRIVATE_PERSON.
            Assert.Equal(new[] { ("200", "Törzsvevő Kft", "0"), ("201", "Magán Béla", "1"), ("202", "Kunde GmbH", "0") },
                Tabla(ceg, "felvevo.dbf").Select(r => (r.Field<string>("vkod"), r.Field<string>("vnev"), r.Field<string>("maganszem"))).OrderBy(v => v.Item1));
            // HUF invoices go to felkisz, with fizmod 2 for K-1's TRANSFER and 4 for K-2's CASH.
            // The 27% part fills alap1/afa1 and the 5% part alap2/afa2; K-2 has no 5% part, so its
            // second slot is zero.
            Assert.Equal(new[] { ("K-1", "2", 10000m, 2700m, 2000m, 100m, 14800m), ("K-2", "4", 1000m, 270m, 0m, 0m, 1270m) },
                Tabla(ceg, "felkisz.dbf").Select(r => (r.Field<string>("azon"), r.Field<string>("fizmod"), Szam(r, "alap1"), Szam(r, "afa1"), Szam(r, "alap2"), Szam(r, "afa2"), Szam(r, "vegossz"))));
            var felkulk = Tabla(ceg, "felkulk.dbf").Single();
            // K-3 goes to felkulk in EUR at rate 400: base 100 EUR and 100 × 400 = 40000 HUF.
            Assert.Equal(("K-3", "EUR", 400m, 100m, 40000m), (felkulk.Field<string>("azon"), felkulk.Field<string>("penznem"), Szam(felkulk, "arfolyam"), Szam(felkulk, "devalap1"), Szam(felkulk, "ftalap1")));
            var felnt = Tabla(ceg, "felnt.dbf");
            // Each entry is grouped by journal plus serial number and must balance: the total of
            // its T rows equals the total of its K rows.
            foreach (var tetel in felnt.GroupBy(r => r.Field<string>("naplo") + r.Field<string>("sorszam")))
            {
                Assert.Equal(tetel.Where(r => r.Field<string>("tk") == "T").Sum(r => Szam(r, "ossz")), tetel.Where(r => r.Field<string>("tk") == "K").Sum(r => Szam(r, "ossz")));
            }
            // Entry V/1 is K-1. Account 311 carries the gross 14800 against 10000 on 9111 with
            // collector G27 and 2000 on 9115, each followed by its VAT on 467. Base rows are
            // marked FA and VAT rows FF.
            Assert.Equal(new[] { ("T", "311", 14800m, "", ""), ("K", "9111", 10000m, "FA", "G27"), ("K", "467", 2700m, "FF", ""), ("K", "9115", 2000m, "FA", ""), ("K", "467", 100m, "FF", "") },
                felnt.Where(r => r.Field<string>("naplo") == "V" && r.Field<string>("sorszam") == "1").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"), r.Field<string>("alapafa"), r.Field<string>("gyujto"))));
            // The E journal holds K-3: 316 against the EU sales account 9141, 40000 each.
            Assert.Equal(new[] { ("T", "316", 40000m), ("K", "9141", 40000m) }, felnt.Where(r => r.Field<string>("naplo") == "E").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"))));
            // The P journal gets one pair for the cash invoice K-2: cash account 381 against
            // customer account 311.
            Assert.Equal(new[] { ("T", "381"), ("K", "311") }, felnt.Where(r => r.Field<string>("naplo") == "P").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"))));
            // The states are read after Reset, and every invoice, the EUR one included, must be
            // Feldolgozott after the export.
            KonverterContext.GetDb().Reset();
            Assert.All(KonverterContext.GetDb().CaldarelAdatok.ToList(), c => Assert.Equal(CaldarelAdatAllapot.Feldolgozott, c.Allapot));
        }

        /// <summary>A közös vevőkód FELVEVO rekordja a regisztrált közös vevő, egyik vevő adószáma és címe nélkül.</summary>
        [Fact]
        public void KozosVevokod_FelvevoRekordjaAKozosVevo()
        {
            Ceg ceg = null;
            Ui.Futtat(u =>
            {
                ceg = CegKimenoSzamlakkal();
                // FokonyviSzamok is used directly as the handler; it returns false for every other
                // form.
                u.Parbeszed = FokonyviSzamok;
                // Yes to the first confirmation puts the customers that have no code under one
                // shared code, 201, instead of 201 and 202.
                u.Valaszok.Enqueue(DialogResult.Yes);
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, true);
                    Ui.Vezerlo<Button>(view, "btnVevokodFeltoltes").PerformClick();
                    Felad(view);
                }
            });
            // The shared record carries only the name Közös vevő with an empty tax number and
            // postal code, while 200 keeps real customer data.
            Assert.Equal(new[] { ("200", "Törzsvevő Kft", "22223333", "6720"), ("201", "Közös vevő", "", "") },
                Tabla(ceg, "felvevo.dbf").Select(r => (r.Field<string>("vkod"), r.Field<string>("vnev"), r.Field<string>("adoszam"), r.Field<string>("irszam"))).OrderBy(v => v.Item1));
        }

        /// <summary>
        /// Külföldi vevő árbevétele: áfakulcs szerinti bontásnál a közösségi termékértékesítés, a
        /// szolgáltatásnyújtás (az áfarovat esete vagy a tételek jellege szerint) a saját számlájára;
        /// fizetési mód szerinti bontásnál a fizetési mód számlájára, az EA áfairánnyal.
        /// </summary>
        [Fact]
        public void KimenoKontirozas_KulfoldiTermekVagySzolgaltatas()
        {
            // Only the accounts these cases reach are set. The rounding account is required even
            // though these invoices balance.
            var ceg = new Ceg { KulfoldiVevokDevizabanFokszam = "316", EUErtekesitesNettoArbevetelFokszam = "9141", EUErtekesitesArbevetelGyujto = "GT", EUSzolgaltatasNyujtasNettoArbevetelFokszam = "9142",
                EUSzolgaltatasNyujtasArbevetelGyujto = "GSZ", AtutalasArbevetelFokszam = "9102", RoundingDefferenceGLA = "8699" };
            // A new empty folder serves as the accounting folder, so no existing customer can be
            // found.
            var adatok = new KonyvelesbolAtvettAdatok(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_ures_" + Guid.NewGuid().ToString("N"))).FullName, new DbfOlvaso());
            // Builds one EU invoice of 100 EUR at 400 with a single 0% part, then posts it. The
            // vatPercentage element is swapped for the given exemption or out-of-scope element,
            // and the invoice lines are inserted right after invoiceHead.
            Szamla Kontiroz(string vatRate, string tetelek, bool fizetesiModSzerint)
            {
                var xml = SzamlaXml("E-1", "<customerVatStatus>OTHER</customerVatStatus><customerVatData><communityVatNumber>DE123456789</communityVatNumber></customerVatData><customerName>Kunde GmbH</customerName>",
                    "TRANSFER", "EUR", 400m, 40000m, (0m, 100m, 0m, 40000m, 0m)).Replace("<vatPercentage>0</vatPercentage>", vatRate).Replace("</invoiceHead>", "</invoiceHead>" + tetelek);
                var szamla = SzamlaGeneralo.Letrehoz(new CaldarelAdat { Xml = Encoding.UTF8.GetBytes(xml) }, ceg, adatok, true);
                SzamlaGeneralo.GeneralKimenoKontirozas(szamla, ceg, fizetesiModSzerint, true);
                return szamla;
            }
            (string, string, string) Arbevetel(Szamla szamla) => (szamla.Kontirozas[1].FokonyviSzam, szamla.Kontirozas[1].Gyujto, szamla.Kontirozas[1].AfaIrany);
            const string Szolgaltatasok = "<invoiceLines><line><lineNatureIndicator>SERVICE</lineNatureIndicator></line></invoiceLines>";
            // The KBAET exemption case wins over SERVICE lines and gives the EU goods account.
            Assert.Equal(("9141", "GT", "EA"), Arbevetel(Kontiroz("<vatExemption><case>KBAET</case><reason>x</reason></vatExemption>", Szolgaltatasok, false)));
            // The EUFAD37 out-of-scope case gives the EU service account even with no lines.
            Assert.Equal(("9142", "GSZ", "EA"), Arbevetel(Kontiroz("<vatOutOfScope><case>EUFAD37</case><reason>x</reason></vatOutOfScope>", "", false)));
            // With ATK, the SERVICE lines lead to the service account.
            Assert.Equal(("9142", "GSZ", "EA"), Arbevetel(Kontiroz("<vatOutOfScope><case>ATK</case><reason>x</reason></vatOutOfScope>", Szolgaltatasok, false)));
            // By payment method the TRANSFER revenue account 9102 is used with no collector, yet
            // the VAT direction stays EA.
            Assert.Equal(("9102", (string)null, "EA"), Arbevetel(Kontiroz("<vatOutOfScope><case>EUFAD37</case><reason>x</reason></vatOutOfScope>", "", true)));
        }

        [Fact]
        public void KimenoKontirozas_ArbevetelAfakulcsVagyFizetesiModSzerint()
        {
            var ceg = new Ceg { BelfoldiVevokFokszam = "311", FizetendoAfaFokszam = "467", BelfoldiErtekesitesNettoArbevetele27Fokszam = "9111", BelfoldiErtekesitesNettoArbevetele5Fokszam = "9115", KeszpenzArbevetelFokszam = "9104", RoundingDefferenceGLA = "8699" };
            // The parts add to 1000 + 270 + 96 + 4 = 1370 against a gross of 1371, so 1 must go to
            // the rounding account 8699.
            var szamla = new Szamla { UgyletIrany = Szamla.UgyletIranyaEnum.Kimeno, BruttoOsszesen = 1371m };
            szamla.Analitika.FizetesMod = FizetesMod.Keszpenz;
            szamla.Analitika.Tetelek.Add(new Analitika.Tetel { AfaKulcs = "27", NettoHuf = 1000m, AfaHuf = 270m });
            // The 5% rate written as 05 still maps to the 5% account 9115.
            szamla.Analitika.Tetelek.Add(new Analitika.Tetel { AfaKulcs = "05", NettoHuf = 96m, AfaHuf = 4m });
            SzamlaGeneralo.GeneralKimenoKontirozas(szamla, ceg, false, true);
            // Order: receivable first, then each rate's net and VAT in item order, rounding last.
            Assert.Equal(new[] { (TK.T, "311", 1371m), (TK.K, "9111", 1000m), (TK.K, "467", 270m), (TK.K, "9115", 96m), (TK.K, "467", 4m), (TK.K, "8699", 1m) }, szamla.Kontirozas.Tetelek.Select(t => (t.TK, t.FokonyviSzam, t.Osszeg)));
            // By payment method both net parts go to the cash revenue account 9104. The six-item
            // result shows that the second call rebuilds Kontirozas instead of appending to it.
            SzamlaGeneralo.GeneralKimenoKontirozas(szamla, ceg, true, true);
            Assert.Equal(new[] { "311", "9104", "467", "9104", "467", "8699" }, szamla.Kontirozas.Tetelek.Select(t => t.FokonyviSzam));
        }

        [Fact]
        public void EgyediVevokodok_KijeloltekVevonkentKulonKodotKapnak()
        {
            var adatok = new KonyvelesbolAtvettAdatok(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_ures_" + Guid.NewGuid().ToString("N"))).FullName, new DbfOlvaso());
            // Code 7 is registered as an existing partner, so new codes must continue from 8.
            new PartnerKereseseModel(new Partner(), adatok, true).HozzaadPartnerekhez("7", "Meglévő");
            // C already has code 7; E and F share a tax number.
            var szamlak = new SzamlaSortableBindingList { new Szamla { Sorszam = "A" }, new Szamla { Sorszam = "B" }, new Szamla { Sorszam = "C", Partnerkod = "7" }, new Szamla { Sorszam = "D" },
                new Szamla { Sorszam = "E", Szallito = new Partner { Adoszam = "12345678-2-41" } }, new Szamla { Sorszam = "F", Szallito = new Partner { Adoszam = "12345678-2-41" } } };
            Ui.Futtat(u =>
            {
                u.Parbeszed = f =>
                {
                    // Unchecks the third grid row, inverts the selection so that row alone stays
                    // marked, and skips it. The final check expects D to be the skipped invoice.
                    var racs = Ui.Vezerlo<DataGridView>(f, "dgvSzamlak");
                    racs.Rows[2].Cells[0].Value = false;
                    Ui.Vezerlo<Button>(f, "btnKijelolesMegforditasa").PerformClick();
                    Ui.Vezerlo<Button>(f, "btnKihagy").PerformClick();
                    return true;
                };
                using (var view = new FeltoltesEgyediVevokoddalView()) { new FeltoltesEgyediVevokoddalPresenter(view, new FeltoltesEgyediVevokoddalModel(szamlak, adatok)).MegjelenitView(); }
                // The second run accepts the rest with Tovább. A and B get 8 and 9, and E and F
                // share 10 through their common tax number.
                u.Parbeszed = f => { Ui.Vezerlo<Button>(f, "btnTovabb").PerformClick(); return true; };
                using (var view = new FeltoltesEgyediVevokoddalView()) { new FeltoltesEgyediVevokoddalPresenter(view, new FeltoltesEgyediVevokoddalModel(szamlak, adatok)).MegjelenitView(); }
            });
            // Egy vevő (azonos adószám) két számlája egy kódot kap.
            Assert.Equal(new[] { ("A", "8", false), ("B", "9", false), ("C", "7", false), ("D", null, true), ("E", "10", false), ("F", "10", false) }, szamlak.Select(s => (s.Sorszam, s.Partnerkod, s.Kihagyva)));
        }
    }
}
