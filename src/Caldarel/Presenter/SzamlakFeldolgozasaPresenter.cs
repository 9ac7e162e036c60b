using Konverter.Caldarel.Model;
using Konverter.Caldarel.View;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// Helyettesítő: a NAV számlák feldolgozásának nézetét nyitja meg a főablakban.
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
        }

        public void MegjelenitView()
        {
            view.MegjelenitMdiNezetkent(foForm);
        }
    }
}
