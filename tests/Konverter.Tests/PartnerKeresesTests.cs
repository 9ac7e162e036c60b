/*
 * Tests partner and account lookups started from the inbound NAV invoice processing window.
 * CegSzamlakkal, SzamlaXml, NavAblak, Felad and Tabla come from BejovoNavSzamlakTests. A dialog
 * callback answers the new-partner, partner-search and account-search windows while the test
 * clicks buttons on the main view, and the ledger DBF tables are checked after posting. The last
 * test checks next-free partner code allocation directly on the models.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Konverter.Caldarel;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.View;
using Konverter.Entities;
using Xunit;
using static Konverter.Tests.BejovoNavSzamlakTests;

namespace Konverter.Tests
{
    public class PartnerKeresesTests
    {
        /// <summary>
        /// FOK.DBF row layout with account number and name, used to seed the accounts the search
        /// window lists.
        /// </summary>
        internal class FokRekord
        {
            [DbfMezo("FOKSZAM", 'C', 8)] public string Fokszam { get; set; }
            [DbfMezo("FOKNEV", 'C', 40)] public string Foknev { get; set; }
        }

        /// <summary>
        /// The first supplier has tax number 87654321 and its own account numbers, the second has
        /// none; codes 100 and 101 are taken, so 102 is the next free code.
        /// </summary>
        private static readonly SzallRekord[] Szallitok = {
            new SzallRekord { Vsz = "100", Vsznev = "Első Szállító Kft", Adoszam = "87654321-2-41", Fokszam = "4541", Fokszam2 = "5211" },
            new SzallRekord { Vsz = "101", Vsznev = "Másik Kft", Adoszam = "99998888-2-41" } };

        [Fact]
        public void UjSzallitoEsFokonyviSzam_AFeldolgozasAblakabol()
        {
            Ceg ceg = null;
            var ui = Ui.Futtat(u =>
            {
                // A-1 and A-2 come from a tax number no supplier has, B-1 from the first supplier.
                ceg = CegSzamlakkal(KulsoProgramTipus.Wujegyke, Szallitok,
                    ("A-1", SzamlaXml("A-1", "55556666", "TRANSFER", "HUF", 1m, 1270m, (27m, 1000m, 270m, 1000m, 270m))),
                    ("A-2", SzamlaXml("A-2", "55556666", "TRANSFER", "HUF", 1m, 635m, (27m, 500m, 135m, 500m, 135m))),
                    ("B-1", SzamlaXml("B-1", "87654321", "TRANSFER", "HUF", 1m, 254m, (27m, 200m, 54m, 200m, 54m))));
                // Two accounts are seeded, and the search later picks the second, 5212.
                new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).Ir(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "FOK.DBF"), new[] { new FokRekord { Fokszam = "5211", Foknev = "Anyag" }, new FokRekord { Fokszam = "5212", Foknev = "Anyagköltség" } });
                u.Parbeszed = f =>
                {
                    // The new-partner form proposes 102; saving with the taken 101 shows a message
                    // and leaves the form open, after which 102 is saved.
                    if (f is RogzitesUjPartnerkentView uj)
                    {
                        Assert.Equal("102", Ui.Vezerlo<TextBox>(uj, "tbxPartnerKod").Text);
                        Ui.Vezerlo<TextBox>(uj, "tbxPartnerKod").Text = "101";
                        Ui.Vezerlo<Button>(uj, "btnMentes").PerformClick();
                        Assert.True(uj.Visible);
                        Ui.Vezerlo<TextBox>(uj, "tbxPartnerKod").Text = "102";
                        Ui.Vezerlo<Button>(uj, "btnMentes").PerformClick();
                        return true;
                    }
                    if (f is PartnerKereseseView kereso)
                    {
                        // The search lists the two known suppliers before a new partner is
                        // requested.
                        Assert.Equal(2, Ui.Vezerlo<DataGridView>(kereso, "dgvTalalatok").Rows.Count);
                        Ui.Vezerlo<Button>(kereso, "btnUjPartner").PerformClick();
                        // After the new partner is created, Kivalaszt confirms it for the invoice.
                        Ui.Vezerlo<Button>(kereso, "btnKivalaszt").PerformClick();
                        return true;
                    }
                    if (f is FokonyviSzamlaKereseseView fokszamok)
                    {
                        var racs = Ui.Vezerlo<DataGridView>(fokszamok, "dgvTalalatok");
                        // Row 1 is the second seeded account, 5212.
                        racs.CurrentCell = racs.Rows[1].Cells[0];
                        Ui.Vezerlo<Button>(fokszamok, "btnKivalaszt").PerformClick();
                        return true;
                    }
                    return false;
                };
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, false);
                    var szamlak = Ui.Vezerlo<DataGridView>(view, "dgvSzamlak");
                    DataGridViewRow Sor(string sorszam) => szamlak.Rows.Cast<DataGridViewRow>().Single(r => ((Szamla)r.DataBoundItem).Sorszam == sorszam);
                    // At load only B-1 is matched by tax number, to code 100.
                    Assert.Equal(new string[] { null, null, "100" }, new[] { "A-1", "A-2", "B-1" }.Select(s => ((Szamla)Sor(s).DataBoundItem).Partnerkod));

                    szamlak.CurrentCell = Sor("A-1").Cells[1];
                    Ui.Vezerlo<Button>(view, "btnPartnerKereses").PerformClick();
                    // Choosing a partner for A-1 also fills A-2, since both carry the same
                    // supplier tax number.
                    Assert.Equal(new[] { "102", "102" }, new[] { "A-1", "A-2" }.Select(s => ((Szamla)Sor(s).DataBoundItem).Partnerkod));

                    szamlak.CurrentCell = Sor("B-1").Cells[1];
                    var kontirozas = Ui.Vezerlo<DataGridView>(view, "dgvKontirozas");
                    // The second booking line of B-1 is the one whose account gets replaced.
                    kontirozas.CurrentCell = kontirozas.Rows[1].Cells[1];
                    Ui.Vezerlo<Button>(view, "btnFokonyviSzamKereses").PerformClick();
                    Assert.Equal("5212", ((Szamla)Sor("B-1").DataBoundItem).Kontirozas[1].FokonyviSzam);

                    Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
                    Felad(Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single(), "S");
                }
            });
            // The first message is the refusal of the taken code.
            Assert.Contains("A megadott kóddal már van rögzítve egy partner!", ui.Uzenetek[0]);
            var uj = Tabla(ceg, "felszall.dbf").Single(r => r.Field<string>("vsz") == "102");
            // The new supplier row is filled from the invoice's supplier data, including its
            // address parts.
            Assert.Equal(("Szállító 55556666", "55556666-2-41", "1111", "Budapest", "Fő"), (uj.Field<string>("vsznev"), uj.Field<string>("adoszam"), uj.Field<string>("irszam"), uj.Field<string>("helyseg"), uj.Field<string>("utca")));
            // Both invoices of the new supplier are recorded under 102.
            Assert.Equal(2, Tabla(ceg, "felbesz.dbf").Count(r => r.Field<string>("vsz") == "102"));
            // felnf links the voucher number to the sorszam used in felnt.
            var b1 = Tabla(ceg, "felnf.dbf").Single(r => r.Field<string>("bizszam") == "B-1").Field<string>("sorszam");
            Assert.Contains(Tabla(ceg, "felnt.dbf"), r => r.Field<string>("sorszam") == b1 && r.Field<string>("fokszam") == "5212");
        }

        /// <summary>
        /// A keresésben választott szállító saját főkönyvi számai (szall.dbf FOKSZAM, FOKSZAM2) kerülnek a kontírozásba és a felszall.dbf-be,
        /// akkor is, ha előbb a feladás ablakát feladás nélkül bezárták.
        /// </summary>
        [Fact]
        public void ValasztottPartner_SajatFokonyviSzamaival()
        {
            Ceg ceg = null;
            Ui.Futtat(u =>
            {
                // Supplier 102 has its own accounts 45412 and 5231, different from those of the
                // first supplier.
                ceg = CegSzamlakkal(KulsoProgramTipus.Wujegyke, new[] { Szallitok[0], new SzallRekord { Vsz = "102", Vsznev = "Saját Számlás Kft", Adoszam = "77776666-2-41", Fokszam = "45412", Fokszam2 = "5231" } },
                    ("C-1", SzamlaXml("C-1", "55556666", "TRANSFER", "HUF", 1m, 1270m, (27m, 1000m, 270m, 1000m, 270m))));
                u.Parbeszed = f =>
                {
                    if (!(f is PartnerKereseseView kereso)) { return false; }
                    // The row is selected by partner code.
                    kereso.SorKivalasztasa("102");
                    Ui.Vezerlo<Button>(kereso, "btnKivalaszt").PerformClick();
                    return true;
                };
                // Two answers are queued and used in order by the message boxes of the flow: Yes
                // first, then No.
                u.Valaszok.Enqueue(DialogResult.Yes);
                u.Valaszok.Enqueue(DialogResult.No);
                using (var foForm = new KonverterForm())
                {
                    var view = NavAblak(foForm, ceg, false);
                    Ui.Vezerlo<Button>(view, "btnPartnerKereses").PerformClick();
                    Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
                    // Closing the posting dialog without posting must not lose the chosen partner.
                    Ui.Vezerlo<Button>(Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single(), "btnMegse").PerformClick();
                    // DoEvents lets the close finish before the grid is checked.
                    Application.DoEvents();
                    Assert.Equal("102", ((Szamla)Ui.Vezerlo<DataGridView>(view, "dgvSzamlak").Rows[0].DataBoundItem).Partnerkod);
                    Ui.Vezerlo<Button>(view, "btnFeladas").PerformClick();
                    Felad(Application.OpenForms.OfType<BejovoSzamlakFeladasaForm>().Single(), "S");
                }
            });
            var szallito = Tabla(ceg, "felszall.dbf").Single();
            Assert.Equal(("102", "45412", "5231"), (szallito.Field<string>("vsz"), szallito.Field<string>("fokszam"), szallito.Field<string>("fokszam2")));
            // Account 45412 is credited with the gross 1270 and 5231 debited with the net 1000,
            // the 270 VAT going to 46611, so 1000 + 270 = 1270.
            Assert.Equal(new[] { ("K", "45412", 1270m), ("T", "5231", 1000m), ("T", "46611", 270m) }, Tabla(ceg, "felnt.dbf").Select(r => (r.Field<string>("tk"), r.Field<string>("fokszam"), Szam(r, "ossz"))));
        }

        [Fact]
        public void UjPartnerKod_AKovetkezoSzabadKod()
        {
            // An empty folder gives an empty partner list.
            var adatok = new KonyvelesbolAtvettAdatok(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "konverter_ures_" + Guid.NewGuid().ToString("N"))).FullName, new DbfOlvaso());
            var model = new RogzitesUjPartnerkentModel(new Partner(), adatok, false);
            // With no partners the first code is 1.
            Assert.Equal("1", model.GetPartnerKod());
            new PartnerKereseseModel(new Partner(), adatok, false).HozzaadPartnerekhez("1", "Első");
            new PartnerKereseseModel(new Partner(), adatok, false).HozzaadPartnerekhez("A7", "Betűs");
            // After codes 1 and A7 the next is 2; the letter code does not hold back numeric
            // allocation.
            Assert.Equal("2", model.GetPartnerKod());
            // With last assigned code 5 and an existing 6 the next is 7, so allocation skips past
            // both.
            adatok.UtoljaraKiosztottPartnerKod = 5;
            new PartnerKereseseModel(new Partner(), adatok, false).HozzaadPartnerekhez("6", "Hatodik");
            Assert.Equal("7", model.GetPartnerKod());
            // The lookup ignores surrounding spaces and letter case.
            Assert.True(model.HasznaltPartnerKod(" a7 "));
        }
    }
}
