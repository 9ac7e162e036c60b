using System;
using System.Windows.Forms;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.View;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// A NAV számlák feldolgozásának nézete a főablak MDI gyermekeként: a feladásra váró számlák, a
    /// letöltés és a feladás; bezáráskor a főablak visszakapja a paneljét és a menüit.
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
            view.FeladasKeres += View_FeladasKeres;
        }

        public void MegjelenitView()
        {
            view.MdiParent = foForm;
            view.WindowState = FormWindowState.Maximized;
            view.FormClosed += (s, e) => foForm.VisszaallitFoablak();
            view.Megjelenit();
            FrissitSzamlak();
        }

        private void FrissitSzamlak()
        {
            try
            {
                view.SzamlakDataSource = model.BetoltSzamlak();
            }
            catch (Exception ex)
            {
                Segedprogramok.MegjelenitErrorMsgBox("A számlák nem tölthetők be! A hiba további részletei: " + ex.Message);
            }
        }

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

        /// <summary>A feladás ablaka a betöltött számlákkal; bezárása után a lista frissül (a feladottak kikerülnek).</summary>
        private void View_FeladasKeres(object sender, EventArgs e)
        {
            if (model.IsKimenoSzamla)
            {
                Segedprogramok.MegjelenitInformationMsgBox("A kimenő számlák feladása ebben a programváltozatban még nem érhető el.");
                return;
            }
            if (model.Szamlak.Count == 0)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Nincs feladásra váró számla!");
                return;
            }
            var feladasView = new BejovoSzamlakFeladasaForm { SzuloView = view };
            feladasView.FormClosed += (s, a) => FrissitSzamlak();
            new FeladasPresenter(feladasView, model.LetrehozFeladasModel()).MegjelenitView();
        }
    }
}
