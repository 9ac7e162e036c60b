namespace Konverter.Entities
{
    /// <summary>
    /// Az adatbázis sémájának verziószáma (Verzio tábla).
    /// </summary>
    public class AdatbazisVerzioszam
    {
        public int VersionNumber { get; set; }
    }
}
