namespace Konverter.Caldarel
{
    /// <summary>
    /// A feladás ablakában megadott beállítások: a kezdő analitikai sorszámok (a feladás közben
    /// számlánként nőnek), a naplók és a könyvelő programból átvett partnernevek használata.
    /// </summary>
    public class FeladasBeallitas
    {
        public bool HasznalvaKonyvelesbolAtvettNev { get; set; }
        public int ForintosKezdoSzamlasorszam { get; set; }
        public int DevizasKezdoSzamlasorszam { get; set; }
        public string PartnerNaplo { get; set; }
        public string PenztarNaplo { get; set; }
        public string DevizasPartnerNaplo { get; set; }
    }
}
