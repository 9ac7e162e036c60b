/*
 * Sets a TableLayoutPanel's protected DoubleBuffered property through reflection, because it
 * cannot be reached from outside the control's class hierarchy.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Konverter.Common
{
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this TableLayoutPanel panel, bool setting)
        {
            panel.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(panel, setting, null);
        }
    }
}
