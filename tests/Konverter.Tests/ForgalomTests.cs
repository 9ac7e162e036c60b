/*
 * Tests the turnover window and its static query. Outgoing and incoming invoices are stored for
 * one company, then the two date pickers are moved. After each move the test checks the label text
 * and the per-currency gross totals returned by ForgalomForm.Lekerdez. Changing a picker value
 * alone is expected to refresh the label, with no button press.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Lekerdezesek;
using Xunit;

namespace Konverter.Tests
{
    public class ForgalomTests
    {
        [Fact]
        public void Forgalom_IdoszakKimenoEsBejovoSzamlai()
        {
            Ui.Futtat(u =>
            {
                var ceg = PenztargepTests.UjCegPenztargeppel("B");
                var db = KonverterContext.GetDb();
                // Three outgoing invoices, one of which falls before the first period start, so it
                // is counted only after the start is moved back.
                foreach (var (szam, datum, penznem, brutto) in new[] { ("O1", new DateTime(2026, 3, 10), "HUF", 1000m), ("O2", new DateTime(2026, 5, 1), "EUR", 50.5m), ("O3", new DateTime(2025, 12, 20), "HUF", 700m) })
                {
                    db.CaldarelAdatok.Add(new CaldarelAdat { SzamlaSorszam = szam, KibocsatasDatuma = datum, Devizanem = penznem, BruttoVegosszeg = brutto, XmlVerzio = LetoltottXmlVerzio.NAV30, TranzakcioAzonosito = szam, Ceg = ceg });
                }
                foreach (var (szam, datum, brutto) in new[] { ("I1", new DateTime(2026, 2, 2), 300m), ("I2", new DateTime(2026, 7, 7), 200m) })
                {
                    db.BejovoSzamlaCaldarelAdatok.Add(new BejovoSzamlaCaldarelAdat { SzamlaSorszam = szam, PartnerAdoszam = "11111111", KibocsatasDatuma = datum, Devizanem = "HUF", BruttoVegosszeg = brutto, XmlVerzio = LetoltottXmlVerzio.NAV30, TranzakcioAzonosito = szam, Ceg = ceg });
                }
                db.SaveChanges();
                using (var form = new ForgalomForm(ceg))
                {
                    form.Show();
                    var tol = Ui.Vezerlo<DateTimePicker>(form, "dtpTol");
                    tol.Value = new DateTime(2026, 1, 1);
                    Ui.Vezerlo<DateTimePicker>(form, "dtpIg").Value = new DateTime(2026, 12, 31);
                    var forgalom = Ui.Vezerlo<Label>(form, "lblForgalom");
                    // O3 lies outside the first period, so the label shows two outgoing invoices
                    // with an EUR line before the HUF line, and two incoming ones whose 300 and
                    // 200 make a single HUF line.
                    Assert.Matches("^Kimenő számlák: 2 db\n.*EUR\n.*HUF\n\nBejövő számlák: 2 db\n.*HUF$", forgalom.Text);
                    var kimeno = ForgalomForm.Lekerdez(ceg, true, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
                    // Outgoing totals come keyed by currency in EUR, HUF order: 50.5 EUR from O2
                    // and 1000 HUF from O1.
                    Assert.Equal(new[] { ("EUR", 50.5m), ("HUF", 1000m) }, kimeno.BruttoPenznemenkent.Select(p => (p.Key, p.Value)));
                    Assert.Equal(500m, ForgalomForm.Lekerdez(ceg, false, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)).BruttoPenznemenkent["HUF"]);
                    tol.Value = new DateTime(2025, 12, 1);
                    Assert.StartsWith("Kimenő számlák: 3 db", forgalom.Text);
                    // Moving the start back brings O3 in, so 1000 + 700 = 1700 HUF.
                    Assert.Equal(1700m, ForgalomForm.Lekerdez(ceg, true, new DateTime(2025, 12, 1), new DateTime(2026, 12, 31)).BruttoPenznemenkent["HUF"]);
                    tol.Value = new DateTime(2027, 1, 1);
                    // A start after the end replaces the whole summary with this error text.
                    Assert.Equal("Az időszak vége nem lehet korábbi a kezdeténél!", forgalom.Text);
                }
            });
        }
    }
}
