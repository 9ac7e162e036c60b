/*
 * Talks to the NAV Online invoice service in two steps that must run in order.
 * LetoltSzamlaKivonatokAsync fills SzamlaKivonatok with digests for a date range, and
 * LetoltSzamlakAsync then fetches and stores the full data of the digests marked for download.
 * Both send their requests through KuldAsync, which turns non-OK replies and missing replies into
 * exceptions with readable messages. Subclasses decide the partner side of a digest, how an
 * already stored invoice is recognised and how a downloaded one is saved. The kimeno flag selects
 * the direction and whether the supplier tax number is sent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Core;
using Konverter.Entities;
using Konverter.NavOnlineSzamla3;
using Konverter.Semak.NavOnlineSzamlaSema3;
using log4net;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A számlák letöltése a NAV Online számla rendszeréből: a kivonatok lekérése az időszakra (legfeljebb
    /// 35 napos részidőszakokban, lapozva), majd a kijelölt számlák adatainak letöltése és tárolása. A
    /// partner oldala (szállító vagy vevő) és a tárolás a leszármazotté.
    /// </summary>
    public abstract class SzamlaLetoltesModel
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Message of the exception KuldAsync throws when no reply arrives at all.
        /// </summary>
        public const string NincsValaszUzenet = "Nem érkezett válasz a NAV rendszeréből!";

        protected readonly ICaldarelHttpClient kliens;
        protected readonly Ceg ceg;
        protected readonly KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;
        protected readonly bool kimeno;

        /// <summary>
        /// Filled by LetoltSzamlaKivonatokAsync, which clears it first; LetoltSzamlakAsync updates
        /// the items in place.
        /// </summary>
        public List<SzamlaKivonat> SzamlaKivonatok { get; } = new List<SzamlaKivonat>();

        protected SzamlaLetoltesModel(ICaldarelHttpClient kliens, Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimeno)
        {
            this.kliens = kliens;
            this.ceg = ceg;
            this.konyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
            this.kimeno = kimeno;
        }

        protected InvoiceDirectionType Irany => kimeno ? InvoiceDirectionType.OUTBOUND : InvoiceDirectionType.INBOUND;

        /// <summary>
        /// Az időszak legfeljebb 35 napos (kezdet + 34 nap) egymást követő részidőszakokra bontva.
        /// </summary>
        public static IEnumerable<(DateTime tol, DateTime ig)> ReszIdoszakok(DateTime tol, DateTime ig)
        {
            // Each piece starts 35 days after the previous one and ends 34 days after its own
            // start or at the end date, whichever is earlier. For example, day 0 to day 40 gives
            // (0, 34) and (35, 40). Times of day are dropped, and a start after the end yields
            // nothing.
            for (var kezdet = tol.Date; kezdet <= ig.Date; kezdet = kezdet.AddDays(35))
            {
                yield return (kezdet, kezdet.AddDays(34) > ig.Date ? ig.Date : kezdet.AddDays(34));
            }
        }

        /// <summary>
        /// A kivonatok lekérése; csak a tranzakcióazonosítóval rendelkező és még nem szereplő kivonatok
        /// maradnak meg (mindenKivonat esetén mind). Nem 200-as válasznál a NAV hibaüzenetével dob kivételt.
        /// </summary>
        public async Task LetoltSzamlaKivonatokAsync(DateTime tol, DateTime ig, bool mindenKivonat, CancellationToken token)
        {
            SzamlaKivonatok.Clear();
            var keresFactory = new NavOnlineSzamla3KeresFactory(ceg);
            var kivonatok = new List<InvoiceDigestType>();
            foreach (var (reszTol, reszIg) in ReszIdoszakok(tol, ig))
            {
                // The page count is known only from a response, so it starts at 1 and is updated
                // from each page's availablePage.
                var osszesLapszam = 1;
                for (var lapszam = 1; lapszam <= osszesLapszam; lapszam++)
                {
                    var valasz = await KuldAsync(Configurations.QUERY_INVOICE_DIGEST_RESOURCE_V3, keresFactory.GetQueryInvoiceDigestRequest(reszTol, reszIg, lapszam, Irany), token);
                    var eredmeny = Segedprogramok.Deserialize<QueryInvoiceDigestResponse>(valasz).invoiceDigestResult;
                    osszesLapszam = eredmeny.availablePage;
                    // A page without digests ends paging for this sub-period.
                    if (eredmeny.invoiceDigest == null) { break; }
                    // Unless all digests are wanted, digests without a transaction ID are dropped.
                    // A digest whose transaction ID and invoice number match one already
                    // collected, from any earlier page or sub-period, is skipped.
                    kivonatok.AddRange(eredmeny.invoiceDigest.Where(k => mindenKivonat ||
                        (!string.IsNullOrWhiteSpace(k.transactionId) && !kivonatok.Any(m => m.transactionId == k.transactionId && m.invoiceNumber == k.invoiceNumber))));
                }
            }
            // State is set only after all pages are fetched, and each FrissitSzamlaKivonatAllapot
            // call checks the stored invoices.
            foreach (var kivonat in kivonatok)
            {
                var szamlaKivonat = KonvertalSzamlaKivonatTipusra(kivonat);
                FrissitSzamlaKivonatAllapot(szamlaKivonat);
                SzamlaKivonatok.Add(szamlaKivonat);
            }
        }

        /// <summary>
        /// A letöltendőnek jelölt számlák adatainak letöltése és tárolása; a hiba csak az adott számla
        /// üzenetébe kerül.
        /// </summary>
        public async Task LetoltSzamlakAsync(CancellationToken token)
        {
            var keresFactory = new NavOnlineSzamla3KeresFactory(ceg);
            // Only digests marked for download and not yet downloaded are sent, so running again
            // after a partial failure retries only the failed ones.
            foreach (var szamlaKivonat in SzamlaKivonatok.Where(k => k.Letoltendo && !k.Letoltve))
            {
                var stopper = Stopwatch.StartNew();
                try
                {
                    // Outgoing invoices are requested by invoice number alone; incoming ones also
                    // need the supplier tax number from the digest.
                    var valasz = await KuldAsync(Configurations.QUERY_INVOICE_DATA_RESOURCE_V3,
                        keresFactory.GetQueryInvoiceDataRequest(szamlaKivonat.SzamlaSorszam, Irany, kimeno ? null : szamlaKivonat.SzallitoAdoszam), token);
                    var eredmeny = Segedprogramok.Deserialize<QueryInvoiceDataResponse>(valasz).invoiceDataResult;
                    // A reply without a result means the invoice was not found, and data submitted
                    // with request version 1.0 or 1.1 is rejected.
                    if (eredmeny == null) { throw new Exception("A számla nem található a NAV rendszerében!"); }
                    if (eredmeny.auditData?.originalRequestVersion == OriginalRequestVersionType.Item10 || eredmeny.auditData?.originalRequestVersion == OriginalRequestVersionType.Item11)
                    {
                        throw new Exception("1.0-ás vagy 1.1-es adatszolgáltatással beküldött számla feldolgozása nem lehetséges!");
                    }
                    // Compressed content is unzipped and plain content is decoded as UTF-8. The
                    // XML is stored before the state changes, so a storage failure leaves the
                    // digest marked for download.
                    szamlaKivonat.Xml = eredmeny.compressedContentIndicator ? Segedprogramok.Unzip(eredmeny.invoiceData) : Encoding.UTF8.GetString(eredmeny.invoiceData);
                    MentCaldarelAdat(szamlaKivonat);
                    szamlaKivonat.Letoltendo = false;
                    szamlaKivonat.Letoltve = true;
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letoltott;
                    szamlaKivonat.Uzenet = "A számla letöltése sikeres!";
                    // The response time covers both the request and the storing.
                    szamlaKivonat.Valaszido = stopper.ElapsedMilliseconds + " ms";
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    // Cancellation through the caller's token stops the whole loop; invoices
                    // already stored remain stored.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and recorded on this digest only, and the loop
                    // goes on with the next one.
                    log.Error(ex);
                    szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Hibas;
                    szamlaKivonat.Uzenet = ex.Message;
                }
            }
        }

        /// <summary>
        /// A kérés elküldése; a 200-as válasz szövegét adja. Más válasznál a GeneralErrorResponse
        /// üzenetével, válasz nélkül (időtúllépés, elérhetetlen szerver) a "nem érkezett válasz" üzenettel dob kivételt.
        /// </summary>
        private async Task<string> KuldAsync(string eroforras, object keres, CancellationToken token)
        {
            HttpResponseMessage valasz;
            try
            {
                // Transport errors and timeouts become the no-reply message. A
                // TaskCanceledException caused by the caller's token is not caught here and
                // propagates as cancellation.
                valasz = await kliens.PostAsync(eroforras, Segedprogramok.Serialize(keres), token);
            }
            catch (Exception ex) when (!token.IsCancellationRequested && (ex is HttpRequestException || ex is TaskCanceledException))
            {
                log.Error(ex);
                throw new Exception(NincsValaszUzenet);
            }
            // The reply is disposed after its body is read.
            using (valasz)
            {
                var xml = await valasz.Content.ReadAsStringAsync();
                if (valasz.StatusCode != HttpStatusCode.OK)
                {
                    // Error bodies are read as GeneralErrorResponse, and its result message
                    // becomes the exception text.
                    throw new Exception(Segedprogramok.Deserialize<GeneralErrorResponse>(xml).result.message);
                }
                return xml;
            }
        }

        /// <summary>A kivonat közös adatai; a partner adatai a leszármazotté.</summary>
        protected virtual SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
        {
            // Optional amounts and the delivery date become null when NAV marks them unspecified.
            // Any operation other than CREATE or MODIFY is shown as SZTORNÓ.
            var szamlaKivonat = new SzamlaKivonat
            {
                SzamlaSorszam = invoiceDigest.invoiceNumber,
                KibocsatasDatuma = invoiceDigest.invoiceIssueDate,
                TeljesitesDatuma = invoiceDigest.invoiceDeliveryDateSpecified ? invoiceDigest.invoiceDeliveryDate : (DateTime?)null,
                Devizanem = invoiceDigest.currency,
                NettoVegosszeg = invoiceDigest.invoiceNetAmountSpecified ? invoiceDigest.invoiceNetAmount : (decimal?)null,
                AfaOsszeg = invoiceDigest.invoiceVatAmountSpecified ? invoiceDigest.invoiceVatAmount : (decimal?)null,
                SzallitoAdoszam = invoiceDigest.supplierTaxNumber,
                TranzakcioAzonosito = invoiceDigest.transactionId,
                Szamlamuvelet = invoiceDigest.invoiceOperation == ManageInvoiceOperationType.CREATE ? "EREDETI" : invoiceDigest.invoiceOperation == ManageInvoiceOperationType.MODIFY ? "MÓDOSÍTÓ" : "SZTORNÓ",
                SzamlaTipus = invoiceDigest.invoiceCategory.ToString()
            };
            // A bruttó végösszeg csak nettó, áfa és pénznem mellett, kötegelt módosítás nélkül: forintban
            // egész forintra, devizában két tizedesre kerekítve.
            if (invoiceDigest.invoiceNetAmountSpecified && invoiceDigest.invoiceVatAmountSpecified && invoiceDigest.currency != null && !invoiceDigest.batchIndexSpecified)
            {
                // For example, in forint 1000.40 + 270.10 = 1270.50 rounds to 1271. In euro,
                // 100.125 + 27.000 = 127.125 rounds with the default to-even rule to 127.12.
                var brutto = invoiceDigest.invoiceNetAmount + invoiceDigest.invoiceVatAmount;
                szamlaKivonat.BruttoVegosszeg = invoiceDigest.currency == Allandok.HUF ? Math.Round(brutto, MidpointRounding.AwayFromZero) : Math.Round(brutto, 2);
            }
            if (invoiceDigest.paymentMethodSpecified)
            {
                // Each payment method maps to a stored type and a display text; Single expects
                // exactly one entry for the value NAV returned.
                var modok = new[] { (PaymentMethodType.TRANSFER, FizetesModTipus.UTALAS, "banki utalás"), (PaymentMethodType.CASH, FizetesModTipus.KESZPENZ, "készpénz"),
                    (PaymentMethodType.CARD, FizetesModTipus.KARTYA, "bankkártya"), (PaymentMethodType.VOUCHER, FizetesModTipus.UTALVANY, "utalvány"), (PaymentMethodType.OTHER, FizetesModTipus.EGYEB, "egyéb") };
                var mod = modok.Single(m => m.Item1 == invoiceDigest.paymentMethod);
                szamlaKivonat.FizetesiModTipus = mod.Item2;
                szamlaKivonat.FizetesiMod = mod.Item3;
            }
            else
            {
                // Fizetési mód nélkül átutalás kerül tárolásra, a rácsban üres marad.
                szamlaKivonat.FizetesiModTipus = FizetesModTipus.UTALAS;
            }
            return szamlaKivonat;
        }

        /// <summary>A kivonat állapota az adatbázisban már tárolt számlák alapján (letöltendő vagy letöltött).</summary>
        public abstract void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat);

        /// <summary>A letöltött számla tárolása az adatbázisban.</summary>
        protected abstract void MentCaldarelAdat(SzamlaKivonat szamlaKivonat);
    }
}
