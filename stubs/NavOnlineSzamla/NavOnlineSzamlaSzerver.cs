// Ez a NAV Online Számla API (v3) helyettesítője (stand-in): azért van, hogy a programot ezen a gépen,
// a NAV rendszere nélkül is ki lehessen próbálni és tesztelni. A számlákat egy mappából szolgálja ki,
// amelyben InvoiceData 3.0 formátumú XML fájlok vannak (fájlonként egy számla).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Crypto.Digests;

namespace NavOnlineSzamla
{
    public class NavOnlineSzamlaSzerver : IDisposable
    {
        static readonly XNamespace Api = "http://schemas.nav.gov.hu/OSA/3.0/api";
        static readonly XNamespace Common = "http://schemas.nav.gov.hu/NTCA/1.0/common";
        static readonly XNamespace Data = "http://schemas.nav.gov.hu/OSA/3.0/data";
        static readonly XNamespace Base = "http://schemas.nav.gov.hu/OSA/3.0/base";
        const string DigestUtvonal = "/invoiceService/v3/queryInvoiceDigest";
        const string DataUtvonal = "/invoiceService/v3/queryInvoiceData";

        readonly int port, lapmeret;
        readonly string mappa, login, jelszo, adoszam, alairoKulcs;
        HttpListener figyelo;
        Thread szal;
        volatile bool fut;

        public NavOnlineSzamlaSzerver(int port, string mappa, string login, string jelszo, string adoszam, string alairoKulcs, int lapmeret = 100)
        {
            if (adoszam == null || adoszam.Length != 8 || !adoszam.All(char.IsDigit))
                throw new ArgumentException("Az adószámnak 8 számjegyből kell állnia.", nameof(adoszam));
            if (lapmeret < 1) throw new ArgumentOutOfRangeException(nameof(lapmeret), "A lapméret legalább 1.");
            this.port = port; this.mappa = mappa ?? throw new ArgumentNullException(nameof(mappa));
            this.login = login; this.jelszo = jelszo; this.adoszam = adoszam; this.alairoKulcs = alairoKulcs; this.lapmeret = lapmeret;
        }

        /// <summary>
        /// The address is plain HTTP on the loopback interface, whereas the real NAV Online Számla
        /// service is reached over HTTPS on its public host.
        /// </summary>
        public string Cim => $"http://127.0.0.1:{port}/";

        public void Start()
        {
            if (fut) return;
            figyelo = new HttpListener();
            figyelo.Prefixes.Add(Cim);
            figyelo.Start();
            fut = true;
            szal = new Thread(Ciklus) { IsBackground = true, Name = "NavOnlineSzamlaSzerver" };
            szal.Start();
        }

        public void Stop()
        {
            if (!fut) return;
            fut = false;
            try { figyelo.Stop(); figyelo.Close(); } catch (Exception) { /* leállításkor a hiba nem érdekes */ }
            szal?.Join(5000);
        }

        public void Dispose() => Stop();

        // A kérések egymás után, egyetlen háttérszálon futnak; a leállítás (Stop) kivétellel szakítja meg a várakozást.
        void Ciklus()
        {
            while (fut)
            {
                HttpListenerContext ktx;
                try { ktx = figyelo.GetContext(); }
                catch (Exception) { if (!fut) break; continue; }
                try { Kiszolgal(ktx); }
                catch (Exception e) { Console.Error.WriteLine("Hiba a válasz küldésekor: " + e.Message); }
                finally { try { ktx.Response.Close(); } catch (Exception) { } }
            }
        }

        // Hibás kérés: a válaszban a hibakód és az üzenet.
        sealed class KeresHiba : Exception
        {
            public readonly int Statusz; public readonly string Kod;
            public KeresHiba(int statusz, string kod, string uzenet) : base(uzenet) { Statusz = statusz; Kod = kod; }
        }

