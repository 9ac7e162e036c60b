/*
 * Declares what the posting presenter needs from a posting model: the company, default starting
 * invoice numbers and journal codes, a check for unposted journals that returns its message
 * through an out parameter, posting into double-entry or single-entry bookkeeping, marking
 * invoices processed, and saving the chosen settings.
 */
using Konverter.Entities;

namespace Konverter.Caldarel.Model
{
    /// <summary>
    /// A számlák feladásának modellje, ahogy a FeladasPresenter használja.
    /// </summary>
    public interface ISzamlaFeladasModel
    {
        Ceg Ceg { get; set; }
        bool FeladasCsakAnalitikaba { get; }
        string SikeresFeladasUzenet { get; }
        string GetForintosKezdoSzamlasorszam();
        string GetDevizasKezdoSzamlaSorszam();
        string GetPartnerNaplo();
        string GetPenztarNaplo();
        string GetDevizasPartnerNaplo();
        bool VannakRogzitetlenNaplokKonyvelesben(out string uzenet, string[] naplok);
        void FeladasKettosKonyvelesbe(FeladasBeallitas feladasBeallitas);
        void FeladasEgyszeresKonyvelesbe(FeladasBeallitas feladasBeallitas);
        void BeallitSzamlakAllapotatFeldolgozottra();
        void MentBeallitasok(FeladasBeallitas feladasBeallitas);
    }
}
