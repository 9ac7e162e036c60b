using System.Windows.Forms;
using Konverter.Entities;

namespace Konverter
{
    public class PenztargepUserControl : UserControl
    {
        public PenztargepUserControl(KonverterForm foForm, Ceg ceg) { }
    }
}
