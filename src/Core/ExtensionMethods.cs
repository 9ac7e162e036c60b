/*
 * Switches a DataGridView's non-public DoubleBuffered property through reflection, because that
 * property is protected on Control and cannot be set from outside.
 */
using System.Windows.Forms;

namespace Konverter.Core
{
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            dgv.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dgv, setting, null);
        }
    }
}
