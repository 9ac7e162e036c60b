/*
 * Declares what the invoice-download presenter needs from its window: events for load, close,
 * fetch, download and stop; the period bounds; grid access; and switches for the controls' enabled
 * state.
 */
using System;
using System.Windows.Forms;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// A számlák letöltése nézet: időszak, kivonatok lekérése, a kijelölt számlák letöltése, leállítás.
    /// </summary>
    public interface ISzamlakLetolteseView : IView
    {
        event EventHandler BezarView;
        event EventHandler LetoltSzamlaKivonatok;
        event EventHandler LetoltSzamlak;
        event EventHandler Leallit;
        event EventHandler BetoltView;

        DateTime Tol { get; set; }
        DateTime Ig { get; set; }
        bool MindenSzamlaKivonatBetoltese { get; }
        /// <summary>
        /// Typed as object; the presenter assigns a BindingList of statement lines here after every
        /// run.
        /// </summary>
        object DataGridViewDataSource { get; set; }
        /// <summary>
        /// Grid rows and the index of the LetoltendoOszlopIndex column, exposed for code that reads
        /// the grid row by row.
        /// </summary>
        DataGridViewRowCollection GridSorok { get; }
        int LetoltendoOszlopIndex { get; }

        void BeallitDtpTolEnabled(bool engedelyezve);
        void BeallitDtpIgEnabled(bool engedelyezve);
        void BeallitBtnSzamlakKivonatosLekereseEnabled(bool engedelyezve);
        void BeallitBtnSzamlakLetolteseEnabled(bool engedelyezve);
        void BeallitBtnTovabbEnabled(bool engedelyezve);
        void BeallitGridRendezhetoseg(bool rendezheto);
    }
}
