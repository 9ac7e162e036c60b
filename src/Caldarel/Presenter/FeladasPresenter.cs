/*
 * Drives the posting dialog for invoices. MegjelenitView fills the fields from the model and
 * disables some journal fields according to company flags, and the view's Feladas event runs the
 * posting. Posting checks the enabled journals in the accounting program, clears leftover posting
 * files on request and offers a backup. It then calls either the double-entry or the single-entry
 * posting of the model with a FeladasBeallitas built from the view. Invoices are marked processed
 * and the settings saved only after posting returns; the view is disabled while posting runs and
 * re-enabled in every outcome.
 */
using Konverter.Entities;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Caldarel.Presenter
{
    public class FeladasPresenter
    {
        private readonly View.IFeladasView view;
        private readonly Model.ISzamlaFeladasModel model;
        /// <summary>
        /// Logger for this class; both catch blocks write the full exception here, while the user
        /// sees only its message.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public FeladasPresenter(View.IFeladasView view, Model.ISzamlaFeladasModel model)
        {
            this.view = view;
            this.model = model;

            view.BezarView += BezarView;
            view.Feladas += Feladas;
        }

        public void MegjelenitView()
        {
            // The parent, if any, stays disabled until BezarView re-enables it.
            this.view.SzuloView?.Letilt();

            this.view.Megjelenit();

            this.view.HasznalKonyveloProgrambolAtvettNevek = true;
            // Starting numbers are handled as strings; Feladas later turns them back into integers
            // with Int32.Parse.
            this.view.ForintosKezdoSzamlasorszam = this.model.GetForintosKezdoSzamlasorszam();
            this.view.ForintosPartnerNaplo = this.model.GetPartnerNaplo();
            this.view.ForintosPenztarNaplo = this.model.GetPenztarNaplo();
            this.view.DevizasKezdoSzamlasorszam = this.model.GetDevizasKezdoSzamlaSorszam();
            this.view.DevizasPartnerNaplo = this.model.GetDevizasPartnerNaplo();

            // The enabled state set here later decides which journals Feladas checks. A company
            // with UjegyszFelhasznalo loses all three journal fields and the foreign-currency
            // start number; otherwise FeladasCsakAnalitikaba disables just the three journals. The
            // HUF start number is never disabled here.
            if (this.model.Ceg.UjegyszFelhasznalo)
            {
                view.BeallitForintosPartnerNaploEnabled(false);
                view.BeallitForintosPenztarNaploEnabled(false);
                view.BeallitDevizasKezdoSzamlasorszamEnabled(false);
                view.BeallitDevizasPartnerNaploEnabled(false);
            }
            else if (this.model.FeladasCsakAnalitikaba)
            {
                view.BeallitForintosPartnerNaploEnabled(false);
                view.BeallitForintosPenztarNaploEnabled(false);
                view.BeallitDevizasPartnerNaploEnabled(false);
            }

            // Checked apart from the branch above, so this flag disables the cash journal whatever
            // the other flags are.
            if (this.model.Ceg.KeszpenzesSzamlaKonyvelveCsakVevoVagySzallitoNaplora)
                view.BeallitForintosPenztarNaploEnabled(false);
        }

        private void BezarView(object sender, EventArgs e)
        {
            this.view.SzuloView?.Engedelyez();

            this.view.Bezar();
        }

        private void Feladas(object sender, EventArgs e)
        {
            try
            {
                // Only journals whose field is enabled are checked; after MegjelenitView with
                // FeladasCsakAnalitikaba set, the list stays empty and an empty array is passed.
                var naplok = new List<string>();
                if (this.view.ForintosPartnerNaploEnabled)
                    naplok.Add(this.view.ForintosPartnerNaplo);
                if (this.view.ForintosPenztarNaploEnabled)
                    naplok.Add(this.view.ForintosPenztarNaplo);
                if (this.view.DevizasPartnerNaploEnabled)
                    naplok.Add(this.view.DevizasPartnerNaplo);

                string uzenet;

                // Posting stops while any listed journal is missing from the accounting program;
                // uzenet holds the message to show.
                if (this.model.VannakRogzitetlenNaplokKonyvelesben(out uzenet, naplok.ToArray()))
                {
                    this.view.MegjelenitInfo(uzenet, true);

                    return;
                }

                // Leftover posting files in the company's accounting folder block the run: the
                // user either lets them be deleted or posting stops here with nothing done.
                if (Segedprogramok.TartalmazFeladasiFajlt(this.model.Ceg.KonyvelesiAllomanyEleresiUtvonala))
                {
                    if (this.view.MegjelenitKerdes("A cég könytára (" + this.model.Ceg.KonyvelesiAllomanyEleresiUtvonala + ") tartalmaz egy vagy több feladási fájlt! Törli a feladási fájlokat?", false))
                        Segedprogramok.TorolFeladasiFajlokat(model.Ceg.KonyvelesiAllomanyEleresiUtvonala);
                    else
                        return;
                }

                // Declining the backup goes straight to posting.
                if (this.view.MegjelenitKerdes("Készítsen mentést a program a könyvelési állományról?\nMentés előtt lépjen ki mindenki a könyvelő programban a cégből!", false))
                {
                    try
                    {
                        view.BeallitVarakozoCursor(true);
                        Program.FoForm.FolyamatJelzo = "Mentés készítése....";

                        // A null result, from a cancelled folder dialog, skips the backup but
                        // posting still continues. The archive is named "<folder>\<company
                        // Id>_yyyyMMdd_HHmmss.zip" from the current time, so company 7 gives a
                        // file name starting "7_".
                        var mentesHelye = this.view.MegjelenitMappaValasztoDialogusAblak();
                        if (mentesHelye != null)
                            Segedprogramok.Backup(this.model.Ceg.KonyvelesiAllomanyEleresiUtvonala, String.Format("{0}\\{1}_{2:yyyyMMdd_HHmmss}.zip", mentesHelye, this.model.Ceg.Id, DateTime.Now));
                    }
                    catch (Exception exc)
                    {
                        // A failed backup stops the whole posting; after this return the outer
                        // finally still runs.
                        view.MegjelenitHiba("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei: " + exc.Message);
                        log.Error(exc);

                        return;
                    }
                    finally
                    {
                        view.BeallitVarakozoCursor(false);
                        Program.FoForm.FolyamatJelzo = String.Empty;
                    }
                }

                this.view.BeallitVarakozoCursor(true);
                Program.FoForm.FolyamatJelzo = "Feladási fájlok létrehozása...";
                // The view stays disabled during posting; the outer finally re-enables it whether
                // posting succeeds, fails or returns early.
                this.view.Letilt();

                FeladasBeallitas feladasBeallitas;
                // Either flag selects double-entry posting with both start numbers and all three
                // journals, read even from fields MegjelenitView disabled. Otherwise single-entry
                // posting gets only the name flag and the HUF start number. Int32.Parse throws on
                // empty or non-numeric text, which the outer catch shows as an error before any
                // posting call.
                if (this.model.Ceg.UjegykeFelhasznalo || this.model.Ceg.WujegykeFelhasznalo)
                {
                    feladasBeallitas = new FeladasBeallitas
                    {
                        HasznalvaKonyvelesbolAtvettNev = this.view.HasznalKonyveloProgrambolAtvettNevek,
                        ForintosKezdoSzamlasorszam = Int32.Parse(this.view.ForintosKezdoSzamlasorszam),
                        DevizasKezdoSzamlasorszam = Int32.Parse(this.view.DevizasKezdoSzamlasorszam),
                        PartnerNaplo = this.view.ForintosPartnerNaplo,
                        PenztarNaplo = this.view.ForintosPenztarNaplo,
                        DevizasPartnerNaplo = this.view.DevizasPartnerNaplo
                    };

                    this.model.FeladasKettosKonyvelesbe(feladasBeallitas);
                }
                else
                {
                    feladasBeallitas = new FeladasBeallitas
                    {
                        HasznalvaKonyvelesbolAtvettNev = this.view.HasznalKonyveloProgrambolAtvettNevek,
                        ForintosKezdoSzamlasorszam = Int32.Parse(this.view.ForintosKezdoSzamlasorszam)
                    };

                    this.model.FeladasEgyszeresKonyvelesbe(feladasBeallitas);
                }

                Program.FoForm.FolyamatJelzo = "Feladás elkészült!";
                this.view.MegjelenitInfo(this.model.SikeresFeladasUzenet, false);

                // These two steps run only after posting returned normally; if posting throws,
                // neither call is made.
                this.model.BeallitSzamlakAllapotatFeldolgozottra();

                model.MentBeallitasok(feladasBeallitas);
            }
            catch (Exception exc)
            {
                // Any exception from the checks, parsing or posting ends here and is shown by its
                // message only.
                this.view.MegjelenitHiba(exc.Message);
                log.Error(exc);
            }
            finally
            {
                this.view.Engedelyez();
                this.view.BeallitVarakozoCursor(false);
                Program.FoForm.FolyamatJelzo = String.Empty;
            }
        }
    }
}
