namespace Konverter.Invoice
{
    /// <summary>
    /// A beolvasandó számlák időszaka (a kelte szerint), év, hónap, nap bontásban.
    /// </summary>
    public class Period
    {
        public int StartYear { get; set; }
        public int StartMonth { get; set; }
        public int StartDay { get; set; }
        public int EndYear { get; set; }
        public int EndMonth { get; set; }
        public int EndDay { get; set; }
    }
}
