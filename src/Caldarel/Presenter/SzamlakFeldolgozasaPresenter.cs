using System;
using System.Windows.Forms;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.View;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// A NAV számlák feldolgozásának nézete a főablak MDI gyermekeként: a tárolt számlák listája és a
    /// letöltés; bezáráskor a főablak visszakapja a paneljét és a menüit.
    /// </summary>
    public class SzamlakFeldolgozasaPresenter
    {
        private readonly SzamlakFeldolgozasaView view;
        private readonly SzamlakFeldolgozasaModel model;
        private readonly KonverterForm foForm;

        public SzamlakFeldolgozasaPresenter(SzamlakFeldolgozasaView view, SzamlakFeldolgozasaModel model, KonverterForm foForm)
        {
            this.view = view;
            this.model = model;
            this.foForm = foForm;
            view.LetoltesKeres += View_LetoltesKeres;
        }

        public void MegjelenitView()
        {
            view.MdiParent = foForm;
            view.WindowState = FormWindowState.Maximized;
            view.FormClosed += (s, e) => foForm.VisszaallitFoablak();
            view.Megjelenit();
            FrissitSzamlak();
        }

        private void FrissitSzamlak() => view.SzamlakDataSource = model.TaroltSzamlak();

        /// <summary>A letöltés párbeszédablaka; bezárása után a lista frissül.</summary>
        private void View_LetoltesKeres(object sender, EventArgs e)
        {
            SzamlaLetoltesModel letoltesModel;
            try
            {
                letoltesModel = model.LetrehozLetoltesModel();
            }
            catch (Exception ex)
            {
                Segedprogramok.MegjelenitErrorMsgBox("A könyvelő program adatai nem olvashatók be a cég könyvtárából (" + model.Ceg.KonyvelesiAllomanyEleresiUtvonala + ")! A hiba további részletei: " + ex.Message);
                return;
            }
            using (var letoltesView = new SzamlakLetolteseView { SzuloView = view })
            {
                new SzamlakLetoltesePresenter(letoltesView, letoltesModel).MegjelenitView();
            }
            FrissitSzamlak();
        }
    }
}
