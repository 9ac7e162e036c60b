/*
 * Shows a company's invoice count and gross totals per currency for an issue-date range, once for
 * outgoing and once for incoming invoices read from the database. Both date pickers start on the
 * current calendar year. Every change to either picker runs Frissit again, which calls the static
 * Lekerdez twice and writes both results into one label. Lekerdez does not depend on the form, so
 * it can also be called on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Common.View;
using Konverter.Entities;

namespace Konverter.Lekerdezesek
{
    /// <summary>
    /// A cég forgalma a NAV Online számla rendszeréből letöltött számlák alapján: a megadott
    /// időszakban (kibocsátás dátuma szerint) kiállított kimenő és befogadott bejövő számlák száma és
    /// bruttó összege pénznemenként. Csak tesztmódban látható menüpont.
    /// </summary>
    public class ForgalomForm : Form
    {
        private readonly Ceg ceg;
        private readonly DateTimePicker dtpTol = new DateTimePicker { Name = "dtpTol", Format = DateTimePickerFormat.Short, Width = 160 };
        private readonly DateTimePicker dtpIg = new DateTimePicker { Name = "dtpIg", Format = DateTimePickerFormat.Short, Width = 160 };
        private readonly Label lblForgalom = new Label { Name = "lblForgalom", Dock = DockStyle.Fill, Padding = new Padding(10) };

        /// <summary>Egy irány forgalma: a számlák száma és a bruttó összeg pénznemenként.</summary>
        public class Forgalom
        {
            public int SzamlakSzama { get; set; }
            public Dictionary<string, decimal> BruttoPenznemenkent { get; set; }
        }

        public ForgalomForm(Ceg ceg)
        {
            this.ceg = ceg;
            Urlap.BeallitParbeszedablak(this, "Forgalom - " + ceg.Info, 460, 300);
            dtpTol.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dtpIg.Value = new DateTime(DateTime.Today.Year, 12, 31);
            dtpTol.ValueChanged += (s, e) => Frissit();
            dtpIg.ValueChanged += (s, e) => Frissit();
            var idoszak = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, Padding = new Padding(5) };
            idoszak.Controls.AddRange(new Control[] { new Label { Text = "Időszak:", AutoSize = true }, dtpTol, new Label { Text = "-", AutoSize = true }, dtpIg });
            var btnBezaras = new Button { Name = "btnBezaras", Text = "Bezárás", AutoSize = true, DialogResult = DialogResult.Cancel };
            Controls.Add(lblForgalom);
            Controls.Add(idoszak);
            Controls.Add(Urlap.GombSor(btnBezaras));
            CancelButton = btnBezaras;
            Frissit();
        }

        /// <summary>A kimenő (kimeno: igaz) vagy bejövő számlák forgalma a cégnek az időszakban.</summary>
        public static Forgalom Lekerdez(Ceg ceg, bool kimeno, DateTime tol, DateTime ig)
        {
            var db = KonverterContext.GetDb();
            // The last day is made exclusive by moving to the next midnight, so an issue date with
            // a time of day still counts. For example, ig at 15:30 on a given day gives vege at
            // 00:00 on the following day. tol is not truncated here, so callers pass a midnight
            // value, as Frissit does.
            var vege = ig.Date.AddDays(1);
            // The cast gives both branches the common CaldarelAdatAlap type, so the same filter
            // works on either table.
            IQueryable<CaldarelAdatAlap> szamlak = kimeno ? (IQueryable<CaldarelAdatAlap>)db.CaldarelAdatok : db.BejovoSzamlaCaldarelAdatok;
            // Only the currency and the gross amount are fetched, and the list is materialized.
            // The count and the grouping therefore run in memory on exactly the same rows.
            var idoszakban = szamlak.Where(c => c.CegId == ceg.Id && c.KibocsatasDatuma >= tol && c.KibocsatasDatuma < vege).Select(c => new { c.Devizanem, c.BruttoVegosszeg }).ToList();
            return new Forgalom
            {
                SzamlakSzama = idoszakban.Count,
                BruttoPenznemenkent = idoszakban.GroupBy(c => c.Devizanem ?? Allandok.HUF).OrderBy(g => g.Key).ToDictionary(g => g.Key, g => g.Sum(c => c.BruttoVegosszeg))
            };
        }

        private void Frissit()
        {
            // For a reversed range, a message is shown instead of running the query. Because both
            // pickers trigger Frissit, the figures come back as soon as either date is corrected.
            if (dtpIg.Value.Date < dtpTol.Value.Date)
            {
                lblForgalom.Text = "Az időszak vége nem lehet korábbi a kezdeténél!";
                return;
            }
            // Each currency gets its own indented line, formatted with N2 in the current culture.
            // For example, 2 invoices totalling 1270 in HUF give the count line followed by one
            // line with 1270 shown to two decimals and the code HUF.
            string Sor(string cim, Forgalom forgalom) => $"{cim}: {forgalom.SzamlakSzama} db" +
                string.Concat(forgalom.BruttoPenznemenkent.Select(p => $"\n    bruttó {p.Value:N2} {p.Key}"));
            lblForgalom.Text = Sor("Kimenő számlák", Lekerdez(ceg, true, dtpTol.Value.Date, dtpIg.Value.Date)) + "\n\n" + Sor("Bejövő számlák", Lekerdez(ceg, false, dtpTol.Value.Date, dtpIg.Value.Date));
        }
    }
}
