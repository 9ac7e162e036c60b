/*
 * Reads an ISO 20022 statement XML into beolvasottSorok, one statement element at a time, taking
 * the account from the IBAN or, if there is none, from the other identifier. Only booked entries
 * are kept. The credit/debit indicator sets the amount's sign and decides which party's name and
 * account are read. Every element name is looked up in the root's namespace, and the local Szoveg
 * helper walks a path of child elements, returning null as soon as any step is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Konverter.Bank.Schemes;

namespace Konverter.Bank.Importalok
{
    /// <summary>
    /// A UniCredit CAM kivonata: ISO 20022 camt.053.001.02 (BkToCstmrStmt) XML. Számlánként egy Stmt
    /// elem, benne a könyvelt (BOOK) forintos Ntry tételek.
    /// </summary>
    public class UniCreditCamImportalo : SzamlankentiImportalo
    {

        public UniCreditCamImportalo(string fajlnev, DateTime tol, DateTime ig, KulsoProgramTipus kulsoProgram)
            : base(fajlnev, tol, ig, kulsoProgram)
        {
        }

        public override void BeolvasImportFajl()
        {
            beolvasottSorok.Clear();
            // The whole file is loaded into memory at once.
            var dokumentum = XDocument.Load(fajlnev);
            XNamespace ns = dokumentum.Root.Name.Namespace;
            // For example, Szoveg(x, "Acct", "Id", "IBAN") returns the text of x/Acct/Id/IBAN, or
            // null if x is null or any element on the path is missing.
            string Szoveg(XElement elem, params string[] ut) => ut.Aggregate(elem, (e, nev) => e?.Element(ns + nev))?.Value;

            // If the root has no statement element, Element returns null and this loop throws.
            foreach (var kivonat in dokumentum.Root.Element(ns + "BkToCstmrStmt").Elements(ns + "Stmt"))
            {
                var szamla = Szoveg(kivonat, "Acct", "Id", "IBAN") ?? Szoveg(kivonat, "Acct", "Id", "Othr", "Id");
                foreach (var tetel in kivonat.Elements(ns + "Ntry"))
                {
                    // Enum.Parse throws when the status is missing or is a value the enum does not
                    // define, which stops the whole read.
                    var allapot = (EntryStatus2Code)Enum.Parse(typeof(EntryStatus2Code), Szoveg(tetel, "Sts"));
                    if (allapot != EntryStatus2Code.BOOK) { continue; }

                    var jovairas = (CreditDebitCode)Enum.Parse(typeof(CreditDebitCode), Szoveg(tetel, "CdtDbtInd")) == CreditDebitCode.CRDT;
                    // The amount is parsed with the invariant culture, so a point is the decimal
                    // separator.
                    var osszeg = decimal.Parse(Szoveg(tetel, "Amt"), CultureInfo.InvariantCulture);
                    // Jóváírásnál a partner a fizető (Dbtr), terhelésnél a kedvezményezett (Cdtr).
                    var partner = jovairas ? "Dbtr" : "Cdtr";
                    // Only the first transaction detail element is used. Without one, the name and
                    // account come out null and the narrative empty.
                    var reszletek = tetel.Element(ns + "NtryDtls")?.Element(ns + "TxDtls");
                    beolvasottSorok.Add((szamla, new BankiTetel
                    {
                        Datum = Datum(tetel.Element(ns + "BookgDt")?.Elements().FirstOrDefault()),
                        Osszeg = jovairas ? osszeg : -osszeg,
                        Devizanem = tetel.Element(ns + "Amt").Attribute("Ccy")?.Value,
                        Nev = Szoveg(reszletek, "RltdPties", partner, "Nm"),
                        Bankszamlaszam = Szoveg(reszletek, "RltdPties", partner + "Acct", "Id", "IBAN") ?? Szoveg(reszletek, "RltdPties", partner + "Acct", "Id", "Othr", "Id"),
                        Kozlemeny = string.Join(" ", reszletek?.Element(ns + "RmtInf")?.Elements(ns + "Ustrd").Select(u => u.Value) ?? Enumerable.Empty<string>()),
                        TranzakcioTipusa = Szoveg(tetel, "AddtlNtryInf")
                    }));
                }
            }
        }

        /// <summary>
        /// A könyvelés dátuma Dt (dátum) vagy DtTm (dátum és idő) elemben áll.
        /// </summary>
        private static DateTime? Datum(XElement elem)
        {
            // An entry without a booking date gets a null date, which later passes the date-range
            // filter.
            if (elem == null) { return null; }
            var datum = DateTime.Parse(elem.Value, CultureInfo.InvariantCulture);
            // A date-time value is cut down to its date, so a booking at 14:30 counts for that day
            // only; a plain date is kept as parsed.
            return (ItemChoiceType8)Enum.Parse(typeof(ItemChoiceType8), elem.Name.LocalName) == ItemChoiceType8.DtTm ? datum.Date : datum;
        }
    }
}
