using Konverter.Common.View;
using Konverter.Entities;

namespace Konverter.Bank.View
{
    public class BankFeldolgozasaView : HelyettesitoView
    {
        public BankFeldolgozasaView(KonverterForm foForm, Ceg ceg) : base("Banki tételek")
        {
            MdiParent = foForm;
            FormClosed += (s, e) => foForm.VisszaallitFoablak();
        }
    }
}
