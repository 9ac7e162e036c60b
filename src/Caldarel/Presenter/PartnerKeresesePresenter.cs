/*
 * Lets the user pick a customer or supplier row for an invoice and passes it to
 * FrissitPartnerAdatEvent subscribers, or open a dialog that records a new partner. The grid shows
 * the customer table when outgoing invoices are processed and the supplier table otherwise.
 * HozzaadGridhez is the way back from the new-partner dialog: it adds the saved partner to the
 * model and selects its row. Selection and close both re-enable the parent and reactivate its
 * invoice grid.
 */
using System;

namespace Konverter.Caldarel.Presenter
{
    public class PartnerKeresesePresenter
    {
        readonly View.IPartnerKereseseView view;
        readonly Model.IPartnerKereseseModel model;

        /// <summary>
        /// The flag tells subscribers to assign the partner only to the selected invoice; it is set
        /// for a private person and for a confirmed tax-number mismatch.
        /// </summary>
        public delegate void FrissitPartnerAdatEventHander(System.Data.DataRow partner, bool hozzarendelCsakKivalasztottSzamlahoz);
        public event FrissitPartnerAdatEventHander FrissitPartnerAdatEvent;

        public PartnerKeresesePresenter(View.IPartnerKereseseView view, Model.IPartnerKereseseModel model)
        {
            this.view = view;
            this.model = model;

            this.view.BetoltView += new EventHandler(BetoltView);
            this.view.BezarView += new EventHandler(BezarView);
            this.view.MegjelenitRogzitesUjPartnerkentView += new EventHandler(MegjelenitRogzitesUjPartnerkentView);
            this.view.Kivalaszt += new EventHandler(Kivalaszt);
        }

        public void MegjelenitView()
        {
            this.view.SzuloView?.Letilt();

            this.view.Megjelenit();
        }

        private void BetoltView(object sender, EventArgs e)
        {
            if (this.model.KimenoSzamlaFeldolgozas)
                this.view.DataGridViewDataSource = this.model.KonyvelesbolAtvettAdatok.VevoDbf;
            else
                this.view.DataGridViewDataSource = this.model.KonyvelesbolAtvettAdatok.SzallDbf;
        }

        private void BezarView(object sender, EventArgs e)
        {
            this.view.SzuloView?.Engedelyez();
            ((View.ISzamlakFeldolgozasaView)this.view.SzuloView).AktivalSzamlakGrid();

            this.view.Bezar();
        }

        private void MegjelenitRogzitesUjPartnerkentView(object sender, EventArgs e)
        {
            // This search view is the new dialog's parent, so that dialog disables and re-enables
            // it; this presenter is passed along so that a saved partner is added to this grid
            // through HozzaadGridhez.
            var rogzitesUjPartnerkentView = new View.RogzitesUjPartnerkentView();
            rogzitesUjPartnerkentView.SzuloView = this.view;

            var rogzitesUjPartnerkentModel = new Model.RogzitesUjPartnerkentModel(this.model.Partner, this.model.KonyvelesbolAtvettAdatok, this.model.KimenoSzamlaFeldolgozas);

            var rogzitesUjPartnerkentPresenter = new RogzitesUjPartnerkentPresenter(rogzitesUjPartnerkentView, rogzitesUjPartnerkentModel, this);
            rogzitesUjPartnerkentPresenter.MegjelenitView();
        }

        /// <summary>
        /// Called for a partner that is not a private person; the row is then selected by the code
        /// just added.
        /// </summary>
        public void HozzaadGridhez(string partnerkod, Partner partner)
        {
            this.model.HozzaadPartnerekhez(partnerkod, partner);

            this.view.SorKivalasztasa(partnerkod);
        }

        /// <summary>
        /// Overload for a private person, where the typed name is stored with the code.
        /// </summary>
        public void HozzaadGridhez(string partnerkod, string nev)
        {
            this.model.HozzaadPartnerekhez(partnerkod, nev);

            this.view.SorKivalasztasa(partnerkod);
        }

        private void Kivalaszt(object sender, EventArgs e)
        {
            if (this.view.KivalasztottSor == null)
                return;

            var drv = this.view.KivalasztottSor;
            bool hozzarendelCsakKivalasztottSzamlahoz = false;

            // A private person is assigned to the selected invoice only, without the tax-number
            // check.
            if (this.model.PartnerMaganszemelykentKezelendo(this.view.KivalasztottSor.Row))
            {
                hozzarendelCsakKivalasztottSzamlahoz = true;
            }
            else if (this.model.ElteroAdoszamok(drv.Row))
            {
                // Declining keeps the dialog open and passes nothing on.
                if (!this.view.MegjelenitKerdes(@"A kiválasztott partner és a számlán szereplő partner adószáma nem egyezik! Biztos, hogy hozzárendeli a partnert a számlához ? ", false))
                    return;

                hozzarendelCsakKivalasztottSzamlahoz = true;
            }

            this.view.SzuloView?.Engedelyez();
            ((View.ISzamlakFeldolgozasaView)this.view.SzuloView).AktivalSzamlakGrid();

            FrissitPartnerAdatEvent?.Invoke(drv.Row, hozzarendelCsakKivalasztottSzamlahoz);

            this.view.Bezar();
        }
    }
}
