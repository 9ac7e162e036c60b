using System.Collections.Generic;
using Konverter.Caldarel.Model;

namespace Konverter.Common
{
    /// <summary>
    /// A devizás kimenő számlák FELNT fájlja: a program DBF írójának adja tovább (a FELNT mezői nem
    /// függenek a könyvelő programtól).
    /// </summary>
    public static class Dbf
    {
        public static void CreateUjegykeFelntDbf(string path, List<Felnt> felntList) => new DbfFajlGeneralo(KulsoProgramTipus.Ujegyke).GeneralFelntDbf(path, felntList);
    }
}
