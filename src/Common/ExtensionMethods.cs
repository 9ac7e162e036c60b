using System.Reflection;
using System.Windows.Forms;

namespace Konverter.Common
{
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this TableLayoutPanel dgv, bool setting)
        {
            // DoubleBuffered is a protected property, so it can only be set through reflection.
            dgv.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(dgv, setting, null);
        }
    }
}
