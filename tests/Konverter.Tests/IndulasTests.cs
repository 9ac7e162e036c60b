/*
 * Exercises program start-up and what surrounds the main window. The cases are a fresh database
 * opening as the FREE edition, test mode using a database picked in a dialog, and start-up when
 * the update and manual addresses cannot be reached. Further cases cover the changes window,
 * settings kept across a reload, and the exit confirmation. Each test sets a Parbeszed handler
 * that inspects the form it receives and returns true only when the test has filled it in itself.
 * Confirmations are answered by DialogResult values queued on Valaszok before the action that
 * asks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Konverter.Common.View;
using Konverter.Properties;
using Xunit;

namespace Konverter.Tests
{
    public class IndulasTests
    {

        [Fact]
        public void Inditas_UjAdatbazissal_FreeVerziokentNyilikMeg()
        {
            // A new database file must be created on first start; the checks after the UI block
            // read its tables and schema version 2.
            var fajl = Ui.UjAdatbazis();
            Ui.Futtat(ui =>
            {
                var cegValasztoMegnyilt = false;
                // The handler only records that a CegKivalasztasaForm was offered and returns
                // false, so the test does not fill it in.
                ui.Parbeszed = f => { cegValasztoMegnyilt |= f is CegKivalasztasaForm; return false; };
                using (var form = new KonverterForm())
                {
                    form.Show();
                    Assert.True(cegValasztoMegnyilt);
                    Assert.Empty(ui.Uzenetek);
                    Assert.Equal("Konverter " + Program.EV + " - FREE verzió", form.Text);
                    Assert.Equal("Regisztrált felhasználó: Demó", form.LblRegisztraltFelhasznalo.Text);
                    var menuk = form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(m => m.Text).ToList();
                    // The top menu order is part of the expectation. The queries item is still
                    // listed, but in the FREE edition tsmiLekerdezesek must not be Available,
                    // while the test-mode case expects it Available.
                    Assert.Equal(new[] { "Cég kiválasztása", "Beállítások", "Feladás", "Lekérdezések", "Regisztráció", "Kezelési leírás", "Kilépés" }, menuk);
                    Assert.Equal("Banki tételek", Ui.Menu(form, "tsmiBankiTetelek").Text);
                    Assert.True(form.TsmiRegisztracio.Available);
                    Assert.False(Ui.Menu(form, "tsmiLekerdezesek").Available);
                    Assert.NotNull(form.TableLayoutPanel.BackgroundImage);
                }
            });
            var db = KonverterContext.GetDb();
            // sqlite_master lists the created tables. Names starting with sqlite are internal and
            // excluded, and ORDER BY makes the comparison independent of creation order.
            var tablak = db.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name").ToList();
            Assert.Equal(new[] { "BejovoCaldarelAdatok", "Cegek", "Feltetelek", "KimenoCaldarelAdatok", "PenztargepTorzsek", "Verzio" }, tablak);
            Assert.Equal(2, db.AdatbazisVerzioszam.Single().VersionNumber);
            Assert.True(File.Exists(fajl));
        }

        [Fact]
        public void Tesztmod_AValasztottAdatbazistHasznalja()
        {
            Ui.UjAdatbazis();
            var valasztott = Path.Combine(Path.GetTempPath(), "konverter_valasztott_" + Guid.NewGuid().ToString("N") + ".sdf");
            // TesztMod is static, so finally resets it even when an assertion fails; otherwise it
            // would carry over into other tests.
            Program.TesztMod = true;
            try
            {
                Ui.Futtat(ui =>
                {
                    // Only the database chooser is handled: the temp path is typed, OK is pressed
                    // and true is returned. Every other form returns false.
                    ui.Parbeszed = f =>
                    {
                        if (!(f is AdatbazisValasztoForm)) { return false; }
                        Ui.Vezerlo<TextBox>(f, "tbxAdatbazis").Text = valasztott;
                        Ui.Vezerlo<Button>(f, "btnOk").PerformClick();
                        return true;
                    };
                    using (var form = new KonverterForm())
                    {
                        form.Show();
                        Assert.True(Ui.Menu(form, "tsmiLekerdezesek").Available);
                    }
                });
            }
            finally { Program.TesztMod = false; }
            // The connection string must now name the chosen file, which start-up created and
            // brought to version 2.
            Assert.Contains(valasztott, KonverterContext.KapcsolatiKarakterlanc);
            Assert.True(File.Exists(valasztott));
            Assert.Equal(2, KonverterContext.GetDb().AdatbazisVerzioszam.Single().VersionNumber);
        }

        [Fact]
        public void FrissitesEllenorzes_ElerhetetlenCimeknel_UzenetetAdEsAProgramTovabbmegy()
        {
            // With update checking switched on, start-up is expected to show exactly one failure
            // message and still go on to offer the company chooser.
            Ui.UjAdatbazis(frissitesEllenorzese: true);
            Ui.Futtat(ui =>
            {
                var cegValasztoMegnyilt = false;
                ui.Parbeszed = f => { cegValasztoMegnyilt |= f is CegKivalasztasaForm; return false; };
                using (var form = new KonverterForm())
                {
                    form.Show();
                    Assert.StartsWith("Nem sikerült ellenőrizni", ui.Uzenetek.Single());
                    Assert.True(cegValasztoMegnyilt);

                    // The manual item must end in a not-available message rather than an
                    // exception.
                    Ui.Menu(form, "tsmiManual").PerformClick();
                    Assert.Equal("A kezelési leírás nem érhető el!", ui.Uzenetek.Last());
                }
            });
        }

        [Fact]
        public void EllenorizFrissites_AVerzioTxtTartalmatHasonlitjaAProgramVerziojahoz()
        {
            // Random.Next excludes its upper bound, so the port is from 20000 to 39999, which
            // makes a clash with another listener less likely.
            var port = new Random().Next(20000, 40000);
            var prefix = $"http://localhost:{port}/";
            var valasz = "";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // The background loop answers every request with whatever valasz holds at that
                // moment. Catching HttpListenerException, as happens when the listener stops, ends
                // the task.
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        try
                        {
                            var context = listener.GetContext();
                            var adat = Encoding.UTF8.GetBytes(valasz);
                            context.Response.ContentLength64 = adat.Length;
                            context.Response.OutputStream.Write(adat, 0, adat.Length);
                            context.Response.Close();
                        }
                        catch (HttpListenerException) { return; }
                    }
                });

                // Reachability only needs an answer, so the empty initial body is enough.
                Assert.True(Segedprogramok.ElerhetoUri(prefix + "verzio.txt"));
                // A version differing from Program.verzioszam, trailing CRLF included, must report
                // an update. Sending exactly the program's version must report none.
                valasz = "2026.9.0\r\n";
                Assert.True(Segedprogramok.EllenorizFrissites(prefix + "verzio.txt"));
                valasz = Program.verzioszam;
                Assert.False(Segedprogramok.EllenorizFrissites(prefix + "verzio.txt"));
            }
            // After the using block disposes the listener nothing answers on the port, so the same
            // URI counts as unreachable.
            Assert.False(Segedprogramok.ElerhetoUri(prefix + "verzio.txt"));
        }

        [Fact]
        public void Valtozasok_AVerzioszamraKattintvaAProgramValtozasaitMutatja()
        {
            Ui.UjAdatbazis(valtozasokMegjelenitese: true);
            Ui.Futtat(ui =>
            {
                var valtozasok = new System.Collections.Generic.List<string>();
                ui.Parbeszed = f =>
                {
                    if (f is ValtozasokForm) { valtozasok.Add(Ui.Vezerlo<RichTextBox>(f, "rtbValtozasok").Text); }
                    return false;
                };
                using (var form = new KonverterForm())
                {
                    form.Show();
                    Assert.Single(valtozasok);
                    // The version label sits in the only ToolStrip that is not the MenuStrip;
                    // clicking it must open the changes window a second time.
                    form.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip)).Items["tslVerzioszam"].PerformClick();
                    Assert.Equal(2, valtozasok.Count);
                }
                Assert.All(valtozasok, v => Assert.Contains("Konverter " + Program.EV + " - változások", v));
            });
        }

        [Fact]
        public void Beallitasok_AMentettErtekekAKovetkezoIndulaskorIsErvenyesek()
        {
            // Both settings are saved as true first. After the reload this shows that only the
            // unchecked box changed and the untouched one kept its value.
            Settings.Default.FrissitesEllenorzese = true;
            Settings.Default.ValtozasokMegjelenitese = true;
            Settings.Default.Save();
            Ui.Futtat(ui =>
            {
                using (var form = new BeallitasokForm())
                {
                    form.Show();
                    Ui.Vezerlo<CheckBox>(form, "chkFrissitesEllenorzese").Checked = false;
                    Ui.Vezerlo<Button>(form, "btnMentes").PerformClick();
                }
            });
            // Reload reads the stored values back, as the next start would.
            Settings.Default.Reload();
            Assert.False(Settings.Default.FrissitesEllenorzese);
            Assert.True(Settings.Default.ValtozasokMegjelenitese);
        }

        [Fact]
        public void Kilepes_CsakMegerositesUtanZarjaBeAProgramot()
        {
            Ui.UjAdatbazis();
            Ui.Futtat(ui =>
            {
                var form = new KonverterForm();
                form.Show();
                // A queued No must cancel the close, so the form stays undisposed; the queued Yes
                // afterwards lets Close dispose it.
                ui.Valaszok.Enqueue(DialogResult.No);
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.Equal("Biztosan be akarja zárni a programot?", ui.Uzenetek.Last());

                ui.Valaszok.Enqueue(DialogResult.Yes);
                form.Close();
                Assert.True(form.IsDisposed);
            });
        }
    }
}
