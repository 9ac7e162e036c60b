/*
 * Runs the NAV invoice processing screen: each request from the view opens a child dialog whose
 * results are written back into the model's invoice list, and the grid is then refreshed or
 * reloaded. FrissitSzamlak is the shared reload path. It rebuilds the list from storage and, for
 * outgoing invoices, regenerates the posting lines with the two choice fields. MegjelenitView is
 * the entry point after construction: it attaches the view to the main form, shows it and loads
 * the list. Load failures are reported in a message box instead of being thrown.
 */
using System;
using System.Data;
using System.Linq;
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
        /// <summary>A kimenő számlák kontírozásának választásai (a főkönyvi számok ablakából).</summary>
        private bool arbevetelFizetesiModSzerint;
        private bool hasznalKonyvelesbolAtvettFokszam = true;

        public SzamlakFeldolgozasaPresenter(SzamlakFeldolgozasaView view, SzamlakFeldolgozasaModel model, KonverterForm foForm)
        {
            this.view = view;
            this.model = model;
            this.foForm = foForm;
            view.LetoltesKeres += View_LetoltesKeres;
            view.FeladasKeres += View_FeladasKeres;
            view.PartnerKeresesKeres += View_PartnerKeresesKeres;
            view.FokonyviSzamKeresesKeres += View_FokonyviSzamKeresesKeres;
            view.VevokodFeltoltesKeres += View_VevokodFeltoltesKeres;
        }

        public void MegjelenitView()
        {
            view.MdiParent = foForm;
            view.WindowState = FormWindowState.Maximized;
            // Subscribed here, so closing this view always hands the panel and menus back to the
            // main form.
            view.FormClosed += (s, e) => foForm.VisszaallitFoablak();
            view.BeallitVevokodFeltoltesLathato(model.IsKimenoSzamla);
            view.Megjelenit();
            // The list is loaded once with the default choices. For outgoing invoices it is loaded
            // again only if the ledger-number dialog reports a choice; if that dialog closes
            // without reporting, the defaults stay in effect.
            FrissitSzamlak();
            if (model.IsKimenoSzamla)
            {
                // A kimenő számlák feldolgozása előtt a főkönyvi számok; a választás szerint készül a kontírozás.
                using (var fokszamView = new FokonyviSzamokBeallitasaView { SzuloView = view })
                {
                    var fokszamok = new FokonyviSzamokBeallitasaPresenter(fokszamView, model.Ceg);
                    fokszamok.GeneralKonyvelesEvent += (fizetesiModSzerint, atvettFokszam) =>
                    {
                        arbevetelFizetesiModSzerint = fizetesiModSzerint;
                        hasznalKonyvelesbolAtvettFokszam = atvettFokszam;
                        FrissitSzamlak();
                    };
                    fokszamok.MegjelenitView();
                }
            }
        }

        private void FrissitSzamlak()
        {
            try
            {
                // BetoltSzamlak re-reads the DBF tables and replaces model.Szamlak with a new
                // list. Unsaved edits on the previous list, such as assigned partners or skipped
                // invoices, are lost on every reload.
                var szamlak = model.BetoltSzamlak();
                if (model.IsKimenoSzamla)
                {
                    // Outgoing invoices get their posting lines here from the current choices, so
                    // changing the choices means another full reload.
                    foreach (var szamla in szamlak) { SzamlaGeneralo.GeneralKimenoKontirozas(szamla, model.Ceg, arbevetelFizetesiModSzerint, hasznalKonyvelesbolAtvettFokszam); }
                }
                view.SzamlakDataSource = szamlak;
            }
            catch (Exception ex)
            {
                // If loading fails, the grid keeps its previous data source.
                Segedprogramok.MegjelenitErrorMsgBox("A számlák nem tölthetők be! A hiba további részletei: " + ex.Message);
            }
        }

        /// <summary>A letöltés párbeszédablaka; bezárása után a lista frissül.</summary>
        private void View_LetoltesKeres(object sender, EventArgs e)
        {
            SzamlaLetoltesModel letoltesModel;
            try
            {
                // LetrehozLetoltesModel may read the DBF files when the tables are not loaded yet.
                // That is why a failure here is reported together with the company directory.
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
            // Reloads whether or not anything was downloaded, so newly stored invoices appear in
            // the list.
            FrissitSzamlak();
        }

        /// <summary>
        /// A kiválasztott számla partnerének keresése; a választott partner kódja, könyvelésbeli neve és
        /// főkönyvi számai a számlára, vagy (ha a presenter engedi) az azonos adószámú számlák mindegyikére
        /// kerülnek, és a kontírozásuk újra elkészül, mint az adószám szerint megtalált partnernél.
        /// </summary>
        private void View_PartnerKeresesKeres(object sender, EventArgs e)
        {
            var szamla = view.KivalasztottSzamla;
            if (szamla == null) { return; }
            var keresoModel = new PartnerKereseseModel(szamla.Szallito, model.KonyvelesbolAtvettAdatok, model.IsKimenoSzamla);
            using (var keresoView = new PartnerKereseseView { SzuloView = view })
            {
                var kereso = new PartnerKeresesePresenter(keresoView, keresoModel);
                kereso.FrissitPartnerAdatEvent += (partner, csakKivalasztott) =>
                {
                    // The selected invoice's partner is matched on the first eight digits of the
                    // tax number. For example, "12345678-2-41" gives "12345678", so every invoice
                    // whose partner starts with 12345678 is updated. The empty check stops a
                    // missing number from matching every other invoice that also lacks one.
                    var szamlak = csakKivalasztott || string.IsNullOrEmpty(szamla.Szallito.Adotorzsszam) ? new[] { szamla }
                        : model.Szamlak.Where(sz => sz.Szallito.Adotorzsszam == szamla.Szallito.Adotorzsszam).ToArray();
                    foreach (var sz in szamlak)
                    {
                        SzamlaGeneralo.BeallitPartner(sz, partner, keresoModel.KodOszlop, keresoModel.NevOszlop);
                        // Posting lines depend on the partner's ledger accounts, so they are
                        // regenerated after each assignment.
                        if (model.IsKimenoSzamla) { SzamlaGeneralo.GeneralKimenoKontirozas(sz, model.Ceg, arbevetelFizetesiModSzerint, hasznalKonyvelesbolAtvettFokszam); }
                        else { SzamlaGeneralo.GeneralBejovoKontirozas(sz, model.Ceg); }
                    }
                    view.Frissit();
                };
                kereso.MegjelenitView();
            }
        }

        /// <summary>A kiválasztott kontírozási sor főkönyvi számának keresése a könyvelő program főkönyvi számai között.</summary>
        private void View_FokonyviSzamKeresesKeres(object sender, EventArgs e)
        {
            var tetel = view.KivalasztottKontirozasTetel;
            if (tetel == null) { return; }
            using (var keresoView = new FokonyviSzamlaKereseseView { SzuloView = view })
            {
                var kereso = new FokonyviSzamlaKeresesePresenter(keresoView, new FokonyviSzamlaKereseseModel(model.KonyvelesbolAtvettAdatok));
                kereso.FrissitFokonyviSzamEvent += fokszam =>
                {
                    // Trims the padding of the fixed-width DBF field; a null ledger number stays
                    // null through ?. instead of throwing.
                    tetel.FokonyviSzam = fokszam.Row.Field<string>(Allandok.Fokszam)?.Trim();
                    view.Frissit();
                };
                kereso.MegjelenitView();
            }
        }

        /// <summary>
        /// A vevőkód nélküli kimenő számlák vevői egy közös vevőkódot (a következő szabad kódot) vagy a
        /// feltöltés ablakában egyedi vevőkódokat kapnak.
        /// </summary>
        private void View_VevokodFeltoltesKeres(object sender, EventArgs e)
        {
            var egyediModel = new FeltoltesEgyediVevokoddalModel(model.Szamlak, model.KonyvelesbolAtvettAdatok);
            // The model collects the invoices without a customer code up front, so the question
            // below is skipped when there are none.
            if (egyediModel.KodNelkuliSzamlak.Count == 0)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Minden számlának van vevőkódja!");
                return;
            }
            if (Segedprogramok.MegjelenitQuestionMsgBox("A vevőkód nélküli számlák vevői egy közös vevőkódot kapjanak?\n\nIgen: közös vevőkód, Nem: egyedi vevőkódok") == DialogResult.Yes)
            {
                // The code is taken before it is added to the partner table, so it is the next
                // free code at that moment. It is then stored on the shared data as the common
                // code and written into the invoices that lack one.
                var kozosKod = new RogzitesUjPartnerkentModel(new Partner(), model.KonyvelesbolAtvettAdatok, true).GetPartnerKod();
                new PartnerKereseseModel(new Partner(), model.KonyvelesbolAtvettAdatok, true).HozzaadPartnerekhez(kozosKod, "Közös vevő");
                model.KonyvelesbolAtvettAdatok.KozosPartnerKod = kozosKod;
                new AutomatikusPartnerkodFeltoltesValasztoModel(kozosKod, model.Szamlak).FeltoltInternetesPartnerkoddal();
            }
            else
            {
                using (var egyediView = new FeltoltesEgyediVevokoddalView { SzuloView = view })
                {
                    new FeltoltesEgyediVevokoddalPresenter(egyediView, egyediModel).MegjelenitView();
                }
            }
            view.Frissit();
        }

        /// <summary>
        /// A feladás ablaka a betöltött számlákkal; feladás után bezárva a lista frissül (a feladottak kikerülnek),
        /// feladás nélkül a lista a felhasználó választásaival (kódok, partnerek, kihagyások) marad.
        /// </summary>
        private void View_FeladasKeres(object sender, EventArgs e)
        {
            if (model.Szamlak.Count == 0)
            {
                Segedprogramok.MegjelenitInformationMsgBox("Nincs feladásra váró számla!");
                return;
            }
            // This form is not wrapped in using; the reload waits for FormClosed instead of
            // running right after MegjelenitView returns.
            var feladasView = new BejovoSzamlakFeladasaForm(model.IsKimenoSzamla) { SzuloView = view };
            feladasView.FormClosed += (s, a) =>
            {
                // Reloads only when at least one invoice is now marked Feldolgozott. Invoices
                // without stored data count as not processed, so the user's edits survive an
                // aborted posting.
                if (model.Szamlak.Any(sz => sz.CaldarelAdat?.Allapot == CaldarelAdatAllapot.Feldolgozott)) { FrissitSzamlak(); }
            };
            // The posting model receives the current Szamlak list, so the edits made on this
            // screen are what gets posted.
            new FeladasPresenter(feladasView, model.LetrehozFeladasModel()).MegjelenitView();
        }
    }
}