        void Kiszolgal(HttpListenerContext ktx)
        {
            string utvonal = ktx.Request.Url.AbsolutePath;
            // Only the two query operations are served here. The real API's other operations, such
            // as tokenExchange or manageInvoice, and any other path or method get a bare 404 with
            // no XML error body.
            if (ktx.Request.HttpMethod != "POST" || (utvonal != DigestUtvonal && utvonal != DataUtvonal))
            {
                ktx.Response.StatusCode = 404;
                return;
            }
            string requestId = "";
            try
            {
                XDocument keres;
                try { keres = XDocument.Load(ktx.Request.InputStream); }
                catch (Exception e) { throw new KeresHiba(400, "INVALID_REQUEST", "A kérés nem olvasható XML: " + e.Message); }
                var gyoker = keres.Root;
                string vartGyoker = utvonal == DigestUtvonal ? "QueryInvoiceDigestRequest" : "QueryInvoiceDataRequest";
                if (gyoker.Name != Api + vartGyoker)
                    throw new KeresHiba(400, "INVALID_REQUEST", $"A kérés gyökéreleme nem {vartGyoker} ({Api} névtérben), hanem {gyoker.Name.LocalName}.");
                var fejlec = gyoker.Element(Common + "header");
                requestId = (string)fejlec?.Element(Common + "requestId") ?? "";
                // Only the login, password hash, tax number and signature are checked. The real
                // service validates requests against its schema, but here a request without the
                // software element, or with any requestVersion or headerVersion, is accepted.
                Azonosit(fejlec, gyoker.Element(Common + "user"));
                var valasz = utvonal == DigestUtvonal ? Osszesito(gyoker, requestId) : SzamlaAdat(gyoker, requestId);
                Kuld(ktx, 200, valasz);
            }
            catch (KeresHiba h) { Kuld(ktx, h.Statusz, HibaValasz(requestId, h.Kod, h.Message)); }
            catch (Exception e)
            {
                Console.Error.WriteLine("Váratlan hiba: " + e);
                Kuld(ktx, 500, HibaValasz(requestId, "OPERATION_FAILED", "Váratlan szerverhiba: " + e.Message));
            }
        }

        static string Kotelezo(XElement szulo, XName nev, string leiras)
        {
            string ertek = (string)szulo?.Element(nev);
            if (string.IsNullOrWhiteSpace(ertek)) throw new KeresHiba(400, "INVALID_REQUEST", $"Hiányzik a kérésből: {leiras}.");
            return ertek.Trim();
        }

        void Azonosit(XElement fejlec, XElement felhasznalo)
        {
            string requestId = Kotelezo(fejlec, Common + "requestId", "header/requestId");
            string idopontSzoveg = Kotelezo(fejlec, Common + "timestamp", "header/timestamp");
            DateTime idopont;
            try { idopont = XmlConvert.ToDateTime(idopontSzoveg, XmlDateTimeSerializationMode.RoundtripKind).ToUniversalTime(); }
            catch (FormatException) { throw new KeresHiba(400, "INVALID_REQUEST", "Érvénytelen header/timestamp: " + idopontSzoveg); }
            string kLogin = Kotelezo(felhasznalo, Common + "login", "user/login");
            string kJelszo = Kotelezo(felhasznalo, Common + "passwordHash", "user/passwordHash");
            string kAdoszam = Kotelezo(felhasznalo, Common + "taxNumber", "user/taxNumber");
            string kAlairas = Kotelezo(felhasznalo, Common + "requestSignature", "user/requestSignature");

            string jelszoHash;
            using (var sha = SHA512.Create()) jelszoHash = Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(jelszo ?? "")));
            if (kLogin != login || !string.Equals(kJelszo, jelszoHash, StringComparison.OrdinalIgnoreCase) || kAdoszam != adoszam)
                throw new KeresHiba(400, "INVALID_SECURITY_USER", "Helytelen authentikációs adatok!");

