using System;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// Screen for uploading with individual customer codes; only cancelling is handled here, the
    /// other buttons do nothing yet.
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

            this.view.Megjelenit();
        }

        private void KijelolesMegforditasa(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancelling re-enables the parent before closing so it does not stay locked.
        /// </summary>
        private void Megszakit(object sender, EventArgs e)
        {
            this.view.SzuloView?.Engedelyez();

            this.view.Bezar();
        }

        private void Kihagy(object sender, EventArgs e)
        {
        }

        private void Tovabb(object sender, EventArgs e)
        {
        }
    }
}
