/*
 * Specialises the shared invoice-download model for incoming invoices. A NAV invoice digest
 * becomes a summary keyed on eight-character supplier tax-number prefixes.
 * FrissitSzamlaKivonatAllapot compares those prefixes with the company's stored incoming invoices
 * to decide whether the summary still needs downloading, and MentCaldarelAdat stores them in a new
 * incoming-invoice record.
 */
namespace Konverter.Caldarel.Model
{
    using Konverter.Entities;
    using Konverter.Caldarel.View;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;
    using System.Text;
    using Konverter.Semak.NavOnlineSzamlaSema3;

    public class BejovoSzamlakLetolteseModel : SzamlaLetoltesModel
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public BejovoSzamlakLetolteseModel(ICaldarelHttpClient kliens, Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
            : base(kliens, ceg, konyvelesbolAtvettAdatok, false)
        {
        }

        /// <summary>
        /// Fills the supplier-side fields on top of the base conversion; each tax number is cut to
        /// its first eight characters, so a shorter value makes Substring throw.
        /// </summary>
        protected override SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
        {
            var szamlaKivonat = base.KonvertalSzamlaKivonatTipusra(invoiceDigest);

            szamlaKivonat.Partnernev = invoiceDigest.supplierName;

            // Without a group member number, e.g. supplierTaxNumber "12345678-2-41", Adotorzsszam
            // is "12345678" and there is no group prefix; otherwise the member's prefix becomes
            // Adotorzsszam and the supplier's prefix moves to CsoporttagAdotorzsszam.
            if (string.IsNullOrWhiteSpace(invoiceDigest.supplierGroupMemberTaxNumber))
            {
                szamlaKivonat.Adotorzsszam = invoiceDigest.supplierTaxNumber.Substring(0, 8);
                szamlaKivonat.CsoporttagAdotorzsszam = null;
            }
            else
            {
                szamlaKivonat.Adotorzsszam = invoiceDigest.supplierGroupMemberTaxNumber.Substring(0, 8);
                szamlaKivonat.CsoporttagAdotorzsszam = invoiceDigest.supplierTaxNumber.Substring(0, 8);
            }

            return szamlaKivonat;
        }

        public override void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat)
        {
            try
            {
                // A stored invoice matches on an equal number plus a partner tax-number prefix
                // equal to either summary prefix; a null CsoporttagAdotorzsszam never equals an
                // eight-character string, so then only Adotorzsszam counts.
                Func<ICaldarelAdat, bool> pred;

                if (string.IsNullOrWhiteSpace(szamlaKivonat.TranzakcioAzonosito))
                {
                    pred = i => i.SzamlaSorszam == szamlaKivonat.SzamlaSorszam &&
                                                (i.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.Adotorzsszam
                                                || i.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.CsoporttagAdotorzsszam);
                }
                else
                {
                    // With a transaction ID, an equal ID alone is a match, and the
                    // number-and-prefix test remains an alternative.
                    pred = i => i.TranzakcioAzonosito == szamlaKivonat.TranzakcioAzonosito ||
                                                (i.SzamlaSorszam == szamlaKivonat.SzamlaSorszam &&
                                                (i.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.Adotorzsszam
                                                || i.PartnerAdoszam.Substring(0, 8) == szamlaKivonat.CsoporttagAdotorzsszam));
                }

                // FirstOrDefault takes the first match, so several matching stored invoices count
                // the same as one.
                var szamla = ceg.BejovoSzamlak.FirstOrDefault(pred);

                if (szamla == null)
                {
                    szamlaKivonat.Letoltendo = true;
                    szamlaKivonat.Letoltve = false;
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltendo;
                }
                else
                {
                    szamlaKivonat.Letoltendo = false;
                    szamlaKivonat.Letoltve = true;
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);

                // Any exception while matching, e.g. a stored partner tax number shorter than
                // eight characters, marks the summary as downloaded and not to download, with a
                // message that the invoice occurs more than once in the database; Letoltve is left
                // unchanged.
                szamlaKivonat.Letoltendo = false;
                szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
                szamlaKivonat.Uzenet = "A számla többször szerepel az adatbázisban!";
            }
        }

        protected override void MentCaldarelAdat(SzamlaKivonat szamlaKivonat)
        {
            // PartnerAdoszam gets only the eight-character Adotorzsszam; a missing gross total is
            // stored as 0 and a missing transaction ID as an empty string, while a null Xml makes
            // GetBytes throw.
            var szamla = new BejovoSzamlaCaldarelAdat
            {
                SzamlaSorszam = szamlaKivonat.SzamlaSorszam,
                PartnerAdoszam = szamlaKivonat.Adotorzsszam,
                Partnernev = szamlaKivonat.Partnernev,
                TeljesitesDatuma = szamlaKivonat.TeljesitesDatuma,
                KibocsatasDatuma = szamlaKivonat.KibocsatasDatuma,
                BruttoVegosszeg = szamlaKivonat.BruttoVegosszeg.GetValueOrDefault(),
                Devizanem = szamlaKivonat.Devizanem,
                Xml = System.Text.Encoding.UTF8.GetBytes(szamlaKivonat.Xml),
                XmlVerzio = LetoltottXmlVerzio.NAV30,
                Allapot = CaldarelAdatAllapot.Letoltott,
                MuveletTipus = CaldarelMuveletTipus.Eredeti,
                CaldarelSzamlaTipus = CaldarelSzamlaTipus.Normal,
                FizetiMod = szamlaKivonat.FizetesiModTipus,
                TranzakcioAzonosito = szamlaKivonat.TranzakcioAzonosito ?? string.Empty,
                Ceg = ceg
            };

            // Promoted from downloaded to booked when the accounting-program check finds the
            // invoice among the data taken over from the books.
            if (CaldarelSegedprogramok.KonyveltBejovoSzamla(ceg.Konyveloprogram, konyvelesbolAtvettAdatok, szamla))
            {
                szamla.Allapot = CaldarelAdatAllapot.Konyvelt;
            }

            KonverterContext.GetDb().BejovoSzamlaCaldarelAdatok.Add(szamla);
            KonverterContext.GetDb().SaveChanges();
        }
    }
}
