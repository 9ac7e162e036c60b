/*
 * Registration data held in a struct with public fields. The MarshalAs attributes make each string
 * field marshal as a fixed-size inline character buffer, so the struct has a fixed layout when it
 * is marshaled to unmanaged memory.
 */
namespace Konverter
{
    /// <summary>
    /// A ByValTStr SizeConst counts the terminating null character, so at most SizeConst minus one
    /// characters survive marshaling. For example, CegNev keeps 40 characters and Ev keeps 4, and
    /// longer values are cut.
    /// </summary>
    public struct RegisztraciosAdat
    {
        #region Publikus mezők (szándékosan)  
        /// <summary>
        /// Régi Segedprogramok.RegAdat[1]
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 41)]
        public string CegNev;
        /// <summary>
        /// Régi Segedprogramok.RegAdat[2]
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
        public string Adoszam;
        /// <summary>
        /// Régi Segedprogramok.RegAdat[3]
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 5)]
        public string Ev;
        /// <summary>
        /// Régi Segedprogramok.RegAdat[5]
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 50)]
        public string UniqueHWID;
        /// <summary>
        /// Régi Segedprogramok.RegAdat[6]
        /// </summary>
        public ProgramVerzio ProgramVersion;
        #endregion
    }
}
