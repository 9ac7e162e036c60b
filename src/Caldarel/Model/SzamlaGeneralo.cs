/*
 * Turns a stored NAV invoice (InvoiceData XML) into a Szamla that can be posted: header and
 * partner data, one analytics row per VAT rate, the partner code from the accounting program's
 * partner table, and, for incoming invoices, the ledger entries. Letrehoz drives the whole path
 * and calls the helpers in a fixed order, because each step reads what the one before it set.
 * GeneralBejovoKontirozas and GeneralKimenoKontirozas rebuild the entries from scratch, so they
 * can be run again after the partner or settings change. Both finish with HozzaadKerekites, which
 * needs at least one entry already in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Konverter.Core;
using Konverter.Entities;
using Konverter.Invoice.Importers;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A letöltött és tárolt NAV számla (InvoiceData 3.0) feldolgozható Szamla-vá alakítása: partner
    /// a könyvelő program partnerkódjával, analitika áfakulcsonként, bejövő számlánál a kontírozás.
    /// </summary>
    public static class SzamlaGeneralo
    {
        /// <summary>Áfaarányosításnál minden kulcs ezt a gyűjtőkódot kapja.</summary>
        private const string AranyositottAfaGyujto = "68";

        /// <summary>
        /// kimeno chooses which XML partner becomes szamla.Szallito: the customer on outgoing
        /// invoices, the supplier on incoming ones. It also chooses the partner table and the VAT
        /// collector codes. adatok is read for partner matching only.
        /// </summary>
        public static Szamla Letrehoz(CaldarelAdatAlap adat, Ceg ceg, KonyvelesbolAtvettAdatok adatok, bool kimeno)
        {
            // The stored bytes are decoded as UTF-8 before deserialising.
            var invoiceData = Segedprogramok.Deserialize<InvoiceData>(Encoding.UTF8.GetString(adat.Xml));
            var szamla = invoiceData.invoiceMain.invoice;
            var reszletek = szamla.invoiceHead.invoiceDetail;
            // A missing currency code counts as forint, so every later HUF check treats the
            // invoice as a forint invoice.
            var devizanem = string.IsNullOrEmpty(reszletek.currencyCode) ? Allandok.HUF : reszletek.currencyCode;
            // The rate is 1 for forint, and also when the XML rate is 0. Direction has four
            // values, from kimeno and currency: a EUR invoice with kimeno false becomes
            // BejovoDevizas. Invoices already in the Konyvelt state start out skipped.
            var eredmeny = new Szamla
            {
                Sorszam = invoiceData.invoiceNumber,
                KibocsatasDatuma = invoiceData.invoiceIssueDate,
                TeljesitesDatuma = reszletek.invoiceDeliveryDate,
                Devizanem = devizanem,
                Arfolyam = devizanem == Allandok.HUF || reszletek.exchangeRate == 0 ? 1m : reszletek.exchangeRate,
                UgyletIrany = kimeno ? (devizanem == Allandok.HUF ? Szamla.UgyletIranyaEnum.Kimeno : Szamla.UgyletIranyaEnum.KimenoDevizas)
                    : (devizanem == Allandok.HUF ? Szamla.UgyletIranyaEnum.Bejovo : Szamla.UgyletIranyaEnum.BejovoDevizas),
                ModositoVagyErvenytelenitoSzamla = szamla.invoiceReference != null,
                CaldarelAdat = adat,
                Kihagyva = adat.Allapot == CaldarelAdatAllapot.Konyvelt,
            };
            // The property named Szallito holds the customer on outgoing invoices. Every later
            // step reads the partner from here, whatever the direction.
            eredmeny.Szallito = kimeno ? Vevo(szamla.invoiceHead.customerInfo) : Szallito(szamla.invoiceHead.supplierInfo);
            // The displayed partner name starts as the XML name. BeallitPartnerkod may later add
            // the accounting program's own name next to it.
            eredmeny.Partnernev = eredmeny.Szallito.Nev;

            // The VAT obligation date is the delivery date. The payment deadline is set only when
            // the XML marks it as specified.
            var analitika = eredmeny.Analitika;
            analitika.AfaKotelezettsegDatuma = eredmeny.TeljesitesDatuma;
            analitika.FizetesiHatarido = reszletek.paymentDateSpecified ? reszletek.paymentDate : (DateTime?)null;
            // CASH, CARD, VOUCHER and OTHER map to their own methods. Any other value, including a
            // missing one, becomes bank transfer.
            analitika.FizetesMod = reszletek.paymentMethod == "CASH" ? FizetesMod.Keszpenz : reszletek.paymentMethod == "CARD" ? FizetesMod.Bankkartya
                : reszletek.paymentMethod == "VOUCHER" ? FizetesMod.Utalvany : reszletek.paymentMethod == "OTHER" ? FizetesMod.Egyeb : FizetesMod.Atutalas;
            analitika.Azonosito = adat.TranzakcioAzonosito;
            analitika.Kisadozo = reszletek.smallBusinessIndicator;
            analitika.PenzforgalmiElszamolas = reszletek.cashAccountingIndicator;
            // Each VAT row gets only the collector code for its direction: deductible for incoming
            // invoices, payable for outgoing ones. The other one stays null.
            void HozzaadTetel(VatRateType kulcs, string afaKulcs, decimal netto, decimal nettoHuf, decimal afa, decimal afaHuf) => analitika.Tetelek.Add(new Analitika.Tetel
            {
                AfaKulcs = afaKulcs, Netto = netto, NettoHuf = nettoHuf, Afa = afa, AfaHuf = afaHuf,
                LevonhatoAfaGyujto = kimeno ? null : LevonhatoAfaGyujto(ceg, afaKulcs),
                FizetendoAfaGyujto = kimeno ? FizetendoAfaGyujto(afaKulcs) : null,
                Szolgaltatas = Szolgaltatas(kulcs, szamla)
            });
            // A missing normal summary yields no rows from this loop, so simplified invoices are
            // handled only by the next loop.
            foreach (var rovat in szamla.invoiceSummary.summaryNormal?.summaryByVatRate ?? new SummaryByVatRateType[0])
            {
                // Domestic reverse charge overrides the percentage and uses the FA key. A row
                // without VAT data gets 0 VAT in both currency and forint.
                HozzaadTetel(rovat.vatRate, rovat.vatRate.vatDomesticReverseCharge ? Configurations.AFA_KULCS_FA : AfaKulcs(rovat.vatRate),
                    rovat.vatRateNetData.vatRateNetAmount, rovat.vatRateNetData.vatRateNetAmountHUF, rovat.vatRateVatData?.vatRateVatAmount ?? 0m, rovat.vatRateVatData?.vatRateVatAmountHUF ?? 0m);
            }
            // Egyszerűsített számlán adótartalmanként a bruttó összeg; a nettó és az áfa a fájlból beolvasott számlákéval azonos szabály szerint.
            foreach (var rovat in szamla.invoiceSummary.summarySimplified ?? new SummarySimplifiedType[0])
            {
                // The VAT content is passed only when the XML flags it as specified. Otherwise
                // null goes in.
                var adotartalom = rovat.vatRate.vatContentSpecified ? rovat.vatRate.vatContent : (decimal?)null;
                var forint = InvoiceImporter.EgyszerusitettRovat(adotartalom, rovat.vatContentGrossAmountHUF);
                // The currency-side call passes 0 for forint invoices and 2 otherwise as its third
                // argument. The forint-side call leaves that argument at its default.
                var deviza = InvoiceImporter.EgyszerusitettRovat(adotartalom, rovat.vatContentGrossAmount, devizanem == Allandok.HUF ? 0 : 2);
                // The key comes from the forint result's percentage. If there is none, it falls
                // back to 0 and so to AFA_KULCS_0.
                HozzaadTetel(rovat.vatRate, AfaKulcs(forint.szazalek ?? 0m), deviza.netto, forint.netto, deviza.afa, forint.afa);
            }
            // The gross total comes from the XML's forint gross amount when that is present.
            // Otherwise it is the sum built in the analytics. It can differ slightly from the row
            // sums, and that difference is what the rounding entry later takes up.
            eredmeny.BruttoOsszesen = szamla.invoiceSummary.summaryGrossData?.invoiceGrossAmountHUF ?? analitika.BruttoHuf;
            // The 5-forint rounding difference is computed only for cash-type payment on forint
            // invoices. Every other case gets 0.
            analitika.Kerekites = analitika.KeszpenzJellegu() && devizanem == Allandok.HUF ? Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(analitika.BruttoHuf) : 0m;

            // Must run after Szallito is set, because the match uses its tax base number.
            BeallitPartnerkod(eredmeny, kimeno ? adatok.VevoDbf : adatok.SzallDbf, kimeno ? Allandok.Vkod : Allandok.Vsz, kimeno ? Allandok.Vnev : Allandok.Vsznev);
            // Only incoming invoices are posted here. Outgoing posting needs two switches that
            // Letrehoz does not get, so it is not called from here.
            if (!kimeno)
            {
                GeneralBejovoKontirozas(eredmeny, ceg);
            }
            return eredmeny;
        }

        /// <summary>A százalékos kulcs kódja a könyvelő programban (27, 18, 05, 0); kulcs nélkül (mentes, nem tárgyi) 0.</summary>
        private static string AfaKulcs(VatRateType kulcs) => AfaKulcs(kulcs.vatPercentageSpecified ? Math.Round(kulcs.vatPercentage * 100m) : 0m);

        /// <summary>
        /// Only exactly 27, 18 and 5 map to their own keys. Any other percentage, for example 7 or
        /// an unspecified 0, falls to AFA_KULCS_0. Example: vatPercentage 0.27 × 100 = 27, which
        /// gives AFA_KULCS_27.
        /// </summary>
        private static string AfaKulcs(decimal szazalek) =>
            szazalek == 27m ? Configurations.AFA_KULCS_27 : szazalek == 18m ? Configurations.AFA_KULCS_18 : szazalek == 5m ? Configurations.AFA_KULCS_05 : Configurations.AFA_KULCS_0;

        /// <summary>
        /// Szolgáltatásnyújtás-e az áfarovat: a mentesség vagy a tárgyi hatályon kívüliség esete szerint
        /// (EUFAD37, EUFADE: másik tagállamban, HO: harmadik országban teljesített szolgáltatás; KBAET, KBAUK:
        /// közösségen belüli, EAM: export termékértékesítés), más esetben akkor, ha a számla minden tétele
        /// szolgáltatás (lineNatureIndicator).
        /// </summary>
        private static bool Szolgaltatas(VatRateType kulcs, InvoiceType szamla)
        {
            // The out-of-scope case is checked before the exemption case. If the row has neither,
            // eset is null and the line items decide.
            var eset = kulcs?.vatOutOfScope?.@case ?? kulcs?.vatExemption?.@case;
            if (eset == "EUFAD37" || eset == "EUFADE" || eset == "HO") { return true; }
            if (eset == "KBAET" || eset == "KBAUK" || eset == "EAM") { return false; }
            var tetelek = szamla.invoiceLines?.line ?? new LineType[0];
            // An invoice with no lines counts as not a service. Here All alone would give true.
            return tetelek.Length > 0 && tetelek.All(t => t.lineNatureIndicator == "SERVICE");
        }

        /// <summary>A levonható áfa gyűjtőkódja kulcsonként; áfaarányosításnál és fordított adózásnál 68.</summary>
        private static string LevonhatoAfaGyujto(Ceg ceg, string afaKulcs) =>
            afaKulcs == Configurations.AFA_KULCS_FA || (ceg.Afaaranyositas && afaKulcs != Configurations.AFA_KULCS_0) ? AranyositottAfaGyujto
            : afaKulcs == Configurations.AFA_KULCS_27 ? Configurations.AFAGYUJTO_KOD_66 : afaKulcs == Configurations.AFA_KULCS_18 ? Configurations.AFAGYUJTO_KOD_65
            : afaKulcs == Configurations.AFA_KULCS_05 ? Configurations.AFAGYUJTO_KOD_64 : string.Empty;

        /// <summary>A fizetendő áfa gyűjtőkódja kulcsonként (27% 07, 18% 06, 5% 05, 0% 08).</summary>
        private static string FizetendoAfaGyujto(string afaKulcs) =>
            afaKulcs == Configurations.AFA_KULCS_27 ? Allandok.AfaGyujtoKod07 : afaKulcs == Configurations.AFA_KULCS_18 ? Allandok.AfaGyujtoKod06
            : afaKulcs == Configurations.AFA_KULCS_05 ? Allandok.AfaGyujtoKod05 : Allandok.AfaGyujtoKod08;

        /// <summary>
        /// The supplier's group member tax number goes into Csoportazonosito, in the same joined
        /// format as the main tax number.
        /// </summary>
        private static Partner Szallito(SupplierInfoType szallito) => new Partner
        {
            Nev = szallito.supplierName, Adoszam = Adoszam(szallito.supplierTaxNumber), Csoportazonosito = Adoszam(szallito.groupMemberTaxNumber),
            KozossegiAdoszam = szallito.communityVatNumber, Bankszamlaszam = szallito.supplierBankAccountNumber, Cim = Cim(szallito.supplierAddress)
        };

        /// <summary>
        /// A customer without VAT data is treated as a private person. Every tax number field then
        /// stays null.
        /// </summary>
        private static Partner Vevo(CustomerInfoType vevo) => new Partner
        {
            Nev = vevo.customerName, Adoszam = Adoszam(vevo.customerVatData?.customerTaxNumber), Csoportazonosito = Adoszam(vevo.customerVatData?.customerTaxNumber?.groupMemberTaxNumber),
            KozossegiAdoszam = vevo.customerVatData?.communityVatNumber, Bankszamlaszam = vevo.customerBankAccountNumber, Cim = Cim(vevo.customerAddress),
            Tipus = vevo.customerVatData == null ? PartnerTipus.Maganszemely : PartnerTipus.Ceg
        };

        /// <summary>
        /// Joins the non-empty parts with dashes. Parts 12345678, 2, 41 give "12345678-2-41". With
        /// the VAT code missing the result is "12345678-41". A null input gives null.
        /// </summary>
        private static string Adoszam(TaxNumberType adoszam) =>
            adoszam == null ? null : string.Join("-", new[] { adoszam.taxpayerId, adoszam.vatCode, adoszam.countyCode }.Where(r => !string.IsNullOrEmpty(r)));

        private static Cim Cim(AddressType cim)
        {
            // The detailed address wins when present. Otherwise the simple one is used.
            if (cim?.detailedAddress is DetailedAddressType r)
            {
                return new Cim { OrszagKod = r.countryCode, Iranyitoszam = r.postalCode, Helyseg = r.city, KozteruletNev = r.streetName, KozteruletJelleg = r.publicPlaceCategory,
                    Hazszam = r.number, Epulet = r.building, Lepcsohaz = r.staircase, Emelet = r.floor, Ajto = r.door };
            }
            // Never returns null. A missing address gives a Cim whose fields are all null, so
            // KulfoldiVevo can read Cim.OrszagKod safely.
            var e = cim?.simpleAddress;
            return new Cim { OrszagKod = e?.countryCode, Iranyitoszam = e?.postalCode, Helyseg = e?.city, TovabbiCimAdatok = e?.additionalAddressDetail };
        }

        /// <summary>
        /// A partnerkód a könyvelő program partnertáblájából, ahol az adószám első nyolc számjegye
        /// egyezik; vele a könyvelésbeli név és a partner főkönyvi számai (FOKSZAM, FOKSZAM2).
        /// </summary>
        private static void BeallitPartnerkod(Szamla szamla, DataTable partnerek, string kodOszlop, string nevOszlop)
        {
            // With no tax base number, or no matching row, the invoice keeps no partner code and
            // the user has to pick one.
            var partner = KeresPartnert(partnerek, kodOszlop, szamla.Szallito.Adotorzsszam);
            if (partner != null) { BeallitPartner(szamla, partner, kodOszlop, nevOszlop); }
        }

        /// <summary>
        /// A könyvelő program partnertáblájának az a sora, amelynek adószáma az adótörzsszámmal kezdődik;
        /// null, ha nincs ilyen, nincs adótörzsszám, vagy a táblának nincs kód- vagy adószámoszlopa.
        /// </summary>
        public static DataRow KeresPartnert(DataTable partnerek, string kodOszlop, string adotorzsszam) =>
            string.IsNullOrEmpty(adotorzsszam) || !partnerek.Columns.Contains(kodOszlop) || !partnerek.Columns.Contains(Allandok.Adoszam) ? null
            : partnerek.AsEnumerable().FirstOrDefault(p => (p.Field<string>(Allandok.Adoszam) ?? string.Empty).StartsWith(adotorzsszam));

        /// <summary>
        /// A könyvelő program partnere a számlán (adószám szerint megtalálva vagy a partnerkeresésben
        /// választva): a kódja, a könyvelésbeli neve és a főkönyvi számai (FOKSZAM, FOKSZAM2).
        /// </summary>
        public static void BeallitPartner(Szamla szamla, DataRow partner, string kodOszlop, string nevOszlop)
        {
            // A missing name or ledger-account column leaves that field null rather than throwing.
            // The code is trimmed, and it stays null if the cell is null.
            var partnerek = partner.Table;
            szamla.Partnerkod = partner.Field<string>(kodOszlop)?.Trim();
            szamla.KonyvelesbolAtvettPartnernev = partnerek.Columns.Contains(nevOszlop) ? partner.Field<string>(nevOszlop) : null;
            szamla.Szallito.FokonyviSzamla = partnerek.Columns.Contains(Allandok.Fokszam) ? partner.Field<string>(Allandok.Fokszam) : null;
            szamla.Szallito.Ellenszamla = partnerek.Columns.Contains(Allandok.Fokszam2) ? partner.Field<string>(Allandok.Fokszam2) : null;
        }

        /// <summary>
        /// A bejövő számla kontírozása: a bruttó összeg követel a szállító (készpénzes számlánál, ha a
        /// cég csak pénztárnaplóra könyveli, a pénztár) számláján; áfakulcsonként a nettó tartozik a
        /// költségszámlán (LA), az áfa a levonható áfa számláján (LF), kulccsal és gyűjtőkóddal, kivéve
        /// pénzforgalmi, devizás számlánál és pénzforgalmi vagy alanyi mentes cégnél; alanyi mentes cégnél
        /// a bruttó a költség és nincs áfasor. A 10 forintnál kisebb eltérés a kerekítési számlára kerül.
        /// </summary>
        public static void GeneralBejovoKontirozas(Szamla szamla, Ceg ceg)
        {
            // Forint invoices fall back to the company's supplier account, currency invoices to
            // its domestic currency supplier account. A partner account taken from the accounting
            // program overrides both.
            var forintos = szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Bejovo;
            var szallitoFokszam = !string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) ? szamla.Szallito.FokonyviSzamla : forintos ? ceg.SzallitokFokszam : ceg.BelfoldiDevizasSzallitokFokszam;
            // With no counter account for the partner, costs go to ledger "5".
            var koltsegFokszam = !string.IsNullOrWhiteSpace(szamla.Szallito.Ellenszamla) ? szamla.Szallito.Ellenszamla : "5";
            var tetelek = szamla.Kontirozas.Tetelek;
            // Clearing first keeps a rerun from doubling the entries.
            tetelek.Clear();
            bool kellAfaParameter;
            // The cash register path applies only to cash-type, forint invoices without a
            // reverse-charge row.
            if (ceg.KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_CSAK_PENZTAR_NAPLORA && szamla.Analitika.KeszpenzJellegu() && forintos && !szamla.Analitika.VanForditottAfasTetel())
            {
                tetelek.Add(new Kontirozas.Tetel { TK = TK.K, FokonyviSzam = ceg.PenztarFokszamBeSzla, Osszeg = szamla.BruttoOsszesen });
                // On the cash register path only a subjectively exempt company drops the VAT
                // parameters. On the supplier path, cash accounting, currency, exempt status or a
                // cash-accounting company all drop them.
                kellAfaParameter = ceg.AlanyiMentes;
            }
            else
            {
                tetelek.Add(new Kontirozas.Tetel { TK = TK.K, FokonyviSzam = szallitoFokszam, Osszeg = szamla.BruttoOsszesen });
                kellAfaParameter = szamla.Analitika.PenzforgalmiElszamolas || !forintos || ceg.AlanyiMentes || ceg.PenzforgalmiAfas;
            }
            foreach (var rovat in szamla.Analitika.Tetelek)
            {
                // Only the 27, 18 and 5 keys carry VAT parameters and a VAT line. 0% and
                // reverse-charge rows get a cost line alone.
                var kodolt = rovat.AfaKulcs == Configurations.AFA_KULCS_27 || rovat.AfaKulcs == Configurations.AFA_KULCS_18 || rovat.AfaKulcs == Configurations.AFA_KULCS_05;
                var kodok = kodolt && !kellAfaParameter;
                // A subjectively exempt company books the gross amount as cost. Others book the
                // net. Example: net 1000, VAT 270 at 27% gives a 1000 LA cost line and a 270 LF
                // line, against a 1270 credit.
                tetelek.Add(new Kontirozas.Tetel
                {
                    TK = TK.T, FokonyviSzam = koltsegFokszam, Osszeg = ceg.AlanyiMentes ? rovat.BruttoHuf : rovat.NettoHuf,
                    AfaIrany = kodok ? Allandok.LA : string.Empty, AfaKulcs = kodok ? rovat.AfaKulcs : string.Empty, AfaGyujto = kodok ? rovat.LevonhatoAfaGyujto : string.Empty
                });
                // The VAT line is posted even when kodok is false. It then goes to the deductible
                // VAT account with blank parameters.
                if (kodolt && !ceg.AlanyiMentes)
                {
                    tetelek.Add(new Kontirozas.Tetel
                    {
                        TK = TK.T, FokonyviSzam = ceg.LevonhatoAfaFokszam, Osszeg = rovat.AfaHuf,
                        AfaIrany = kodok ? Allandok.LF : string.Empty, AfaKulcs = kodok ? rovat.AfaKulcs : string.Empty, AfaGyujto = kodok ? rovat.LevonhatoAfaGyujto : string.Empty
                    });
                }
            }
            // Runs last, so it sees every entry including the VAT lines.
            HozzaadKerekites(szamla, ceg);
        }

        /// <summary>A 10 forintnál kisebb eltérés az első sorral ellentétes oldalon a kerekítési számlára kerül.</summary>
        private static void HozzaadKerekites(Szamla szamla, Ceg ceg)
        {
            var egyenleg = szamla.Kontirozas.Egyenleg;
            // Only a non-zero difference strictly inside −9 to 9 is booked. A difference of 10 or
            // more is left for the user.
            if (egyenleg != 0 && egyenleg > -10 && egyenleg < 10)
            {
                // Both callers add a first entry before this runs, so index 0 always exists here.
                var elso = szamla.Kontirozas[0].TK;
                // The entry goes on the side opposite the first entry. Its amount is negated when
                // that first entry is a credit.
                szamla.Kontirozas.Tetelek.Add(new Kontirozas.Tetel { TK = elso == TK.K ? TK.T : TK.K, FokonyviSzam = ceg.RoundingDefferenceGLA, Osszeg = elso == TK.K ? -egyenleg : egyenleg });
            }
        }

        /// <summary>Külföldi vevő: nem magyar közösségi adószámú, vagy adószám nélküli, nem magyarországi címmel.</summary>
        private static bool KulfoldiVevo(Partner vevo) => KozossegiVevo(vevo) || (string.IsNullOrEmpty(vevo.Adoszam) && !string.IsNullOrEmpty(vevo.Cim.OrszagKod) && vevo.Cim.OrszagKod != "HU");

        /// <summary>
        /// An EU tax number counts as community only when present and not starting with HU.
        /// </summary>
        private static bool KozossegiVevo(Partner vevo) => !string.IsNullOrEmpty(vevo.KozossegiAdoszam) && !vevo.KozossegiAdoszam.StartsWith("HU");

        /// <summary>
        /// A kimenő számla kontírozása: a bruttó összeg tartozik a vevő (belföldi vagy külföldi, forintos
        /// vagy devizás; készpénzes számlánál, ha a cég csak pénztárnaplóra könyveli, a pénztár)
        /// számláján, a könyvelő programból átvett főkönyvi számával, ha azt kell használni; az
        /// árbevétel követel a fizetési mód számláján, vagy áfakulcsonként (belföld), illetve közösségi
        /// és export termékértékesítésként vagy szolgáltatásnyújtásként, a gyűjtőkkel; a fizetendő áfa
        /// követel a fizetendő áfa számláján.
        /// </summary>
        public static void GeneralKimenoKontirozas(Szamla szamla, Ceg ceg, bool arbevetelFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam)
        {
            var forintos = szamla.UgyletIrany == Szamla.UgyletIranyaEnum.Kimeno;
            var kulfoldi = KulfoldiVevo(szamla.Szallito);
            // The account taken from the accounting program is used only when the caller asks for
            // it and it is filled in. Otherwise it is chosen by foreign or domestic customer, then
            // by forint or currency.
            var vevoFokszam = hasznalKonyvelesbolAtvettFokszam && !string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) ? szamla.Szallito.FokonyviSzamla
                : kulfoldi ? (forintos ? ceg.KulfoldiVevokForintbanFokszam : ceg.KulfoldiVevokDevizabanFokszam) : (forintos ? ceg.BelfoldiVevokFokszam : ceg.BelfoldiVevokDevizabanFokszam);
            // The cash override applies only to forint invoices and replaces even an account taken
            // from the accounting program.
            if (ceg.KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_CSAK_PENZTAR_NAPLORA && szamla.Analitika.KeszpenzJellegu() && forintos)
            {
                vevoFokszam = ceg.PenztarFokszamKiSzla;
            }
            var tetelek = szamla.Kontirozas.Tetelek;
            // Cleared for the same rerun reason as in the incoming posting.
            tetelek.Clear();
            tetelek.Add(new Kontirozas.Tetel { TK = TK.T, FokonyviSzam = vevoFokszam, Osszeg = szamla.BruttoOsszesen });
            // One revenue account per payment method. It is used only when revenue is split by
            // payment method.
            var fizetesiModFokszam = new Dictionary<FizetesMod, string> { { FizetesMod.Atutalas, ceg.AtutalasArbevetelFokszam }, { FizetesMod.Keszpenz, ceg.KeszpenzArbevetelFokszam },
                { FizetesMod.Bankkartya, ceg.BankkartyaArbevetelFokszam }, { FizetesMod.Utalvany, ceg.UtalvanyArbevetelFokszam }, { FizetesMod.Egyeb, ceg.EgyebArbevetelFokszam } };
            var kozossegi = KozossegiVevo(szamla.Szallito);
            // Domestic rows with a key other than 27, 18 or 5 (0%, FA) fall back to the 0% revenue
            // account and collector.
            var kulcsok = new Dictionary<string, (string fokszam, string gyujto)> {
                { Configurations.AFA_KULCS_27, (ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam, ceg.BelfoldiErtekesites27ArbevetelGyujto) },
                { Configurations.AFA_KULCS_18, (ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam, ceg.BelfoldiErtekesites18ArbevetelGyujto) },
                { Configurations.AFA_KULCS_05, (ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam, ceg.BelfoldiErtekesites5ArbevetelGyujto) } };
            foreach (var rovat in szamla.Analitika.Tetelek)
            {
                var arbevetel = new Kontirozas.Tetel { TK = TK.K, Osszeg = rovat.NettoHuf };
                // Foreign rows carry no VAT key or collector. They carry only the EA or XA
                // direction.
                if (kulfoldi)
                {
                    // Fizetési mód szerinti bontásnál a fizetési mód számlájára, egyébként a közösségi vagy export termékértékesítés, illetve szolgáltatásnyújtás számlájára.
                    var (fokszam, gyujto) = arbevetelFizetesiModSzerint ? (fizetesiModFokszam[szamla.Analitika.FizetesMod], null)
                        : kozossegi ? (rovat.Szolgaltatas ? (ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam, ceg.EUSzolgaltatasNyujtasArbevetelGyujto) : (ceg.EUErtekesitesNettoArbevetelFokszam, ceg.EUErtekesitesArbevetelGyujto))
                        : rovat.Szolgaltatas ? (ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam, ceg.ExportSzolgaltatasNyujtasArbevetelGyujto) : (ceg.ExportErtekesitesNettoArbevetelFokszam, ceg.ExportErtekesitesArbevetelGyujto);
                    arbevetel.FokonyviSzam = fokszam;
                    arbevetel.Gyujto = gyujto;
                    arbevetel.AfaIrany = kozossegi ? Allandok.EA : Allandok.XA;
                }
                else
                {
                    // k is the tuple for 27, 18 or 5. The 0% fallback covers every other key.
                    var kulcs = kulcsok.TryGetValue(rovat.AfaKulcs, out var k) ? k : (fokszam: ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam, gyujto: ceg.BelfoldiErtekesites0ArbevetelGyujto);
                    // When split by payment method, the collector is cleared but the VAT key
                    // stays.
                    arbevetel.FokonyviSzam = arbevetelFizetesiModSzerint ? fizetesiModFokszam[szamla.Analitika.FizetesMod] : kulcs.fokszam;
                    arbevetel.Gyujto = arbevetelFizetesiModSzerint ? null : kulcs.gyujto;
                    arbevetel.AfaIrany = Allandok.FA;
                    arbevetel.AfaKulcs = rovat.AfaKulcs;
                    arbevetel.AfaGyujto = rovat.FizetendoAfaGyujto;
                }
                tetelek.Add(arbevetel);
                // A payable VAT line is added only for a non-zero forint VAT, so 0% and foreign
                // rows produce revenue lines alone.
                if (rovat.AfaHuf != 0)
                {
                    tetelek.Add(new Kontirozas.Tetel { TK = TK.K, FokonyviSzam = ceg.FizetendoAfaFokszam, Osszeg = rovat.AfaHuf, AfaIrany = Allandok.FF, AfaKulcs = rovat.AfaKulcs, AfaGyujto = rovat.FizetendoAfaGyujto });
                }
            }
            // Catches the gap between the gross total and the row sums.
            HozzaadKerekites(szamla, ceg);
        }
    }
}
