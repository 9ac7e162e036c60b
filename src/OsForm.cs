using System.Windows.Forms;

namespace Konverter
{
    /// <summary>
    /// A programból megnyitott nézetek közös alapja: a hívó nézet, hibajelző, üzenetek és bezárás.
    /// </summary>
    public class OsForm : Form
    {
        protected Form szuloView;

        /// <summary>
        /// A leszármazott InitializeComponent-je már használja, ezért itt jön létre.
        /// </summary>
        protected ErrorProvider errorProvider = new ErrorProvider();

        public OsForm() : this(null) { }

        public OsForm(Form szuloView)
        {
            this.szuloView = szuloView;
        }

        /// <summary>Párbeszédablakként jelenik meg a hívó nézet fölött.</summary>
        public void Megjelenit() => ShowDialog(szuloView);

        public void Bezar() => BezarForm();

        public void Engedelyez() => Enabled = true;

        public void Letilt() => Enabled = false;

        protected void MegjelenitHiba(string uzenet)
        {
            Segedprogramok.MegjelenitErrorMsgBox(uzenet);
        }

        /// <param name="figyelmeztetes">Igaz esetén figyelmeztetésként jelenik meg.</param>
        protected void MegjelenitInfo(string uzenet, bool figyelmeztetes)
        {
            if (figyelmeztetes) { Segedprogramok.MegjelenitWarningMsgBox(uzenet); }
            else { Segedprogramok.MegjelenitInformationMsgBox(uzenet); }
        }

        /// <summary>
        /// Bezárja a nézetet, és újra engedélyezi a hívó nézetet.
        /// </summary>
        protected void BezarForm()
        {
            if (szuloView != null) { szuloView.Enabled = true; }
            Close();
        }
    }
}
