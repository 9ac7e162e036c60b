/*
 * Edits the ledger account numbers stored on a company entity. MegjelenitView copies every account
 * field of the Ceg into the view and disables the parent. Tovabb writes the fields back and saves
 * through KonverterContext.GetDb(), then re-enables the parent, closes the view and raises
 * GeneralKonyvelesEvent with the two options chosen. The revenue accounts form two groups, split
 * by payment method or by VAT rate and EU or export category, and only the group matching the
 * view's option is written back.
 */
using Konverter.Entities;
using System;

namespace Konverter.Caldarel.Presenter
{
    public class FokonyviSzamokBeallitasaPresenter
    {
        private readonly View.IFokonyviSzamokBeallitasaView view;
        /// <summary>
        /// Company entity whose account fields this presenter both reads and overwrites; there is
        /// no separate model.
        /// </summary>
        private readonly Ceg ceg;

        /// <summary>
        /// Arguments: whether revenue is split by payment method, and whether account numbers taken
        /// over from the accounting program are used.
        /// </summary>
        public delegate void GeneralKonyvelesEventHandler(bool arbevetelBontvaFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam);
        public event GeneralKonyvelesEventHandler GeneralKonyvelesEvent;

        public FokonyviSzamokBeallitasaPresenter(View.IFokonyviSzamokBeallitasaView view, Ceg ceg)
        {
            this.view = view;
            this.ceg = ceg;

            // Only Tovabb is handled, so the parent is re-enabled by this presenter only when the
            // user continues.
            this.view.Tovabb += new EventHandler(Tovabb);
        }