            var sha3 = new Sha3Digest(512);
            byte[] bemenet = Encoding.UTF8.GetBytes(requestId + idopont.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + alairoKulcs);
            sha3.BlockUpdate(bemenet, 0, bemenet.Length);
            byte[] kimenet = new byte[sha3.GetDigestSize()];
            sha3.DoFinal(kimenet, 0);
            if (!string.Equals(kAlairas, Hex(kimenet), StringComparison.OrdinalIgnoreCase))
                throw new KeresHiba(400, "INVALID_REQUEST_SIGNATURE", "Helytelen kérés aláírás!");
        }

        static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("X2")));

        static string Irany(XElement szulo)
        {
            string irany = Kotelezo(szulo, Api + "invoiceDirection", "invoiceDirection");
            if (irany != "INBOUND" && irany != "OUTBOUND")
                throw new KeresHiba(400, "INVALID_REQUEST", "Az invoiceDirection értéke INBOUND vagy OUTBOUND lehet, nem " + irany + ".");
            return irany;
        }

        static DateTime Datum(XElement szulo, string nev)
        {
            string s = Kotelezo(szulo, Api + nev, "invoiceQueryParams/mandatoryQueryParams/invoiceIssueDate/" + nev);
            if (!DateTime.TryParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
                throw new KeresHiba(400, "INVALID_REQUEST", $"Érvénytelen dátum ({nev}): {s}");
            return d;
        }

        XElement Osszesito(XElement keres, string requestId)
        {
            string lapSzoveg = (string)keres.Element(Api + "page") ?? "1";
            if (!int.TryParse(lapSzoveg, NumberStyles.None, CultureInfo.InvariantCulture, out int lap) || lap < 1)
                throw new KeresHiba(400, "INVALID_REQUEST", "Érvénytelen oldalszám (page): " + lapSzoveg);
            string irany = Irany(keres);
            var kelte = keres.Element(Api + "invoiceQueryParams")?.Element(Api + "mandatoryQueryParams")?.Element(Api + "invoiceIssueDate");
            if (kelte == null)
                throw new KeresHiba(400, "INVALID_REQUEST", "Ez a helyettesítő csak számla kelte szerinti lekérdezést (mandatoryQueryParams/invoiceIssueDate) ismer.");
            DateTime tol = Datum(kelte, "dateFrom"), ig = Datum(kelte, "dateTo");

            var talalatok = Szamlak()
                .Where(sz => Sajat(sz, irany) && sz.Kelte >= tol && sz.Kelte <= ig)
                .OrderBy(sz => sz.Kelte).ThenBy(sz => sz.Szam, StringComparer.Ordinal).ToList();
            int lapok = Math.Max(1, (talalatok.Count + lapmeret - 1) / lapmeret);
            var eredmeny = new XElement(Api + "invoiceDigestResult",
                new XElement(Api + "currentPage", lap), new XElement(Api + "availablePage", lapok),
                talalatok.Skip((lap - 1) * lapmeret).Take(lapmeret).Select(Kivonat));
            return Valasz("QueryInvoiceDigestResponse", requestId, null, eredmeny);
        }

        static XElement Kivonat(Szamla sz)
        {
            var e = new XElement(Api + "invoiceDigest");
            void Tesz(string nev, string ertek) { if (!string.IsNullOrWhiteSpace(ertek)) e.Add(new XElement(Api + nev, ertek.Trim())); }
            Tesz("invoiceNumber", sz.Szam);
            // The operation is MODIFY whenever the file has an invoiceReference and is never
            // STORNO, and batchIndex and the group member tax numbers are never written. The real
            // digest reports the operation and batch index the invoice was submitted with.
            Tesz("invoiceOperation", sz.Modositas ? "MODIFY" : "CREATE");
            Tesz("invoiceCategory", sz.Kategoria);
            Tesz("invoiceIssueDate", sz.Kelte.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            Tesz("supplierTaxNumber", sz.EladoAdoszam);
            Tesz("supplierName", sz.EladoNev);
            Tesz("customerTaxNumber", sz.VevoAdoszam);
            Tesz("customerName", sz.VevoNev);
            Tesz("paymentMethod", sz.FizetesMod);
            Tesz("invoiceDeliveryDate", sz.Teljesites);
            Tesz("currency", sz.Penznem);
            Tesz("invoiceNetAmount", sz.Netto);
            Tesz("invoiceVatAmount", sz.Afa);
            Tesz("transactionId", sz.TranzakcioId);
            return e;
        }

        XElement SzamlaAdat(XElement keres, string requestId)
        {
            var lekerdezes = keres.Element(Api + "invoiceNumberQuery")
                ?? throw new KeresHiba(400, "INVALID_REQUEST", "Hiányzik a kérésből: invoiceNumberQuery.");
            string szam = Kotelezo(lekerdezes, Api + "invoiceNumber", "invoiceNumberQuery/invoiceNumber");
            string irany = Irany(lekerdezes);
            string elado = ((string)lekerdezes.Element(Api + "supplierTaxNumber"))?.Trim();
            var sz = Szamlak().FirstOrDefault(x => x.Szam == szam && Sajat(x, irany)
                && (string.IsNullOrEmpty(elado) || x.EladoAdoszam == elado));
            if (sz == null) return Valasz("QueryInvoiceDataResponse", requestId, null);  // a NAV is így válaszol

            var tomoritett = new MemoryStream();
            // Every invoice comes back GZip-compressed, with compressedContentIndicator true and
            // originalRequestVersion 3.0. The real service returns the invoice as it was submitted
            // and marks it compressed only if it was sent compressed.
            using (var gz = new GZipStream(tomoritett, CompressionMode.Compress, true))
            {
                byte[] tartalom = File.ReadAllBytes(sz.Fajl);
                gz.Write(tartalom, 0, tartalom.Length);
            }
            return Valasz("QueryInvoiceDataResponse", requestId, null, new XElement(Api + "invoiceDataResult",
                new XElement(Api + "invoiceData", Convert.ToBase64String(tomoritett.ToArray())),
                new XElement(Api + "auditData", new XElement(Api + "originalRequestVersion", "3.0")),
                new XElement(Api + "compressedContentIndicator", "true")));
        }

        bool Sajat(Szamla sz, string irany) => (irany == "INBOUND" ? sz.VevoAdoszam : sz.EladoAdoszam) == adoszam;

        sealed class Szamla
        {
            public string Fajl, TranzakcioId, Szam, Kategoria, EladoAdoszam, EladoNev, VevoAdoszam, VevoNev,
                FizetesMod, Teljesites, Penznem, Netto, Afa;
            public DateTime Kelte;
            public bool Modositas;
        }

        // A mappát minden kérésnél újra beolvassuk, mert futás közben új fájlok kerülhetnek bele.
        List<Szamla> Szamlak()
        {
            var lista = new List<Szamla>();
            if (!Directory.Exists(mappa)) { Console.Error.WriteLine("A számlák mappája nem létezik: " + mappa); return lista; }
            foreach (string fajl in Directory.GetFiles(mappa, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                try { lista.Add(Beolvas(fajl)); }
                catch (Exception e) { Console.Error.WriteLine($"Kihagyott fájl ({Path.GetFileName(fajl)}): {e.Message}"); }
            }
            return lista;
        }

        static Szamla Beolvas(string fajl)
        {
            var gyoker = XDocument.Load(fajl).Root;
            if (gyoker.Name != Data + "InvoiceData") throw new FormatException("a gyökérelem nem InvoiceData (3.0 data névtér)");
            var szamla = gyoker.Element(Data + "invoiceMain")?.Element(Data + "invoice") ?? throw new FormatException("nincs invoiceMain/invoice");
            var fej = szamla.Element(Data + "invoiceHead");
            var elado = fej?.Element(Data + "supplierInfo");
            var vevo = fej?.Element(Data + "customerInfo");
            var reszletek = fej?.Element(Data + "invoiceDetail");
            var osszesito = szamla.Element(Data + "invoiceSummary")?.Element(Data + "summaryNormal");
            // Egyszerűsített számlán adótartalmanként a bruttó összeg: az áfa a bruttó és az adótartalom szorzata kerekítve, a nettó a maradék.
            int tizedes = (string)reszletek?.Element(Data + "currencyCode") == "HUF" ? 0 : 2;
            var egyszerusitett = (szamla.Element(Data + "invoiceSummary")?.Elements(Data + "summarySimplified") ?? Enumerable.Empty<XElement>()).Select(r =>
            {
                decimal brutto = (decimal)r.Element(Data + "vatContentGrossAmount");
                decimal afa = Math.Round(brutto * ((decimal?)r.Element(Data + "vatRate")?.Element(Data + "vatContent") ?? 0m), tizedes, MidpointRounding.AwayFromZero);
                return (netto: brutto - afa, afa);
            }).ToList();
            string Osszeg(decimal osszeg) => egyszerusitett.Count == 0 ? null : osszeg.ToString(CultureInfo.InvariantCulture);
            string kelte = (string)gyoker.Element(Data + "invoiceIssueDate");
            if (!DateTime.TryParseExact(kelte?.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
                throw new FormatException("hiányzó vagy hibás invoiceIssueDate: " + kelte);
            string nev = Path.GetFileNameWithoutExtension(fajl);
            return new Szamla
            {
                Fajl = fajl,
                TranzakcioId = nev.Length > 30 ? nev.Substring(0, 30) : nev,
                Szam = ((string)gyoker.Element(Data + "invoiceNumber"))?.Trim() ?? throw new FormatException("nincs invoiceNumber"),
                Kelte = d,
                Modositas = szamla.Element(Data + "invoiceReference") != null,
                EladoAdoszam = ((string)elado?.Element(Data + "supplierTaxNumber")?.Element(Base + "taxpayerId"))?.Trim(),
                EladoNev = (string)elado?.Element(Data + "supplierName"),
                VevoAdoszam = ((string)vevo?.Element(Data + "customerVatData")?.Element(Data + "customerTaxNumber")?.Element(Base + "taxpayerId"))?.Trim(),
                VevoNev = (string)vevo?.Element(Data + "customerName"),
                Kategoria = (string)reszletek?.Element(Data + "invoiceCategory"),
                Teljesites = (string)reszletek?.Element(Data + "invoiceDeliveryDate"),
                Penznem = (string)reszletek?.Element(Data + "currencyCode"),
                FizetesMod = (string)reszletek?.Element(Data + "paymentMethod"),
                Netto = (string)osszesito?.Element(Data + "invoiceNetAmount") ?? Osszeg(egyszerusitett.Sum(r => r.netto)),
                Afa = (string)osszesito?.Element(Data + "invoiceVatAmount") ?? Osszeg(egyszerusitett.Sum(r => r.afa)),
            };
        }

        static XElement Valasz(string gyokerNev, string requestId, XElement eredmeny, params object[] tartalom) =>
            new XElement(Api + gyokerNev,
                new XAttribute(XNamespace.Xmlns + "common", Common.NamespaceName),
                new XElement(Common + "header",
                    new XElement(Common + "requestId", requestId),
                    new XElement(Common + "timestamp", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture)),
                    new XElement(Common + "requestVersion", "3.0"),
                    new XElement(Common + "headerVersion", "1.0")),
                eredmeny ?? new XElement(Common + "result", new XElement(Common + "funcCode", "OK")),
                tartalom);

        static XElement HibaValasz(string requestId, string kod, string uzenet) =>
            Valasz("GeneralErrorResponse", requestId, new XElement(Common + "result",
                new XElement(Common + "funcCode", "ERROR"), new XElement(Common + "errorCode", kod), new XElement(Common + "message", uzenet)));

        static void Kuld(HttpListenerContext ktx, int statusz, XElement valasz)
        {
            var ms = new MemoryStream();
            using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                new XDocument(valasz).Save(w);
            byte[] bajtok = ms.ToArray();
            ktx.Response.StatusCode = statusz;
            ktx.Response.ContentType = "application/xml; charset=utf-8";
            ktx.Response.ContentLength64 = bajtok.Length;
            ktx.Response.OutputStream.Write(bajtok, 0, bajtok.Length);
        }
    }
}
