/*
 * Pairs a view that only passes its title to HelyettesitoView with a presenter that keeps the view
 * and the main form. Calling MegjelenitView just hands the main form to the view's
 * MegjelenitMdiNezetkent; nothing else happens here.
 */
using Konverter.Common.View;

namespace Konverter.Opg.View
{
    /// <summary>
    /// Helyettesítő: az OPG naplófájlok feldolgozása (csak tesztmódban látható menüpont).
    /// </summary>
    public class OpgNaplofajlokFeldolgozasaView : HelyettesitoView
    {
        public OpgNaplofajlokFeldolgozasaView() : base("OPG naplófájlok feldolgozása") { }
    }
}

namespace Konverter.Opg.Presenter
{
    using Konverter.Opg.View;

    public class OpgNaplofajlokFeldolgozasaPresenter
    {
        private readonly OpgNaplofajlokFeldolgozasaView view;
        private readonly KonverterForm foForm;

        public OpgNaplofajlokFeldolgozasaPresenter(OpgNaplofajlokFeldolgozasaView view, KonverterForm foForm)
        {
            this.view = view;
            this.foForm = foForm;
        }

        public void MegjelenitView()
        {
            view.MegjelenitMdiNezetkent(foForm);
        }
    }
}