        private void Tovabb(object sender, EventArgs e)
        {
            // The customer, VAT payable and cash accounts are written whichever revenue split is
            // chosen.
            ceg.BelfoldiVevokFokszam = this.view.BelfoldiVevokFtbanFokszam;
            ceg.BelfoldiVevokDevizabanFokszam = this.view.BelfoldiVevokDevizabanFokszam;
            ceg.KulfoldiVevokForintbanFokszam = this.view.KulfoldiVevokFtbanFokszam;
            ceg.KulfoldiVevokDevizabanFokszam = this.view.KulfoldiVevokDevizabanFokszam;

            ceg.FizetendoAfaFokszam = this.view.FizetendoAfaFokszam;
            ceg.PenztarFokszamKiSzla = this.view.PenztarFokszam;

            // The option decides which revenue group is written back; the other group keeps the
            // values the Ceg already had, even if the user changed them in the view.
            if (this.view.ArbevetelBontasaFizetesiModSzerint)
            {
                //Fizetési mód szerinti bontás
                ceg.InkasszoArbevetelFokszam = this.view.InkasszoFokszam;
                // Each payment method maps one view field to one Ceg field; adding a method needs
                // a new pair here and a matching line in MegjelenitView.
                ceg.AtutalasArbevetelFokszam = this.view.AtutalasFokszam;
                ceg.CsekkArbevetelFokszam = this.view.CsekkFokszam;
                ceg.KeszpenzArbevetelFokszam = this.view.KeszpenzFokszam;
                ceg.UtanvetArbevetelFokszam = this.view.UtanvetFokszam;
                ceg.HitelkartyaArbevetelFokszam = this.view.HitelkartyaFokszam;
                ceg.KompenzacioArbevetelFokszam = this.view.KompenzacioFokszam;
                ceg.EgyebArbevetelFokszam = this.view.EgyebFokszam;
                ceg.BankkartyaArbevetelFokszam = this.view.BankkartyaFokszam;
                ceg.HalasztottKpArbevetelFokszam = this.view.HalasztottKeszpenzFokszam;
                ceg.PayPalArbevetelFokszam = this.view.PayPalFokszam;
                ceg.SzepKartyaArbevetelFokszam = this.view.SzepKartyaFokszam;
                ceg.UtalvanyArbevetelFokszam = this.view.UtalvanyFokszam;
                ceg.BarionArbevetelFokszam = this.view.BarionFokszam;
                ceg.BarterArbevetelFokszam = this.view.BarterFokszam;
            }
            else
            {
                //ÁFA kulcsok és export/EU szolgáltatások szerinti bontás
                ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam = this.view.BelfoldiErtekesites27NettoArbevetelFokszam;
                // Net revenue accounts for the four domestic rates 27, 18, 5 and 0 are written
                // first, then their collector codes.
                ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam = this.view.BelfoldiErtekesites18NettoArbevetelFokszam;
                ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam = this.view.BelfoldiErtekesites5NettoArbevetelFokszam;
                ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam = this.view.BelfoldiErtekesites0NettoArbevetelFokszam;
                ceg.BelfoldiErtekesites27ArbevetelGyujto = this.view.BelfoldiErtekesites27AfaGyujto;
                ceg.BelfoldiErtekesites18ArbevetelGyujto = this.view.BelfoldiErtekesites18AfaGyujto;
                ceg.BelfoldiErtekesites5ArbevetelGyujto = this.view.BelfoldiErtekesites5AfaGyujto;
                ceg.BelfoldiErtekesites0ArbevetelGyujto = this.view.BelfoldiErtekesites0AfaGyujto;
                // The view's AfaGyujto values are read from the same boxes as these Gyujto values,
                // so the four collector fields get the same codes again.
                ceg.BelfoldiErtekesites27ArbevetelGyujto = this.view.BelfoldiErtekesites27Gyujto;
                ceg.BelfoldiErtekesites18ArbevetelGyujto = this.view.BelfoldiErtekesites18Gyujto;
                ceg.BelfoldiErtekesites5ArbevetelGyujto = this.view.BelfoldiErtekesites5Gyujto;
                ceg.BelfoldiErtekesites0ArbevetelGyujto = this.view.BelfoldiErtekesites0Gyujto;

                // View fields named HarmadikOrszagba... are stored in the Ceg's Export... fields.
                ceg.EUErtekesitesNettoArbevetelFokszam = this.view.EUErtekesitesNettoArbFokszam;
                ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam = this.view.EUSzolgaltatasNettoArbFokszam;
                ceg.ExportErtekesitesNettoArbevetelFokszam = this.view.HarmadikOrszagbaErtekesitesNettoArbFokszam;
                ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam = this.view.HarmadikOrszagbaSzolgaltatasNettoArbFokszam;
                ceg.EUErtekesitesArbevetelGyujto = this.view.EUErtekesitesGyujto;
                ceg.EUSzolgaltatasNyujtasArbevetelGyujto = this.view.EUSzolgaltatasGyujto;
                ceg.ExportErtekesitesArbevetelGyujto = this.view.HarmadikOrszagbaErtekesitesGyujto;
                ceg.ExportSzolgaltatasNyujtasArbevetelGyujto = this.view.HarmadikOrszagbaSzolgaltatasGyujto;
            }

            // If saving throws, the lines below are skipped: the view stays open, the parent stays
            // disabled and no event is raised.
            KonverterContext.GetDb().SaveChanges();

            this.view.SzuloView?.Engedelyez();
            // Both option flags are read from the view after this call, so the view's properties
            // must still return the user's choices once it is closed.
            this.view.Bezar();

            // Raised after the view is closed, for the subscriber that builds the postings.
            this.GeneralKonyvelesEvent?.Invoke(this.view.ArbevetelBontasaFizetesiModSzerint, this.view.HasznalKonyvelesbolAtvettFokszam);
        }

