/*
 * Records a new partner from the data in the model. MegjelenitView proposes a code from the model
 * and shows the partner's name, tax numbers and address, with the name editable only for a private
 * person. Ment rejects a code already in use. Otherwise it adds the partner to the search grid
 * through PartnerKeresesePresenter.HozzaadGridhez and, when the code is numeric, stores it as the
 * last assigned partner code.
 */
using System;

namespace Konverter.Caldarel.Presenter
{
    public class RogzitesUjPartnerkentPresenter
    {
        readonly View.IRogzitesUjPartnerkentView view;
        readonly Model.IRogzitesUjPartnerkentModel model;
        readonly PartnerKeresesePresenter partnerKeresesePresenter;

        public delegate void HozzaadPartnerEventHandler(string partnerKod, Partner partner);
        public event HozzaadPartnerEventHandler HozzaadPartnerEvent;

        public RogzitesUjPartnerkentPresenter(View.IRogzitesUjPartnerkentView view, Model.IRogzitesUjPartnerkentModel model, PartnerKeresesePresenter partnerKeresesePresenter)
        {
            this.view = view;
            this.model = model;
            this.partnerKeresesePresenter = partnerKeresesePresenter;

            this.view.BezarView += new EventHandler(BezarView);
            this.view.Ment += new EventHandler(Ment);
        }

        public void MegjelenitView()
        {
            this.view.PartnerKod = this.model.GetPartnerKod();

            // Only a private person's name can be typed; for other partners the name stays as the
            // model's Partner gives it.
            this.view.BeallitNevEnabled(this.model.Partner.Maganszemely);

            this.view.Nev = this.model.Partner.Nev;
            this.view.Adoszam = this.model.Partner.Adoszam;
            this.view.KozossegiAdoszam = this.model.Partner.KozossegiAdoszam;
            this.view.Cim = this.model.Partner.Cim.ToString();
            this.view.HarmadikOrszagbeliAdoazonosito = this.model.Partner.HarmadikOrszagbeliAdoazonosito;

            this.view.SzuloView?.Letilt();

            this.view.Megjelenit();
        }

        private void BezarView(object sender, EventArgs e)
        {
            this.view.SzuloView?.Engedelyez();

            this.view.Bezar();
        }

        private void Ment(object sender, EventArgs e)
        {
            // Duplicate codes are refused; the user must give another code and save again, while
            // the parent stays disabled.
            if (this.model.HasznaltPartnerKod(this.view.PartnerKod))
            {
                this.view.MegjelenitInfo("A megadott kóddal már van rögzítve egy partner! Kérem, adjon meg egy másik kódot!", true);

                return;
            }

            this.view.SzuloView?.Engedelyez();

            // A private person is added with the name from the view, so edits to it count; other
            // partners are added as the model's Partner object.
            if (this.model.Partner.Maganszemely)
                this.partnerKeresesePresenter.HozzaadGridhez(this.view.PartnerKod, this.view.Nev);
            else
                this.partnerKeresesePresenter.HozzaadGridhez(this.view.PartnerKod, this.model.Partner);

            int partnerKodSzam;
            // A non-numeric code such as "A12" is still saved but leaves the counter unchanged;
            // "1043" sets it to 1043.
            if (Int32.TryParse(this.view.PartnerKod, out partnerKodSzam))
                this.model.KonyvelesbolAtvettAdatok.UtoljaraKiosztottPartnerKod = partnerKodSzam;

            this.view.Bezar();
        }
    }
}
