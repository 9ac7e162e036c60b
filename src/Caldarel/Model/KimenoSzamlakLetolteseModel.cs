/*
 * Specialises the NAV invoice download for outgoing invoices: a digest's partner fields are taken
 * from the customer. An invoice counts as already downloaded when the company already has a stored
 * row with its transaction ID or its invoice number. Each downloaded invoice is stored as a new
 * row and saved at once.
 */
using System;
using System.Linq;
using System.Text;
using Konverter.Entities;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A kimenő számlák letöltése: a partner a vevő, a számlák a KimenoCaldarelAdatok táblába kerülnek.
    /// </summary>
    public class KimenoSzamlakLetolteseModel : SzamlaLetoltesModel
    {
        /// <summary>
        /// The true flag makes the base query OUTBOUND invoices and send no supplier tax number.
        /// </summary>
        public KimenoSzamlakLetolteseModel(ICaldarelHttpClient kliens, Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
            : base(kliens, ceg, konyvelesbolAtvettAdatok, true)
        {
        }

        protected override SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
        {
            var szamlaKivonat = base.KonvertalSzamlaKivonatTipusra(invoiceDigest);
            szamlaKivonat.Partnernev = invoiceDigest.customerName;
            // Magánszemély vevőnek nincs adószáma.
            var csoporttag = !string.IsNullOrWhiteSpace(invoiceDigest.customerGroupMemberTaxNumber);
            // When a group member tax number is present, the member's number gives the tax base
            // and the group's number goes to CsoporttagAdotorzsszam. Only the first 8 characters
            // are kept, and a null number stays null.
            szamlaKivonat.Adotorzsszam = (csoporttag ? invoiceDigest.customerGroupMemberTaxNumber : invoiceDigest.customerTaxNumber)?.Substring(0, 8);
            szamlaKivonat.CsoporttagAdotorzsszam = csoporttag ? invoiceDigest.customerTaxNumber?.Substring(0, 8) : null;
            return szamlaKivonat;
        }

        /// <summary>A cég kimenő számlái között a tranzakcióazonosító vagy a számla sorszáma azonosít.</summary>
        public override void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat)
        {
            // An empty or null transaction ID never matches, so such digests are matched on
            // invoice number alone.
            var letoltott = KonverterContext.GetDb().CaldarelAdatok.Any(c => c.CegId == ceg.Id &&
                ((szamlaKivonat.TranzakcioAzonosito != null && szamlaKivonat.TranzakcioAzonosito != "" && c.TranzakcioAzonosito == szamlaKivonat.TranzakcioAzonosito) || c.SzamlaSorszam == szamlaKivonat.SzamlaSorszam));
            // The three state fields are always set together, so the grid and LetoltSzamlakAsync
            // see the same state.
            szamlaKivonat.Letoltendo = !letoltott;
            szamlaKivonat.Letoltve = letoltott;
            szamlaKivonat.Allapot = letoltott ? SzamlaKivonat.SzamlaKivonatAllapot.Letoltott : SzamlaKivonat.SzamlaKivonatAllapot.Letoltendo;
        }

        protected override void MentCaldarelAdat(SzamlaKivonat szamlaKivonat)
        {
            // Every row is stored as an original, normal invoice in NAV 3.0 XML, encoded as UTF-8
            // bytes. A missing gross total becomes 0 and a missing transaction ID becomes an empty
            // string.
            KonverterContext.GetDb().CaldarelAdatok.Add(new CaldarelAdat
            {
                SzamlaSorszam = szamlaKivonat.SzamlaSorszam,
                PartnerAdoszam = szamlaKivonat.Adotorzsszam,
                Partnernev = szamlaKivonat.Partnernev,
                TeljesitesDatuma = szamlaKivonat.TeljesitesDatuma,
                KibocsatasDatuma = szamlaKivonat.KibocsatasDatuma,
                BruttoVegosszeg = szamlaKivonat.BruttoVegosszeg.GetValueOrDefault(),
                Devizanem = szamlaKivonat.Devizanem,
                Xml = Encoding.UTF8.GetBytes(szamlaKivonat.Xml),
                XmlVerzio = LetoltottXmlVerzio.NAV30,
                Allapot = CaldarelAdatAllapot.Letoltott,
                MuveletTipus = CaldarelMuveletTipus.Eredeti,
                CaldarelSzamlaTipus = CaldarelSzamlaTipus.Normal,
                FizetiMod = szamlaKivonat.FizetesiModTipus,
                TranzakcioAzonosito = szamlaKivonat.TranzakcioAzonosito ?? string.Empty,
                Ceg = ceg
            });
            // Saving per invoice keeps already downloaded invoices stored even if a later one
            // fails.
            KonverterContext.GetDb().SaveChanges();
        }
    }
}
