/*
 * Holds the directory names, DBF file names and a VAT key string that are shared across the
 * converter.
 */
namespace Konverter.Core
{
    public class GlobalString
    {
        /// <summary>
        /// These are static readonly fields rather than constants, so callers read the values at
        /// run time instead of having them compiled into their own code.
        /// </summary>
        public static readonly string UJEGYKE_DIRECTORY_NAME = "UJEGYKE";

        public static readonly string WUJEGYKE_DIRECTORY_NAME = "WUJEGYKE";
        
        public static readonly string UJEGYSZ_DIRECTORY_NAME = "UJEGYSZ";

        public static readonly string FELVEVO_DBF_FILE_NAME = "felvevo.dbf";

        public static readonly string FELKISZ_DBF_FILE_NAME = "felkisz.dbf";

        public static readonly string FELNF_DBF_FILE_NAME = "felnf.dbf";

        public static readonly string FELNT_DBF_FILE_NAME = "felnt.dbf";

        public static readonly string FELFOK_DBF_FILE_NAME = "felfok.dbf";

        public static readonly string FELKULK_DBF_FILE_NAME = "felkulk.dbf";

        public static readonly string FELSZALL_DBF_FILE_NAME = "felszall.dbf";

        public static readonly string FELBESZ_DBF_FILE_NAME = "felbesz.dbf";

        public static readonly string FELKULB_DBF_FILE_NAME = "felkulb.dbf";

        /// <summary>
        /// The key is kept as text, so its leading zero is preserved.
        /// </summary>
        public static readonly string PCT_5_VAT_KEY = "05";
    }
}
