/*
 * Builds signed request objects for token exchange, invoice digest queries and single-invoice data
 * queries, using one company's tax number, login, password and signing key held in fields. Each
 * public builder first creates a basic header with a fresh request id and a UTC timestamp. It then
 * derives the user header from that same header, so the request signature covers exactly that id
 * and timestamp. The fixed software block is added last. The password is sent only as a SHA-512
 * hex hash, and the signature is a SHA3-512 hex hash.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Konverter.Entities;
using Konverter.Semak.NavOnlineSzamlaSema3;
using Org.BouncyCastle.Crypto.Digests;

namespace Konverter.NavOnlineSzamla3
{
    public class NavOnlineSzamla3KeresFactory
    {
        /// <summary>
        /// Credentials are fixed at construction; every request built by this instance is signed
        /// with them.
        /// </summary>
        private readonly string adotorzsszam;
        private readonly string jelszo;
        private readonly string bejelentkezesiNev;
        private readonly string xmlAlairoKulcs;

        public NavOnlineSzamla3KeresFactory(Ceg ceg)
        {
            this.adotorzsszam = ceg.TaxpayerId;
            this.bejelentkezesiNev = ceg.TechnikaiFelhNev;
            // The stored password has each 'Á' replaced by a NUL character before it goes through
            // Segedprogramok.EncryptOrDecrypt. The other constructor takes the password exactly as
            // given.
            this.jelszo = Segedprogramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo.Replace('Á', (char)0));
            this.xmlAlairoKulcs = ceg.Alairokulcs;
        }

        public NavOnlineSzamla3KeresFactory(string adotorzsszam, string bejelentkezesiNev, string jelszo, string xmlAlairoKulcs)
        {
            this.adotorzsszam = adotorzsszam;
            this.bejelentkezesiNev = bejelentkezesiNev;
            this.jelszo = jelszo;
            this.xmlAlairoKulcs = xmlAlairoKulcs;
        }

        public TokenExchangeRequest GetTokenExchangeRequest()
        {
            // The header instance must be passed on rather than rebuilt, because a second
            // GetBasicHeaderType call would yield a new id and timestamp that no longer match the
            // signature.
            var header = GetBasicHeaderType();
            return new TokenExchangeRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType()
            };
        }

        /// <summary>
        /// The page number goes into the request unchanged; the direction (inbound or outbound) is
        /// the caller's.
        /// </summary>
        public QueryInvoiceDigestRequest GetQueryInvoiceDigestRequest(DateTime from, DateTime to, int page, InvoiceDirectionType invoiceDirection)
        {
            // The same header feeds both the request and the signature, so the signed id and
            // timestamp are the ones sent.
            var header = GetBasicHeaderType();
            return new QueryInvoiceDigestRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType(),
                page = page,
                invoiceDirection = invoiceDirection,
                invoiceQueryParams = new InvoiceQueryParamsType
                {
                    mandatoryQueryParams = new MandatoryQueryParamsType
                    {
                        Item = new DateIntervalParamType
                        {
                            dateFrom = from,
                            dateTo = to
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Looks up one invoice by number in the given direction; taxNumber is sent as the supplier's
        /// tax number (null for outbound invoices, whose supplier is the company).
        /// </summary>
        public QueryInvoiceDataRequest GetQueryInvoiceDataRequest(string invoiceNumber, InvoiceDirectionType invoiceDirection, string taxNumber)
        {
            // As in the other builders, the header is created once and reused for signing.
            var header = GetBasicHeaderType();
            return new QueryInvoiceDataRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType(),
                invoiceNumberQuery = new InvoiceNumberQueryType
                {
                    invoiceNumber = invoiceNumber,
                    invoiceDirection = invoiceDirection,
                    supplierTaxNumber = taxNumber
                }
            };
        }

        private BasicHeaderType GetBasicHeaderType()
        {
            var utc = DateTime.UtcNow;
            // Formatting to milliseconds and parsing back drops sub-millisecond ticks. Because of
            // the Z suffix, Parse returns local time, so ToUniversalTime is needed to restore UTC.
            DateTime t = DateTime.Parse(utc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
            DateTime requestTimeStamp = t.ToUniversalTime();

            return new BasicHeaderType
            {
                requestId = GenerateRequestId(),
                timestamp = requestTimeStamp,
                requestVersion = "3.0", 
                headerVersion = "1.0"
            };
        }

        private UserHeaderType GetUserHeaderType(BasicHeaderType header)
        {
            // The signed text is the request id, then the UTC timestamp to whole seconds, then the
            // signing key. For a timestamp of 13:05:09.250, the text contains ...130509..., and
            // the 250 ms appear only in the header itself.
            var signText = $"{header.requestId}{header.timestamp.ToString("yyyyMMddHHmmss")}{xmlAlairoKulcs}";
            return new UserHeaderType
            {
                login = bejelentkezesiNev,
                passwordHash = new CryptoType
                {
                    cryptoType = "SHA-512",
                    Value = GeneratePasswordHash(jelszo)
                },
                taxNumber = adotorzsszam,
                requestSignature = new CryptoType
                {
                    cryptoType = "SHA3-512",
                    Value = GenerateRequestSignature(signText)
                }

            };
        }

        private SoftwareType GetSoftwareType()
        {
            return new SoftwareType
            {
                softwareId = $"KONVERTER{Program.EV}XXXXX",
                softwareName = $"Konverter {Program.EV}",
                softwareOperation = SoftwareOperationType.LOCAL_SOFTWARE,
                softwareMainVersion = Program.verzioszam,
                softwareDevName = "Example Software Kft.",
                softwareDevContact = "info@devshop.example"
            };
        }

        private string GenerateRequestId()
        {
            var r = new Random();
            // The id is "FS", then 17 digits of local time, then a 7-digit random number from
            // 1000000 to 9999998 (Next's upper bound is exclusive). That gives 26 characters in
            // total.
            return "FS" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + r.Next(1000000, 9999999).ToString();
        }

        private string GeneratePasswordHash(string password)
        {
            SHA512 shaM = new SHA512Managed();
            // BitConverter gives dash-separated uppercase hex, so removing the dashes leaves 128
            // hex characters for the 64-byte hash.
            return BitConverter.ToString(shaM.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
        }

        private string GenerateRequestSignature(string text)
        {
            Sha3Digest digestSHA3 = new Sha3Digest(512);
            var byteValue = Encoding.UTF8.GetBytes(text);
            digestSHA3.BlockUpdate(byteValue, 0, byteValue.Length);
            byte[] hash = new byte[digestSHA3.GetDigestSize()];
            digestSHA3.DoFinal(hash, 0);
            // The 512-bit digest is 64 bytes, which becomes 128 uppercase hex characters, the same
            // format as the password hash.
            return (BitConverter.ToString(hash).Replace("-", "")).ToUpper();

        }
    }
}