        /// <summary>
        /// Loads both revenue groups whatever the split option, so either group shows its stored
        /// accounts when the user switches the option. The two option flags themselves are not set
        /// here.
        /// </summary>
        public void MegjelenitView()
        {
            this.view.SzuloView?.Letilt();

            // Each assignment mirrors one in Tovabb with the sides swapped; the four AfaGyujto
            // view fields are not filled, only the Gyujto ones.
            this.view.BelfoldiVevokFtbanFokszam = ceg.BelfoldiVevokFokszam;
            this.view.BelfoldiVevokDevizabanFokszam = ceg.BelfoldiVevokDevizabanFokszam;
            this.view.KulfoldiVevokFtbanFokszam = ceg.KulfoldiVevokForintbanFokszam;
            this.view.KulfoldiVevokDevizabanFokszam = ceg.KulfoldiVevokDevizabanFokszam;
            this.view.FizetendoAfaFokszam = ceg.FizetendoAfaFokszam;
            this.view.PenztarFokszam = ceg.PenztarFokszamKiSzla;
            this.view.InkasszoFokszam = ceg.InkasszoArbevetelFokszam;
            this.view.AtutalasFokszam = ceg.AtutalasArbevetelFokszam;
            this.view.CsekkFokszam = ceg.CsekkArbevetelFokszam;
            this.view.KeszpenzFokszam = ceg.KeszpenzArbevetelFokszam;
            this.view.UtanvetFokszam = ceg.UtanvetArbevetelFokszam;
            this.view.HitelkartyaFokszam = ceg.HitelkartyaArbevetelFokszam;
            this.view.KompenzacioFokszam = ceg.KompenzacioArbevetelFokszam;
            this.view.EgyebFokszam = ceg.EgyebArbevetelFokszam;
            this.view.BankkartyaFokszam = ceg.BankkartyaArbevetelFokszam;
            this.view.HalasztottKeszpenzFokszam = ceg.HalasztottKpArbevetelFokszam;
            this.view.PayPalFokszam = ceg.PayPalArbevetelFokszam;
            this.view.SzepKartyaFokszam = ceg.SzepKartyaArbevetelFokszam;
            this.view.UtalvanyFokszam = ceg.UtalvanyArbevetelFokszam;
            this.view.BarionFokszam = ceg.BarionArbevetelFokszam;
            this.view.BarterFokszam = ceg.BarterArbevetelFokszam;

            this.view.BelfoldiErtekesites27NettoArbevetelFokszam = ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam;
            this.view.BelfoldiErtekesites18NettoArbevetelFokszam = ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam;
            this.view.BelfoldiErtekesites5NettoArbevetelFokszam = ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam;
            this.view.BelfoldiErtekesites0NettoArbevetelFokszam = ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam;
            this.view.BelfoldiErtekesites27Gyujto = ceg.BelfoldiErtekesites27ArbevetelGyujto;
            this.view.BelfoldiErtekesites18Gyujto = ceg.BelfoldiErtekesites18ArbevetelGyujto;
            this.view.BelfoldiErtekesites5Gyujto = ceg.BelfoldiErtekesites5ArbevetelGyujto;
            this.view.BelfoldiErtekesites0Gyujto = ceg.BelfoldiErtekesites0ArbevetelGyujto;

            this.view.EUErtekesitesNettoArbFokszam = ceg.EUErtekesitesNettoArbevetelFokszam;
            this.view.EUSzolgaltatasNettoArbFokszam = ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam;
            this.view.HarmadikOrszagbaErtekesitesNettoArbFokszam = ceg.ExportErtekesitesNettoArbevetelFokszam;
            this.view.HarmadikOrszagbaSzolgaltatasNettoArbFokszam = ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam;
            this.view.EUErtekesitesGyujto = ceg.EUErtekesitesArbevetelGyujto;
            this.view.EUSzolgaltatasGyujto = ceg.EUSzolgaltatasNyujtasArbevetelGyujto;
            this.view.HarmadikOrszagbaErtekesitesGyujto = ceg.ExportErtekesitesArbevetelGyujto;
            this.view.HarmadikOrszagbaSzolgaltatasGyujto = ceg.ExportSzolgaltatasNyujtasArbevetelGyujto;

            // Shown only after every field is filled.
            this.view.Megjelenit();
        }
    }
}
