/*
 * Builds the request objects for an online invoice query interface: a token exchange, an inbound
 * invoice digest query over a date interval and page, and an inbound invoice data query by invoice
 * number and supplier tax number. Each public builder creates one header and derives the user
 * block from that same header, so the request signature matches the header's request id and
 * timestamp. Credentials are fixed at construction, either read from a Ceg record or passed in
 * directly, and every request also carries the same constant software block.
 */
using Konverter.Semak.NavOnlineSzamlaSema2;
using Org.BouncyCastle.Crypto.Digests;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Konverter.Caldarel
{
    public class NavOnlineSzamla2KeresFactory
    {
        private readonly string adotorzsszam;
        private readonly string bejelentkezesiNev;
        private readonly string jelszo;
        /// <summary>
        /// Signing key that is only appended to the signature text before hashing, so it never
        /// appears in a request as it is.
        /// </summary>
        private readonly string xmlAlairoKulcs;
        public NavOnlineSzamla2KeresFactory(Ceg ceg)
        {
            this.adotorzsszam = ceg.TaxpayerId;
            this.bejelentkezesiNev = ceg.TechnikaiFelhNev;
            // The stored password is the result of SegedProgramok.EncryptOrDecrypt with every 'Á'
            // turned into a NUL character; the four-argument constructor does neither, so its
            // caller must pass the password exactly as it should be hashed.
            this.jelszo = SegedProgramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo).Replace('Á', '\0');
            this.xmlAlairoKulcs = ceg.Alairokulcs;
        }

        public NavOnlineSzamla2KeresFactory(string adotorzsszam, string bejelentkezesiNev, string jelszo, string xmlAlairoKulcs)
        {
            this.adotorzsszam = adotorzsszam;
            this.bejelentkezesiNev = bejelentkezesiNev;
            this.jelszo = jelszo;
            this.xmlAlairoKulcs = xmlAlairoKulcs;
        }

        public TokenExchangeRequest GetTokenExchangeRequest()
        {
            // The header is built once and handed to GetUserHeaderType; a second
            // GetBasicHeaderType call would yield a new id and timestamp, and the signature would
            // no longer match the sent header.
            var header = this.GetBasicHeaderType();
            return new TokenExchangeRequest
            {
                header = header,
                user = this.GetUserHeaderType(header),
                software = this.GetSoftwareType()
            };
        }

        public QueryInvoiceDigestRequest GetQueryInvoiceDigestRequest(DateTime from, DateTime to, int page)
        {
            var header = this.GetBasicHeaderType();
            return new QueryInvoiceDigestRequest
            {
                header = header,
                user = this.GetUserHeaderType(header),
                software = this.GetSoftwareType(),
                page = page,
                invoiceDirection = InvoiceDirectionType.INBOUND,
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

        public QueryInvoiceDataRequest GetQueryInvoiceDataRequest(string invoiceNumber, string taxNumber)
        {
            var header = this.GetBasicHeaderType();
            return new QueryInvoiceDataRequest
            {
                header = header,
                user = this.GetUserHeaderType(header),
                software = this.GetSoftwareType(),
                invoiceNumberQuery = new InvoiceNumberQueryType
                {
                    invoiceNumber = invoiceNumber,
                    invoiceDirection = InvoiceDirectionType.INBOUND,
                    supplierTaxNumber = taxNumber
                }
            };
        }

        private BasicHeaderType GetBasicHeaderType()
        {
            var utcDateTime = DateTime.UtcNow;
            // Formatting with millisecond precision and parsing back drops sub-millisecond ticks,
            // e.g. 10:15:30.1234567 becomes 10:15:30.123; the parse yields local time, which
            // ToUniversalTime turns back into UTC.
            var roundedUtc = DateTime.Parse(utcDateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
            var utcDateTimeSeconds = roundedUtc.ToUniversalTime();

            return new BasicHeaderType
            {
                requestId = GenerateRequestId(),
                timestamp = utcDateTimeSeconds,
                requestVersion = RequestVersionType.Item20,
                headerVersionSpecified = true,
                headerVersion = HeaderVersionType.Item10
            };
        }

        /// <summary>
        /// The signature is made from the request id and timestamp of the header sent with the
        /// request.
        /// </summary>
        private UserHeaderType GetUserHeaderType(BasicHeaderType basicHeaderType)
        {
            // Only whole seconds of the timestamp enter the signature, e.g. id FS…, time 2024-ish
            // 10:15:30.123 formats as yyyyMMdd101530 followed by the key.
            var signText = $"{basicHeaderType.requestId}{basicHeaderType.timestamp:yyyyMMddHHmmss}{this.xmlAlairoKulcs}";
            return new UserHeaderType
            {
                login = this.bejelentkezesiNev,
                passwordHash = GeneratePasswordHash(this.jelszo),
                taxNumber = this.adotorzsszam,
                requestSignature = GenerateRequestSignature(signText)
            };
        }

        private SoftwareType GetSoftwareType()
        {
            return new SoftwareType
            {
                softwareId = "KONVERTER2020XXXXX",
                softwareName = "Konverter 2020",
                softwareOperation = SoftwareOperationType.LOCAL_SOFTWARE,
                softwareMainVersion = Program.verzioszam,
                softwareDevName = "Example Devs Kft.",
                softwareDevContact = "support@devhouse.example"
            };
        }

        private string GenerateRequestId()
        {
            Random random = new Random();
            // The id is "FS", 17 digits of local time down to milliseconds and a 7-digit random
            // number from 1000000 to 9999998, giving 26 characters.
            return $"FS{DateTime.Now.ToString("yyyyMMddHHmmssfff")}{random.Next(1000000, 9999999)}";
        }

        private string GeneratePasswordHash(string password)
        {
            SHA512 sha512 = new SHA512Managed();
            byte[] bytes = Encoding.UTF8.GetBytes(password);
            // BitConverter yields uppercase hex pairs joined by dashes; once the dashes are
            // removed the 64-byte SHA-512 digest becomes 128 hex characters.
            string str = BitConverter.ToString(sha512.ComputeHash(bytes));
            sha512.Clear();
            return str.Replace("-", "");
        }

        private string GenerateRequestSignature(string text)
        {
            // SHA3-512 comes from BouncyCastle; its 64-byte result is returned as 128 uppercase
            // hex characters without separators.
            KeccakDigest digest = new Sha3Digest(512);
            byte[] textBytes = Encoding.UTF8.GetBytes(text);

            digest.BlockUpdate(textBytes, 0, textBytes.Length);

            byte[] result = new byte[digest.GetDigestSize()];
            digest.DoFinal(result, 0);

            return BitConverter.ToString(result).Replace("-", "").ToUpper();
        }
    }
}
