/*
 * Stores one cash register of a company: its ApSzam, Naplo and Gyujto codes and the account
 * numbers used when its sales are posted.
 */
namespace Konverter.Entities
{
    /// <summary>
    /// Egy pénztárgép törzsadatai: AP száma, naplója, gyűjtője és a feladás főkönyvi számai.
    /// </summary>
    public class PenztargepTorzs
    {
        public int Id { get; set; }
        /// <summary>
        /// Key of the owning company, the same string of up to three characters as Ceg.Id; the
        /// mapping makes it required, so every register belongs to exactly one company.
        /// </summary>
        public string CegId { get; set; }
        public virtual Ceg Ceg { get; set; }

        public string ApSzam { get; set; }
        public string Naplo { get; set; }
        public string Gyujto { get; set; }

        public string PenztarFokszam { get; set; }
        public string KerekitesVesztesegFokszam { get; set; }
        public string KerekitesNyeresegFokszam { get; set; }
        public string BankkartyaFokszam { get; set; }
        public string UtalvanyFokszam { get; set; }
        public string EgyebFokszam { get; set; }
        public string Arbevetel5Fokszam { get; set; }
        public string Arbevetel18Fokszam { get; set; }
        public string Arbevetel27Fokszam { get; set; }
        public string ArbevetelAjtFokszam { get; set; }
        public string ArbevetelTamFokszam { get; set; }
        public string Afa5Fokszam { get; set; }
        public string Afa18Fokszam { get; set; }
        public string Afak27Fokszam { get; set; }
    }
}
