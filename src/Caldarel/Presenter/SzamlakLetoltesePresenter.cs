/*
 * Connects the invoice-download dialog to its model. The constructor subscribes to the view's
 * events. The load handler fills in a default period. One async handler fetches statement lines
 * for that period, and another downloads the invoices. Both runs share one cancellation source,
 * which the stop event cancels. Each run disables the controls first; its finally block then
 * rebinds the grid to the model's list and re-enables them. This keeps the screen in step with the
 * model after success, cancellation or failure.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Konverter.Caldarel.Model;
using Konverter.Caldarel.View;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// A számlák letöltése nézet és a letöltési modell összekötése: alapértelmezett időszak, a
    /// kivonatok lekérése, a kijelölt számlák letöltése, leállítás és bezárás.
    /// </summary>
    public class SzamlakLetoltesePresenter
    {
        private readonly ISzamlakLetolteseView view;
        private readonly SzamlaLetoltesModel model;
        /// <summary>
        /// Created anew at the start of each run, so stop always acts on the most recent download.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        public SzamlakLetoltesePresenter(ISzamlakLetolteseView view, SzamlaLetoltesModel model)
        {
            this.view = view;
            this.model = model;
            // Handlers are attached once, here, so the presenter lives as long as the view raises
            // events to it.
            view.BetoltView += View_BetoltView;
            view.LetoltSzamlaKivonatok += View_LetoltSzamlaKivonatok;
            view.LetoltSzamlak += View_LetoltSzamlak;
            // Before any run has started the source is still null, and the ?. makes stop do
            // nothing.
            view.Leallit += (s, e) => cancellationTokenSource?.Cancel();
            view.BezarView += (s, e) => view.Bezar();
        }

        public void MegjelenitView() => view.Megjelenit();

        /// <summary>Az alapértelmezett időszak a hónap elsejétől tegnapig (elsején a mai napig).</summary>
        private void View_BetoltView(object sender, EventArgs e)
        {
            var ma = DateTime.Today;
            view.Tol = new DateTime(ma.Year, ma.Month, 1);
            // Example: on 15 March the period is 1–14 March; on 1 March both ends are 1 March, so
            // Ig is never before Tol.
            view.Ig = ma.Day == 1 ? ma : ma.AddDays(-1);
        }

        private async void View_LetoltSzamlaKivonatok(object sender, EventArgs e)
        {
            // Disabling the inputs and buttons first keeps the user from starting a second run
            // while this one is active.
            BeallitVezerlok(false);
            cancellationTokenSource = new CancellationTokenSource();
            try
            {
                // .Date drops any time part, so the model receives whole days only.
                await model.LetoltSzamlaKivonatokAsync(view.Tol.Date, view.Ig.Date, view.MindenSzamlaKivonatBetoltese, cancellationTokenSource.Token);
            }
            catch (OperationCanceledException ex)
            {
                // A cancelled run is reported as a warning rather than an error; this more
                // specific catch has to stay ahead of the general one.
                Segedprogramok.MegjelenitWarningMsgBox(ex.Message);
            }
            catch (Exception ex)
            {
                Segedprogramok.MegjelenitErrorMsgBox(ex.Message);
            }
            finally
            {
                // Runs on success, cancellation and error alike, so the grid always shows the
                // model's current list.
                view.DataGridViewDataSource = new BindingList<SzamlaKivonat>(model.SzamlaKivonatok);
                BeallitVezerlok(true);
            }
        }

        private async void View_LetoltSzamlak(object sender, EventArgs e)
        {
            BeallitVezerlok(false);
            // Grid sorting is switched off for the whole invoice download and switched back on in
            // finally.
            view.BeallitGridRendezhetoseg(false);
            cancellationTokenSource = new CancellationTokenSource();
            try
            {
                await model.LetoltSzamlakAsync(cancellationTokenSource.Token);
            }
            catch (OperationCanceledException ex)
            {
                Segedprogramok.MegjelenitWarningMsgBox(ex.Message);
            }
            finally
            {
                view.DataGridViewDataSource = new BindingList<SzamlaKivonat>(model.SzamlaKivonatok);
                view.BeallitGridRendezhetoseg(true);
                BeallitVezerlok(true);
            }
        }

        /// <summary>Munka közben csak a leállítás érhető el; utána a letöltés, ha van kivonat.</summary>
        private void BeallitVezerlok(bool engedelyezve)
        {
            view.BeallitDtpTolEnabled(engedelyezve);
            view.BeallitDtpIgEnabled(engedelyezve);
            view.BeallitBtnSzamlakKivonatosLekereseEnabled(engedelyezve);
            // The invoice download button also needs at least one statement line, so it stays
            // disabled after an empty fetch.
            view.BeallitBtnSzamlakLetolteseEnabled(engedelyezve && model.SzamlaKivonatok.Count > 0);
            view.BeallitBtnTovabbEnabled(engedelyezve);
        }
    }
}
