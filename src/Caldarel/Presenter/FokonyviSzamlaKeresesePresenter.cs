/*
 * Lets the user pick a general-ledger account from a grid bound to the model's FokszamDbf and
 * hands the chosen row to subscribers of FrissitFokonyviSzamEvent. The parent view is disabled
 * while the dialog is open and re-enabled on both selection and close, each time also reactivating
 * its posting grid.
 */
using System;

namespace Konverter.Caldarel.Presenter
{
    public class FokonyviSzamlaKeresesePresenter
    {
        private readonly View.IFokonyviSzamlaKereseseView view;
        private readonly Model.IFokonyviSzamlaKereseseModel model;

        public delegate void FrissitFokonyviSzamEventHander(System.Data.DataRowView fokonyviSzam);
        public event FrissitFokonyviSzamEventHander FrissitFokonyviSzamEvent;

        public FokonyviSzamlaKeresesePresenter(View.IFokonyviSzamlaKereseseView view, Model.IFokonyviSzamlaKereseseModel model)
        {
            this.view = view;
            this.model = model;

            this.view.BetoltView += new EventHandler(BetoltView);
            this.view.Kivalaszt += new EventHandler(Kivalaszt);
            this.view.BezarView += new EventHandler(BezarView);
        }

        private void BetoltView(object sender, EventArgs e)
        {
            this.view.DataGridViewDataSource = this.model.FokszamDbf;
        }

        public void MegjelenitView()
        {
            this.view.SzuloView?.Letilt();

            this.view.Megjelenit();
        }

        private void BezarView(object sender, EventArgs e)
        {
            // The parent must be an ISzamlakFeldolgozasaView, as the cast on the next line
            // requires.
            this.view.SzuloView?.Engedelyez();
            ((View.ISzamlakFeldolgozasaView)this.view.SzuloView).AktivalKontirozasGrid();

            this.view.Bezar();
        }

        private void Kivalaszt(object sender, EventArgs e)
        {
            // With no row selected the click is ignored and the dialog stays open.
            if (this.view.KivalasztottSor == null)
                return;

            var drv = this.view.KivalasztottSor;

            this.view.SzuloView?.Engedelyez();
            ((View.ISzamlakFeldolgozasaView)this.view.SzuloView).AktivalKontirozasGrid();

            FrissitFokonyviSzamEvent?.Invoke(drv);

            this.view.Bezar();

        }
    }
}
