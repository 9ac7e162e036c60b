using System;

namespace Konverter.Caldarel.View
{
    /// <summary>
    /// A feladás nézete: kezdő sorszámok, naplók, a könyvelő programból átvett nevek használata, és a
    /// feladás üzenetei, kérdései.
    /// </summary>
    public interface IFeladasView : IView
    {
        event EventHandler BezarView;
        event EventHandler Feladas;

        bool HasznalKonyveloProgrambolAtvettNevek { get; set; }
        string ForintosKezdoSzamlasorszam { get; set; }
        string ForintosPartnerNaplo { get; set; }
        string ForintosPenztarNaplo { get; set; }
        string DevizasKezdoSzamlasorszam { get; set; }
        string DevizasPartnerNaplo { get; set; }
        bool ForintosPartnerNaploEnabled { get; }
        bool ForintosPenztarNaploEnabled { get; }
        bool DevizasPartnerNaploEnabled { get; }

        void BeallitForintosPartnerNaploEnabled(bool engedelyezve);
        void BeallitForintosPenztarNaploEnabled(bool engedelyezve);
        void BeallitDevizasKezdoSzamlasorszamEnabled(bool engedelyezve);
        void BeallitDevizasPartnerNaploEnabled(bool engedelyezve);
        void BeallitVarakozoCursor(bool varakozik);
        void MegjelenitInfo(string uzenet, bool figyelmeztetes);
        void MegjelenitHiba(string uzenet);
        bool MegjelenitKerdes(string kerdes, bool alapertelmezettIgen);
        /// <summary>A mentés mappája; null, ha a felhasználó nem választott.</summary>
        string MegjelenitMappaValasztoDialogusAblak();
    }
}
