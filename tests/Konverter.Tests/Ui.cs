using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Konverter;

namespace Konverter.Tests
{
    /// <summary>
    /// Tesztsegéd: a teszt törzsét saját STA szálon futtatja, és a közben megnyíló modális ablakokat
    /// (üzenetablakok, párbeszédablakok) a megadott válaszokkal zárja be.
    /// </summary>
    public class Ui
    {
        /// <summary>Az üzenetablakok szövegei megjelenésük sorrendjében.</summary>
        public List<string> Uzenetek { get; } = new List<string>();

        /// <summary>A kérdésekre adott válaszok sorban; ha elfogy, a válasz Yes.</summary>
        public Queue<DialogResult> Valaszok { get; } = new Queue<DialogResult>();

        /// <summary>A saját párbeszédablakok kitöltése: igazat ad, ha kezelte az ablakot.</summary>
        public Func<Form, bool> Parbeszed { get; set; } = f => false;

        public static Ui Futtat(Action<Ui> teszt) => Futtat((ui) => { teszt(ui); return ui; });

        public static T Futtat<T>(Func<Ui, T> teszt)
        {
            var ui = new Ui();
            T eredmeny = default(T);
            Exception hiba = null;
            var szal = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => ui.KezelModalisAblakokat();
                timer.Start();
                try { eredmeny = teszt(ui); }
                catch (Exception ex) { hiba = ex; }
                finally { timer.Stop(); foreach (var f in Application.OpenForms.Cast<Form>().ToList()) { f.Dispose(); } }
            });
            szal.SetApartmentState(ApartmentState.STA);
            szal.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            szal.Start();
            if (!szal.Join(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("A teszt nem fejeződött be. Nyitott ablakok: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)) + "; üzenetek: " + string.Join(" | ", ui.Uzenetek));
            }
            if (hiba != null) { throw new Exception(hiba.Message, hiba); }
            return eredmeny;
        }

        private readonly HashSet<Form> kezeltAblakok = new HashSet<Form>();

        /// <summary>
        /// Minden új modális ablakot egyszer kezel, az időzítő eseményén kívül (BeginInvoke), így a
        /// kezelés közben megnyíló további ablakokat is eléri.
        /// </summary>
        private void KezelModalisAblakokat()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && kezeltAblakok.Add(f)).ToList())
            {
                form.BeginInvoke((Action)(() =>
                {
                    var szoveg = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (szoveg != null)
                    {
                        Uzenetek.Add((string)szoveg.GetValue(form));
                        var gombok = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        form.DialogResult = gombok == MessageBoxButtons.YesNo ? (Valaszok.Count > 0 ? Valaszok.Dequeue() : DialogResult.Yes) : DialogResult.OK;
                    }
                    else if (!Parbeszed(form))
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
            }
        }

        /// <summary>Egy vezérlő a nevével, a form teljes vezérlőfájában keresve.</summary>
        public static T Vezerlo<T>(Control szulo, string nev) where T : Control => (T)szulo.Controls.Find(nev, true).Single();

        /// <summary>Egy menüpont a főmenüben vagy az almenükben, a nevével.</summary>
        public static ToolStripMenuItem Menu(Form form, string nev) => Menupontok(form.MainMenuStrip.Items).Single(m => m.Name == nev);

        private static IEnumerable<ToolStripMenuItem> Menupontok(ToolStripItemCollection elemek) =>
            elemek.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(Menupontok(m.DropDownItems)));

        /// <summary>
        /// Új, üres adatbázisfájl a tesztnek (a KonverterContext ezt nyitja meg), és az indításkori
        /// frissítésellenőrzés, illetve változáslista beállítása.
        /// </summary>
        public static string UjAdatbazis(bool frissitesEllenorzese = false, bool valtozasokMegjelenitese = false)
        {
            Properties.Settings.Default.FrissitesEllenorzese = frissitesEllenorzese;
            Properties.Settings.Default.ValtozasokMegjelenitese = valtozasokMegjelenitese;
            using (var context = new KonverterContext(KonverterContext.KapcsolatiKarakterlanc)) { context.Reset(); }
            var fajl = Path.Combine(Path.GetTempPath(), "konverter_teszt_" + Guid.NewGuid().ToString("N") + ".sdf");
            KonverterContext.KapcsolatiKarakterlanc = $"Data Source={fajl};Max Database Size={KonverterContext.AdatbazisfajlMaximalisMeret}";
            return fajl;
        }
    }
}
