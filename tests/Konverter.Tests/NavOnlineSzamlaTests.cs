/*
 * Exercises NAV Online invoice download against a local NavOnlineSzamlaSzerver. SzamlaFajl writes
 * InvoiceData 3.0 files into a folder, IndítSzerver serves that folder over HTTP on a loopback
 * port with one technical user, and CegNavFelhasznaloval stores matching credentials on a company.
 * The download test runs the inbound and outbound models against that server. It checks the digest
 * listing, the stored XML, that a second download adds nothing, and the error returned for a wrong
 * password. Two more tests check request signing and the splitting of a query range into chunks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Entities;
using Konverter.NavOnlineSzamla3;
using Konverter.Semak.NavOnlineSzamlaSema3;
using NavOnlineSzamla;
using Org.BouncyCastle.Crypto.Digests;
using Xunit;

namespace Konverter.Tests
{
    public class NavOnlineSzamlaTests
    {
        /// <summary>
        /// The company's own tax number: as supplier it marks outbound invoices, as buyer inbound
        /// ones, and the server is started with it.
        /// </summary>
        private const string CegAdoszam = "12345678";

        /// <summary>InvoiceData 3.0 fájl a mappában: szállító és vevő adószáma, kelte, nettó és áfa.</summary>
        internal static void SzamlaFajl(string mappa, string szam, string szallito, string vevo, string kelte, decimal netto, decimal afa)
        {
            // The file name is the invoice number plus .xml, and the gross is netto + afa, e.g.
            // 10000 + 2700 = 12700.
            File.WriteAllText(Path.Combine(mappa, szam + ".xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><InvoiceData xmlns=\"http://schemas.nav.gov.hu/OSA/3.0/data\" xmlns:base=\"http://schemas.nav.gov.hu/OSA/3.0/base\">" +
                $"<invoiceNumber>{szam}</invoiceNumber><invoiceIssueDate>{kelte}</invoiceIssueDate><completenessIndicator>false</completenessIndicator><invoiceMain><invoice><invoiceHead>" +
                $"<supplierInfo><supplierTaxNumber><base:taxpayerId>{szallito}</base:taxpayerId><base:vatCode>2</base:vatCode></supplierTaxNumber><supplierName>Cég {szallito}</supplierName></supplierInfo>" +
                $"<customerInfo><customerVatStatus>DOMESTIC</customerVatStatus><customerVatData><customerTaxNumber><base:taxpayerId>{vevo}</base:taxpayerId></customerTaxNumber></customerVatData><customerName>Cég {vevo}</customerName></customerInfo>" +
                $"<invoiceDetail><invoiceCategory>NORMAL</invoiceCategory><invoiceDeliveryDate>{kelte}</invoiceDeliveryDate><currencyCode>HUF</currencyCode><exchangeRate>1</exchangeRate><paymentMethod>TRANSFER</paymentMethod><invoiceAppearance>ELECTRONIC</invoiceAppearance></invoiceDetail>" +
                $"</invoiceHead><invoiceSummary><summaryNormal><invoiceNetAmount>{netto}</invoiceNetAmount><invoiceNetAmountHUF>{netto}</invoiceNetAmountHUF><invoiceVatAmount>{afa}</invoiceVatAmount><invoiceVatAmountHUF>{afa}</invoiceVatAmountHUF></summaryNormal>" +
                $"<summaryGrossData><invoiceGrossAmount>{netto + afa}</invoiceGrossAmount><invoiceGrossAmountHUF>{netto + afa}</invoiceGrossAmountHUF></summaryGrossData></invoiceSummary></invoice></invoiceMain></InvoiceData>", Encoding.UTF8);
        }

        /// <summary>A helyettesítő NAV szerver egy szabad helyi porton, a mappa számláival és egy technikai felhasználóval.</summary>
        internal static (NavOnlineSzamlaSzerver szerver, string url) IndítSzerver(string mappa)
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped at once so the
            // server can bind that port itself.
            var figyelo = new TcpListener(IPAddress.Loopback, 0);
            figyelo.Start();
            var port = ((IPEndPoint)figyelo.LocalEndpoint).Port;
            figyelo.Stop();
            // The user name, password and signing key given here must match what
            // CegNavFelhasznaloval stores, or authentication fails, as the wrong-password step
            // shows.
            var szerver = new NavOnlineSzamlaSzerver(port, mappa, "tesztfelh", "Jelszó1", CegAdoszam, "alairo-kulcs-123", 1);
            szerver.Start();
            return (szerver, $"http://127.0.0.1:{port}/");
        }

        /// <summary>A cég NAV technikai felhasználója úgy tárolva, ahogy a cégadatok ablaka menti.</summary>
        internal static Ceg CegNavFelhasznaloval(string jelszo)
        {
            var ceg = PenztargepTests.UjCegPenztargeppel("B");
            ceg.TaxpayerId = CegAdoszam;
            ceg.TechnikaiFelhNev = "tesztfelh";
            // The password is stored encrypted with null characters replaced, the same
            // transformation used later to plant a wrong password.
            ceg.TechnikaiFelhJelszo = Segedprogramok.EncryptOrDecrypt(jelszo).Replace((char)0, 'Á');
            ceg.Alairokulcs = "alairo-kulcs-123";
            // Saving persists the credentials so the models can read them through the database
            // context.
            KonverterContext.GetDb().SaveChanges();
            return ceg;
        }

        [Fact]
        public void SzamlakLetoltese_KivonatokEsTarolasIranyonkent()
        {
            // A unique temporary folder per run keeps the server's invoice set separate from other
            // runs.
            var mappa = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_nav_" + Guid.NewGuid().ToString("N"))).FullName;
            SzamlaFajl(mappa, "BE-1", "87654321", CegAdoszam, "2026-11-05", 10000m, 2700m);
            SzamlaFajl(mappa, "BE-2", "11112222", CegAdoszam, "2026-11-20", 500m, 135m);
            // BE-3 is dated before the queried range, so it must not appear among the digests.
            SzamlaFajl(mappa, "BE-3", "87654321", CegAdoszam, "2026-10-20", 100m, 27m);
            // KI-1 is issued by the company itself, so only the outbound model lists it.
            SzamlaFajl(mappa, "KI-1", CegAdoszam, "33334444", "2026-11-10", 2000m, 540m);
            var (szerver, url) = IndítSzerver(mappa);
            using (szerver)
            {
                var ceg = Ui.Futtat(ui => CegNavFelhasznaloval("Jelszó1"));
                // Each call builds a fresh inbound model from the current company variable and its
                // ledger folder.
                SzamlaLetoltesModel Bejovo() => new BejovoSzamlakLetolteseModel(new CaldarelHttpClient(url), ceg, new KonyvelesbolAtvettAdatok(ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso()));
                var model = Bejovo();
                model.LetoltSzamlaKivonatokAsync(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), false, CancellationToken.None).Wait();
                // Only BE-1 and BE-2 are listed, with gross 12700 and 500 + 135 = 635, both marked
                // for download.
                Assert.Equal(new[] { ("BE-1", "Cég 87654321", new DateTime(2026, 11, 5), (decimal?)12700m, true), ("BE-2", "Cég 11112222", new DateTime(2026, 11, 20), 635m, true) },
                    model.SzamlaKivonatok.Select(k => (k.SzamlaSorszam, k.Partnernev, k.KibocsatasDatuma, k.BruttoVegosszeg, k.Letoltendo)));
                model.LetoltSzamlakAsync(CancellationToken.None).Wait();
                // Reset drops cached entities so the check reads what was actually stored.
                KonverterContext.GetDb().Reset();
                var tarolt = KonverterContext.GetDb().BejovoSzamlaCaldarelAdatok.OrderBy(c => c.SzamlaSorszam).ToList();
                Assert.Equal(new[] { ("BE-1", "87654321"), ("BE-2", "11112222") }, tarolt.Select(c => (c.SzamlaSorszam, c.PartnerAdoszam)));
                // The stored Xml holds the invoice bytes, decoded here as UTF-8.
                Assert.Contains("<invoiceNumber>BE-1</invoiceNumber>", Encoding.UTF8.GetString(tarolt[0].Xml));

                // The company is reloaded after the reset before the next model is built.
                ceg = KonverterContext.GetDb().Cegek.Single();
                model = Bejovo();
                model.LetoltSzamlaKivonatokAsync(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), false, CancellationToken.None).Wait();
                // A second listing sees both invoices as already stored and no longer marks them
                // for download.
                Assert.All(model.SzamlaKivonatok, k => Assert.True(k.Letoltve && !k.Letoltendo));
                model.LetoltSzamlakAsync(CancellationToken.None).Wait();
                // Downloading again adds nothing, so the count stays two.
                Assert.Equal(2, KonverterContext.GetDb().BejovoSzamlaCaldarelAdatok.Count());

                var kimeno = new KimenoSzamlakLetolteseModel(new CaldarelHttpClient(url), ceg, new KonyvelesbolAtvettAdatok(ceg.KonyvelesiAllomanyEleresiUtvonala, new DbfOlvaso()));
                kimeno.LetoltSzamlaKivonatokAsync(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), false, CancellationToken.None).Wait();
                kimeno.LetoltSzamlakAsync(CancellationToken.None).Wait();
                // The outbound invoice is stored in CaldarelAdatok with its buyer tax number and
                // gross 2000 + 540 = 2540.
                Assert.Equal(new[] { ("KI-1", "33334444", 2540m) }, KonverterContext.GetDb().CaldarelAdatok.ToList().Select(c => (c.SzamlaSorszam, c.PartnerAdoszam, c.BruttoVegosszeg)));

                // Only the in-memory company is changed; the next model is built from this same
                // object.
                ceg.TechnikaiFelhJelszo = Segedprogramok.EncryptOrDecrypt("rossz").Replace((char)0, 'Á');
                // Wait wraps the task's failure in an AggregateException, so the server's
                // authentication error is read from InnerException.
                var hiba = Assert.Throws<AggregateException>(() => Bejovo().LetoltSzamlaKivonatokAsync(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), false, CancellationToken.None).Wait());
                Assert.Equal("Helytelen authentikációs adatok!", hiba.InnerException.Message);
            }
        }

        [Fact]
        public void KeresAlairasa_AFejlecAzonositojavalEsIdobelyegevel()
        {
            // The request asks for outbound digests, page 1, over the given range, and is signed
            // with the key "kulcs".
            var keres = new NavOnlineSzamla3KeresFactory(CegAdoszam, "tesztfelh", "Jelszó1", "kulcs").GetQueryInvoiceDigestRequest(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), 1, InvoiceDirectionType.OUTBOUND);
            var xml = Segedprogramok.Serialize(keres);
            // The header is read back from the serialized XML so the expected signature uses
            // requestId and timestamp as they would be sent.
            var fejlec = Segedprogramok.Deserialize<QueryInvoiceDigestRequest>(xml).header;
            var sha3 = new Sha3Digest(512);
            // The signature input is requestId, then the timestamp in UTC as yyyyMMddHHmmss, then
            // the signing key, UTF-8 encoded.
            var szoveg = Encoding.UTF8.GetBytes(fejlec.requestId + fejlec.timestamp.ToUniversalTime().ToString("yyyyMMddHHmmss") + "kulcs");
            sha3.BlockUpdate(szoveg, 0, szoveg.Length);
            // SHA3-512 yields 64 bytes.
            var alairas = new byte[64];
            sha3.DoFinal(alairas, 0);
            // BitConverter gives uppercase hex with dashes, so removing them gives the
            // 128-character uppercase form the request must carry.
            Assert.Equal(BitConverter.ToString(alairas).Replace("-", ""), keres.user.requestSignature.Value);
            // The password hash is SHA-512 of the UTF-8 password in the same uppercase hex form.
            Assert.Equal(BitConverter.ToString(SHA512.Create().ComputeHash(Encoding.UTF8.GetBytes("Jelszó1"))).Replace("-", ""), keres.user.passwordHash.Value);
            Assert.Contains("<invoiceDirection>OUTBOUND</invoiceDirection>", xml);
            // The range bounds are serialized as dates without time.
            Assert.Contains("<dateFrom>2026-11-01</dateFrom>", xml);
        }

        [Fact]
        public void ReszIdoszakok_Legfeljebb35Naposak()
        {
            // A 74-day range splits into chunks of 35, 35 and 4 days, each starting the day after
            // the previous one ends.
            Assert.Equal(new[] { (new DateTime(2026, 1, 1), new DateTime(2026, 2, 4)), (new DateTime(2026, 2, 5), new DateTime(2026, 3, 11)), (new DateTime(2026, 3, 12), new DateTime(2026, 3, 15)) },
                SzamlaLetoltesModel.ReszIdoszakok(new DateTime(2026, 1, 1), new DateTime(2026, 3, 15)));
            // A one-day range yields a single chunk whose start equals its end.
            Assert.Equal(new[] { (new DateTime(2026, 5, 7), new DateTime(2026, 5, 7)) }, SzamlaLetoltesModel.ReszIdoszakok(new DateTime(2026, 5, 7), new DateTime(2026, 5, 7)));
        }
    }
}
