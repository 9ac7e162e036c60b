using System;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// Screen for filling the invoices without a customer code with individual customer codes: the
    /// selection can be inverted, the selected invoices skipped or given new unique codes.
    /// </summary>
    public class FeltoltesEgyediVevokoddalPresenter
    {
        readonly View.IFeltoltesEgyediVevokoddalView view;
        readonly Model.IFeltoltesEgyediVevokoddalModel model;

        public FeltoltesEgyediVevokoddalPresenter(View.IFeltoltesEgyediVevokoddalView view, Model.IFeltoltesEgyediVevokoddalModel model)
        {
            this.view = view;
            this.model = model;

            this.view.KijelolesMegforditasa += new EventHandler(KijelolesMegforditasa);
            this.view.Megszakit += new EventHandler(Megszakit);
            this.view.Kihagy += new EventHandler(Kihagy);
            this.view.Tovabb += new EventHandler(Tovabb);
        }

        public void MegjelenitView()
        {
            this.view.SzuloView?.Letilt();

            this.view.BetoltSzamlak(this.model.KodNelkuliSzamlak);
            this.view.Megjelenit();
        }

        private void KijelolesMegforditasa(object sender, EventArgs e)
        {
            this.view.MegforditKijeloles();
        }

        /// <summary>
        /// Cancelling re-enables the parent before closing so it does not stay locked.
        /// </summary>
        private void Megszakit(object sender, EventArgs e)
        {
            this.view.SzuloView?.Engedelyez();

            this.view.Bezar();
        }

        /// <summary>
        /// The selected invoices are left out of the posting.
        /// </summary>
        private void Kihagy(object sender, EventArgs e)
        {
            this.model.Kihagy(this.view.KijeloltSzamlak);

            this.view.SzuloView?.Engedelyez();
            this.view.Bezar();
        }

        /// <summary>
        /// Each selected invoice's customer gets a new unique customer code.
        /// </summary>
        private void Tovabb(object sender, EventArgs e)
        {
            this.model.FeltoltEgyediVevokoddal(this.view.KijeloltSzamlak);

            this.view.SzuloView?.Engedelyez();
            this.view.Bezar();
        }
    }
}
