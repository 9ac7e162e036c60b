using System.Drawing;

namespace Konverter.Properties
{
    /// <summary>
    /// A program képi erőforrásai (a program mellé fordított beágyazott fájlokból).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A főablak háttérképe. A ProgramHáttér_v02.png egy üres helyettesítő kép, az eredeti grafika nem része a forrásnak.
        /// </summary>
        internal static Bitmap ProgramHáttér_v02 => new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Konverter.Properties.ProgramHáttér_v02.png"));
    }
}
