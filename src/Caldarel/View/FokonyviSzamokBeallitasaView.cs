/*
 * A dialog where the user sets the ledger account numbers used to post outgoing invoices. It has
 * three tabs of text boxes: customers and VAT, revenue by payment method, and revenue by VAT rate.
 * Two check boxes sit above the tabs, and a Tovább button raises an event. The boxes are created
 * in a loop from a table of property names and labels and stored in a dictionary keyed by the
 * property name. Each string property reads and writes its own box through that key. The presenter
 * fills the boxes through the setters and reads them back, trimmed, through the getters after
 * Tovább.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// The two bool properties are read-only choices. The string properties are the account-number
    /// fields, except the four AfaGyujto ones at the end, which can only be read.
    /// </summary>
    public interface IFokonyviSzamokBeallitasaView : IView
    {
        event EventHandler Tovabb;
        /// <summary>
        /// True when the revenue is to be split by payment method.
        /// </summary>
        bool ArbevetelBontasaFizetesiModSzerint { get; }
        /// <summary>
        /// Defaults to true, because the check box starts checked.
        /// </summary>
        bool HasznalKonyvelesbolAtvettFokszam { get; }
        /// <summary>
        /// The first four fields are the customer accounts: domestic or foreign customers, each in
        /// forints or foreign currency.
        /// </summary>
        string BelfoldiVevokFtbanFokszam { get; set; }
        string BelfoldiVevokDevizabanFokszam { get; set; }
        string KulfoldiVevokFtbanFokszam { get; set; }
        string KulfoldiVevokDevizabanFokszam { get; set; }
        /// <summary>
        /// Shares the first tab with the customer accounts and the cash-desk account.
        /// </summary>
        string FizetendoAfaFokszam { get; set; }
        string PenztarFokszam { get; set; }
        /// <summary>
        /// From here to BarterFokszam, one revenue account per payment method, all on the second
        /// tab.
        /// </summary>
        string InkasszoFokszam { get; set; }
        string AtutalasFokszam { get; set; }
        string CsekkFokszam { get; set; }
        string KeszpenzFokszam { get; set; }
        string UtanvetFokszam { get; set; }
        string HitelkartyaFokszam { get; set; }
        string KompenzacioFokszam { get; set; }
        string EgyebFokszam { get; set; }
        string BankkartyaFokszam { get; set; }
        string HalasztottKeszpenzFokszam { get; set; }
        string PayPalFokszam { get; set; }
        string BarionFokszam { get; set; }
        string SzepKartyaFokszam { get; set; }
        string UtalvanyFokszam { get; set; }
        string BarterFokszam { get; set; }
        /// <summary>
        /// From here on, the third tab: for each VAT rate or sales type, a net-revenue account
        /// followed by its collector account.
        /// </summary>
        string BelfoldiErtekesites27NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites27Gyujto { get; set; }
        string BelfoldiErtekesites18NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites18Gyujto { get; set; }
        string BelfoldiErtekesites5NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites5Gyujto { get; set; }
        string BelfoldiErtekesites0NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites0Gyujto { get; set; }
        /// <summary>
        /// EU and export sales split further into goods and services, each with its own revenue and
        /// collector field.
        /// </summary>
        string EUErtekesitesNettoArbFokszam { get; set; }
        string EUErtekesitesGyujto { get; set; }
        string EUSzolgaltatasNettoArbFokszam { get; set; }
        string EUSzolgaltatasGyujto { get; set; }
        string HarmadikOrszagbaErtekesitesNettoArbFokszam { get; set; }
        string HarmadikOrszagbaErtekesitesGyujto { get; set; }
        string HarmadikOrszagbaSzolgaltatasNettoArbFokszam { get; set; }
        string HarmadikOrszagbaSzolgaltatasGyujto { get; set; }
        /// <summary>
        /// Read-only aliases; each returns the value of the matching Gyujto field above and has no
        /// box of its own.
        /// </summary>
        string BelfoldiErtekesites27AfaGyujto { get; }
        string BelfoldiErtekesites18AfaGyujto { get; }
        string BelfoldiErtekesites5AfaGyujto { get; }
        string BelfoldiErtekesites0AfaGyujto { get; }
    }

    /// <summary>
    /// A kimenő számlák kontírozásának főkönyvi számai: vevők, fizetendő áfa, pénztár, az árbevétel
    /// fizetési mód vagy áfakulcs (EU, export) szerint, a gyűjtőkkel; az árbevétel bontása és a
    /// könyvelő programból átvett vevői főkönyvi számok használata.
    /// </summary>
    public class FokonyviSzamokBeallitasaView : Form, IFokonyviSzamokBeallitasaView
    {
        /// <summary>
        /// Key is the property name produced by nameof, so renaming a property renames its key and
        /// its lookup together.
        /// </summary>
        private readonly Dictionary<string, TextBox> mezok = new Dictionary<string, TextBox>();
        /// <summary>
        /// Starts unchecked, so revenue is not split by payment method unless the user ticks it.
        /// </summary>
        private readonly CheckBox cbxArbevetelBontasaFizetesiModSzerint = new CheckBox { Name = "cbxArbevetelBontasaFizetesiModSzerint", Text = "Árbevétel bontása fizetési mód szerint", AutoSize = true };
        /// <summary>
        /// Starts checked, so the customer account numbers taken over from the accounting program
        /// are used by default.
        /// </summary>
        private readonly CheckBox cbxHasznalKonyvelesbolAtvettFokszam = new CheckBox { Name = "cbxHasznalKonyvelesbolAtvettFokszam", Text = "A könyvelő programból átvett vevői főkönyvi számok használata", AutoSize = true, Checked = true };

        public event EventHandler Tovabb;

        public IView SzuloView { get; set; }

        public FokonyviSzamokBeallitasaView()
        {
            // Title and a 560 by 560 size passed to the shared dialog setup.
            Urlap.BeallitParbeszedablak(this, "Főkönyvi számok beállítása", 560, 560);
            var lapok = new TabControl { Dock = DockStyle.Fill };
            // Each tuple is a tab title plus its fields, and each field pairs a property name with
            // its on-screen label. Tabs and fields appear in array order.
            foreach (var (cim, lapMezok) in new[]
            {
                ("Vevők és áfa", new[] { (nameof(BelfoldiVevokFtbanFokszam), "Belföldi vevők (Ft)"), (nameof(BelfoldiVevokDevizabanFokszam), "Belföldi vevők (deviza)"), (nameof(KulfoldiVevokFtbanFokszam), "Külföldi vevők (Ft)"), (nameof(KulfoldiVevokDevizabanFokszam), "Külföldi vevők (deviza)"), (nameof(FizetendoAfaFokszam), "Fizetendő áfa"), (nameof(PenztarFokszam), "Pénztár (kimenő számlák)") }),
                ("Árbevétel fizetési mód szerint", new[] { (nameof(InkasszoFokszam), "Inkasszó"), (nameof(AtutalasFokszam), "Átutalás"), (nameof(CsekkFokszam), "Csekk"), (nameof(KeszpenzFokszam), "Készpénz"), (nameof(UtanvetFokszam), "Utánvét"), (nameof(HitelkartyaFokszam), "Hitelkártya"), (nameof(KompenzacioFokszam), "Kompenzáció"), (nameof(EgyebFokszam), "Egyéb"), (nameof(BankkartyaFokszam), "Bankkártya"), (nameof(HalasztottKeszpenzFokszam), "Halasztott kp."), (nameof(PayPalFokszam), "PayPal"), (nameof(BarionFokszam), "Barion"), (nameof(SzepKartyaFokszam), "SZÉP kártya"), (nameof(UtalvanyFokszam), "Utalvány"), (nameof(BarterFokszam), "Barter") }),
                ("Árbevétel áfakulcs szerint", new[] { (nameof(BelfoldiErtekesites27NettoArbevetelFokszam), "Belföldi 27%"), (nameof(BelfoldiErtekesites27Gyujto), "Belföldi 27% gyűjtő"), (nameof(BelfoldiErtekesites18NettoArbevetelFokszam), "Belföldi 18%"), (nameof(BelfoldiErtekesites18Gyujto), "Belföldi 18% gyűjtő"), (nameof(BelfoldiErtekesites5NettoArbevetelFokszam), "Belföldi 5%"), (nameof(BelfoldiErtekesites5Gyujto), "Belföldi 5% gyűjtő"), (nameof(BelfoldiErtekesites0NettoArbevetelFokszam), "Belföldi 0%"), (nameof(BelfoldiErtekesites0Gyujto), "Belföldi 0% gyűjtő"), (nameof(EUErtekesitesNettoArbFokszam), "EU termékértékesítés"), (nameof(EUErtekesitesGyujto), "EU termékértékesítés gyűjtő"), (nameof(EUSzolgaltatasNettoArbFokszam), "EU szolgáltatásnyújtás"), (nameof(EUSzolgaltatasGyujto), "EU szolgáltatásnyújtás gyűjtő"), (nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam), "Export termékértékesítés"), (nameof(HarmadikOrszagbaErtekesitesGyujto), "Export termékértékesítés gyűjtő"), (nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam), "Export szolgáltatásnyújtás"), (nameof(HarmadikOrszagbaSzolgaltatasGyujto), "Export szolgáltatásnyújtás gyűjtő") })
            })
            {
                // Two columns, label and box, with AutoScroll so long tabs such as the third one
                // can scroll.
                var tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(10) };
                // Each name has to be unique across all tabs. A repeated name would replace the
                // dictionary entry, leaving the first box on screen but no longer read or written.
                foreach (var (nev, felirat) in lapMezok)
                {
                    // MaxLength 8 limits what the user can type, but not text assigned through the
                    // property setters. The box is named "tbx" plus the property name.
                    mezok[nev] = new TextBox { Name = "tbx" + nev, MaxLength = 8, Width = 100 };
                    // With no explicit cell given, the two-column table places controls left to
                    // right. The label therefore lands in column 0 and its box in column 1 of the
                    // same row.
                    tabla.Controls.Add(new Label { Text = felirat + ":", AutoSize = true });
                    tabla.Controls.Add(mezok[nev]);
                }
                // One page per tuple, titled with the tab name from the array.
                var lap = new TabPage(cim);
                lap.Controls.Add(tabla);
                lapok.TabPages.Add(lap);
            }
            // Stacks the two check boxes vertically in a 50-pixel strip at the top.
            var valasztasok = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 50, FlowDirection = FlowDirection.TopDown };
            valasztasok.Controls.AddRange(new Control[] { cbxArbevetelBontasaFizetesiModSzerint, cbxHasznalKonyvelesbolAtvettFokszam });
            var btnTovabb = new Button { Name = "btnTovabb", Text = "Tovább", AutoSize = true };
            // Only raises the event; reading the fields and closing the dialog are up to the
            // handler.
            btnTovabb.Click += (s, e) => Tovabb?.Invoke(this, EventArgs.Empty);
            // The Fill control is added first. The controls added after it are laid out before it,
            // and the tabs take the space that is left.
            Controls.Add(lapok);
            Controls.Add(valasztasok);
            Controls.Add(Urlap.GombSor(btnTovabb));
        }

        /// <summary>
        /// Throws on a name that was never registered; every caller passes a nameof from the table
        /// above.
        /// </summary>
        private TextBox Mezo(string nev) => mezok[nev];

        /// <summary>
        /// Read live from the check box each time, with no stored copy.
        /// </summary>
        public bool ArbevetelBontasaFizetesiModSzerint => cbxArbevetelBontasaFizetesiModSzerint.Checked;
        public bool HasznalKonyvelesbolAtvettFokszam => cbxHasznalKonyvelesbolAtvettFokszam.Checked;
        /// <summary>
        /// Every account getter trims spaces from the box's text, but the setter writes the value
        /// unchanged. " 311 " shows with its spaces and is read back as "311".
        /// </summary>
        public string BelfoldiVevokFtbanFokszam { get => Mezo(nameof(BelfoldiVevokFtbanFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiVevokFtbanFokszam)).Text = value; }
        public string BelfoldiVevokDevizabanFokszam { get => Mezo(nameof(BelfoldiVevokDevizabanFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiVevokDevizabanFokszam)).Text = value; }
        public string KulfoldiVevokFtbanFokszam { get => Mezo(nameof(KulfoldiVevokFtbanFokszam)).Text.Trim(); set => Mezo(nameof(KulfoldiVevokFtbanFokszam)).Text = value; }
        public string KulfoldiVevokDevizabanFokszam { get => Mezo(nameof(KulfoldiVevokDevizabanFokszam)).Text.Trim(); set => Mezo(nameof(KulfoldiVevokDevizabanFokszam)).Text = value; }
        public string FizetendoAfaFokszam { get => Mezo(nameof(FizetendoAfaFokszam)).Text.Trim(); set => Mezo(nameof(FizetendoAfaFokszam)).Text = value; }
        public string PenztarFokszam { get => Mezo(nameof(PenztarFokszam)).Text.Trim(); set => Mezo(nameof(PenztarFokszam)).Text = value; }
        /// <summary>
        /// Same pattern for every payment-method field; an empty box reads as an empty string.
        /// </summary>
        public string InkasszoFokszam { get => Mezo(nameof(InkasszoFokszam)).Text.Trim(); set => Mezo(nameof(InkasszoFokszam)).Text = value; }
        public string AtutalasFokszam { get => Mezo(nameof(AtutalasFokszam)).Text.Trim(); set => Mezo(nameof(AtutalasFokszam)).Text = value; }
        public string CsekkFokszam { get => Mezo(nameof(CsekkFokszam)).Text.Trim(); set => Mezo(nameof(CsekkFokszam)).Text = value; }
        public string KeszpenzFokszam { get => Mezo(nameof(KeszpenzFokszam)).Text.Trim(); set => Mezo(nameof(KeszpenzFokszam)).Text = value; }
        public string UtanvetFokszam { get => Mezo(nameof(UtanvetFokszam)).Text.Trim(); set => Mezo(nameof(UtanvetFokszam)).Text = value; }
        public string HitelkartyaFokszam { get => Mezo(nameof(HitelkartyaFokszam)).Text.Trim(); set => Mezo(nameof(HitelkartyaFokszam)).Text = value; }
        public string KompenzacioFokszam { get => Mezo(nameof(KompenzacioFokszam)).Text.Trim(); set => Mezo(nameof(KompenzacioFokszam)).Text = value; }
        public string EgyebFokszam { get => Mezo(nameof(EgyebFokszam)).Text.Trim(); set => Mezo(nameof(EgyebFokszam)).Text = value; }
        public string BankkartyaFokszam { get => Mezo(nameof(BankkartyaFokszam)).Text.Trim(); set => Mezo(nameof(BankkartyaFokszam)).Text = value; }
        public string HalasztottKeszpenzFokszam { get => Mezo(nameof(HalasztottKeszpenzFokszam)).Text.Trim(); set => Mezo(nameof(HalasztottKeszpenzFokszam)).Text = value; }
        public string PayPalFokszam { get => Mezo(nameof(PayPalFokszam)).Text.Trim(); set => Mezo(nameof(PayPalFokszam)).Text = value; }
        public string BarionFokszam { get => Mezo(nameof(BarionFokszam)).Text.Trim(); set => Mezo(nameof(BarionFokszam)).Text = value; }
        public string SzepKartyaFokszam { get => Mezo(nameof(SzepKartyaFokszam)).Text.Trim(); set => Mezo(nameof(SzepKartyaFokszam)).Text = value; }
        public string UtalvanyFokszam { get => Mezo(nameof(UtalvanyFokszam)).Text.Trim(); set => Mezo(nameof(UtalvanyFokszam)).Text = value; }
        public string BarterFokszam { get => Mezo(nameof(BarterFokszam)).Text.Trim(); set => Mezo(nameof(BarterFokszam)).Text = value; }
        /// <summary>
        /// Rate-specific revenue and collector pairs follow the same pattern; the 27, 18, 5 and 0
        /// in the names are part of the property names.
        /// </summary>
        public string BelfoldiErtekesites27NettoArbevetelFokszam { get => Mezo(nameof(BelfoldiErtekesites27NettoArbevetelFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites27NettoArbevetelFokszam)).Text = value; }
        public string BelfoldiErtekesites27Gyujto { get => Mezo(nameof(BelfoldiErtekesites27Gyujto)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites27Gyujto)).Text = value; }
        public string BelfoldiErtekesites18NettoArbevetelFokszam { get => Mezo(nameof(BelfoldiErtekesites18NettoArbevetelFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites18NettoArbevetelFokszam)).Text = value; }
        public string BelfoldiErtekesites18Gyujto { get => Mezo(nameof(BelfoldiErtekesites18Gyujto)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites18Gyujto)).Text = value; }
        public string BelfoldiErtekesites5NettoArbevetelFokszam { get => Mezo(nameof(BelfoldiErtekesites5NettoArbevetelFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites5NettoArbevetelFokszam)).Text = value; }
        public string BelfoldiErtekesites5Gyujto { get => Mezo(nameof(BelfoldiErtekesites5Gyujto)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites5Gyujto)).Text = value; }
        public string BelfoldiErtekesites0NettoArbevetelFokszam { get => Mezo(nameof(BelfoldiErtekesites0NettoArbevetelFokszam)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites0NettoArbevetelFokszam)).Text = value; }
        public string BelfoldiErtekesites0Gyujto { get => Mezo(nameof(BelfoldiErtekesites0Gyujto)).Text.Trim(); set => Mezo(nameof(BelfoldiErtekesites0Gyujto)).Text = value; }
        /// <summary>
        /// The EU and export fields use the shorter "NettoArb" form in their names, while the
        /// domestic ones spell out "NettoArbevetel".
        /// </summary>
        public string EUErtekesitesNettoArbFokszam { get => Mezo(nameof(EUErtekesitesNettoArbFokszam)).Text.Trim(); set => Mezo(nameof(EUErtekesitesNettoArbFokszam)).Text = value; }
        public string EUErtekesitesGyujto { get => Mezo(nameof(EUErtekesitesGyujto)).Text.Trim(); set => Mezo(nameof(EUErtekesitesGyujto)).Text = value; }
        public string EUSzolgaltatasNettoArbFokszam { get => Mezo(nameof(EUSzolgaltatasNettoArbFokszam)).Text.Trim(); set => Mezo(nameof(EUSzolgaltatasNettoArbFokszam)).Text = value; }
        public string EUSzolgaltatasGyujto { get => Mezo(nameof(EUSzolgaltatasGyujto)).Text.Trim(); set => Mezo(nameof(EUSzolgaltatasGyujto)).Text = value; }
        public string HarmadikOrszagbaErtekesitesNettoArbFokszam { get => Mezo(nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam)).Text.Trim(); set => Mezo(nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam)).Text = value; }
        public string HarmadikOrszagbaErtekesitesGyujto { get => Mezo(nameof(HarmadikOrszagbaErtekesitesGyujto)).Text.Trim(); set => Mezo(nameof(HarmadikOrszagbaErtekesitesGyujto)).Text = value; }
        public string HarmadikOrszagbaSzolgaltatasNettoArbFokszam { get => Mezo(nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam)).Text.Trim(); set => Mezo(nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam)).Text = value; }
        public string HarmadikOrszagbaSzolgaltatasGyujto { get => Mezo(nameof(HarmadikOrszagbaSzolgaltatasGyujto)).Text.Trim(); set => Mezo(nameof(HarmadikOrszagbaSzolgaltatasGyujto)).Text = value; }
        // Az áfakulcsonkénti árbevétel gyűjtője egy mező: a presenter két néven olvassa.
        public string BelfoldiErtekesites27AfaGyujto => BelfoldiErtekesites27Gyujto;
        /// <summary>
        /// Since each alias reads the Gyujto getter, its value is trimmed too.
        /// </summary>
        public string BelfoldiErtekesites18AfaGyujto => BelfoldiErtekesites18Gyujto;
        public string BelfoldiErtekesites5AfaGyujto => BelfoldiErtekesites5Gyujto;
        public string BelfoldiErtekesites0AfaGyujto => BelfoldiErtekesites0Gyujto;

        /// <summary>
        /// Modal: the caller waits here until the form is closed.
        /// </summary>
        public void Megjelenit() => ShowDialog();

        public void Bezar() => Close();

        /// <summary>
        /// Engedelyez and Letilt switch the whole form on and off, including every tab, box and
        /// button.
        /// </summary>
        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;
    }
}
