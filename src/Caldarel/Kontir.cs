/*
 * Builds the T and K posting lines for one invoice from the company settings and the invoice's
 * per-VAT-rate summaries. General picks the supplier and cost accounts and adds one K line with
 * the invoice's gross forint total. It then hands each summary to GeneralTetel, which appends T
 * lines for cost and VAT and, at the last summary, a small balancing line. Tetelek is the shared
 * state: General appends without clearing it, so it is meant to run once on a fresh instance, and
 * the balance properties re-sum the list on every read. The other public methods add, drop or
 * round lines afterwards, always posting opposite the side of Tetelek[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FSDbf;
using Konverter.Core;

namespace Konverter.Caldarel
{
    public class Kontir
    {
        private readonly Szamla szamla;

        private readonly Ceg ceg;
    
        /// <summary>
        /// These are set by General and read by GeneralTetel, so they hold nothing meaningful
        /// before General runs.
        /// </summary>
        private string szallitoFokszam;
        private string koltsegFokszam;

        /// <summary>
        /// These codes go into VatDirection, LA on cost lines and LF on VAT lines, whenever VAT
        /// fields are filled.
        /// </summary>
        private readonly string LA_VAT_DIRECTION_CODE = "LA";
        private readonly string LF_VAT_DIRECTION_CODE = "LF";

        public List<KontirTetel> Tetelek { get; } = new List<KontirTetel>();

        public Kontir(Szamla szamla, Ceg ceg)
        {
            this.szamla = szamla;
            this.ceg = ceg;
        }

        public decimal TartozikEgyenleg => Tetelek.Where(i => i.TK == TKType.T).Sum(i => i.Amount);

        public decimal KovetelEgyenleg => Tetelek.Where(i => i.TK == TKType.K).Sum(i => i.Amount);

        /// <summary>
        /// Positive when T exceeds K; for example, K 12700 against T 10000 and T 2690 gives -10.
        /// </summary>
        public decimal Egyenleg => TartozikEgyenleg - KovetelEgyenleg;

        public void General()
        {
            // A supplier-specific account wins. Without one, direction B falls back to
            // ceg.SzallitokFokszam and K to ceg.BelfoldiDevizasSzallitokFokszam, and any other
            // direction keeps the blank supplier value.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.JellemzoSzallitoFokszam) &&
                szamla.SzamlaIranya == SzamlaIranya.B)
            {
                szallitoFokszam = ceg.SzallitokFokszam;
            }
            else if (string.IsNullOrWhiteSpace(szamla.Szallito.JellemzoSzallitoFokszam) &&
                     szamla.SzamlaIranya == SzamlaIranya.K)
            {
                szallitoFokszam = ceg.BelfoldiDevizasSzallitokFokszam;
            }
            else
            {
                szallitoFokszam = szamla.Szallito.JellemzoSzallitoFokszam;
            }      

            if (string.IsNullOrWhiteSpace(szamla.Szallito.JellemzoKoltsegFokszam))
            {
                // Fixed default cost account, used when the supplier has none.
                koltsegFokszam = "5";
            }
            else
            {
                koltsegFokszam = szamla.Szallito.JellemzoKoltsegFokszam;
            }


            // In this case the K line goes to ceg.PenztarFokszamBeSzla instead of the supplier
            // account, and the VAT-field flag is ceg.AlanyiMentes alone. If any of the four
            // conditions fails, including an item flagged by VanForditottAfasTetel, the invoice
            // takes the supplier branch.
            if (ceg.KpSzamlaKonyvelesMod == KeszpenzesSzamlaKonyvelesMod.ROGZITES_CSAK_PENZTAR_NAPLORA &&
                szamla.FizetesiMod == JfizmodValue.KPENZ && 
                szamla.SzamlaIranya == SzamlaIranya.B &&
                !szamla.Analitika.VanForditottAfasTetel)
            {
                KontirTetel tetel = new KontirTetel(TKType.K, ceg.PenztarFokszamBeSzla, szamla.BruttoOsszegForintban);
                Tetelek.Add(tetel);

                foreach (var afaMertekSzerintiOsszesites in szamla.AfaMertekSzerintiOsszesitesek)
                {
                    GeneralTetel(ceg.AlanyiMentes, afaMertekSzerintiOsszesites);
                }
            }
            else
            {
                KontirTetel tetel = new KontirTetel(TKType.K, szallitoFokszam, szamla.BruttoOsszegForintban);
                Tetelek.Add(tetel);
                // When true, the shared helpers leave VAT direction, rate and collector empty; the
                // 07 and 12 keys in GeneralTetel do not read this flag.
                bool kellAfaParameter = 
                    szamla.PenzforgalmiElszamolasu ||
                    szamla.SzamlaIranya == SzamlaIranya.K || 
                    ceg.AlanyiMentes ||
                    ceg.PenzforgalmiAfas;

                foreach (var afaMertekSzerintiOsszesites in szamla.AfaMertekSzerintiOsszesitesek)
                {
                    GeneralTetel(kellAfaParameter, afaMertekSzerintiOsszesites);
                }
            }
        }

        /// <summary>
        /// Appends the lines for one summary: a T cost line on koltsegFokszam and, unless
        /// ceg.AlanyiMentes, a T VAT line on ceg.LevonhatoAfaFokszam with the summary's VAT total.
        /// A key that matches none of the branches adds nothing but still reaches the rounding
        /// check.
        /// </summary>
        private void GeneralTetel(bool kellAfaParameter, KeyValuePair<string, SummaryLine> afaMertekSzerintiOsszesites)
        {
            // With ceg.AlanyiMentes no VAT line is written, so the gross goes to cost: net 10000
            // and VAT 2700 give a single T 12700. Otherwise the result is T 10000 and T 2700;
            // either way the K 12700 is balanced.
            decimal osszeg = ceg.AlanyiMentes ? afaMertekSzerintiOsszesites.Value.BruttoOsszesenForintban : afaMertekSzerintiOsszesites.Value.NettoOsszesenForintban;
            // When ceg.Afaaranyositas is set, this code replaces the per-rate collector constant
            // for every rated key.
            const string aranyositottAfaGyujtoKod = "68";

            if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_27)
            {
                string AFAKod = Configurations.AFA_KULCS_27;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_66;

                KontirTetel tetelKoltsegTetel = LetrehozKoltsegTetel(osszeg, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel tetelAFATetel = LetrehozAfaTetel(afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                    Tetelek.Add(tetelAFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_18)
            {
                string AFAKod = Configurations.AFA_KULCS_18;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_65;

                KontirTetel tetelKoltsegTetel = LetrehozKoltsegTetel(osszeg, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel tetelAFATetel = LetrehozAfaTetel(afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                    Tetelek.Add(tetelAFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_05)
            {
                string AFAKod = Configurations.AFA_KULCS_05;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_64;
            
                KontirTetel tetelKoltsegTetel = LetrehozKoltsegTetel(osszeg, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel tetelAFATetel = LetrehozAfaTetel(afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                    Tetelek.Add(tetelAFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_0)
            {
                // Zero-rate and FA summaries get one cost line with no VAT fields and no VAT line.
                KontirTetel tetelKoltsegTetel = new KontirTetel(TKType.T, koltsegFokszam, osszeg);
                Tetelek.Add(tetelKoltsegTetel);
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_FA)
            {
                KontirTetel tetelKoltsegTetel = new KontirTetel(TKType.T, koltsegFokszam, osszeg);
                Tetelek.Add(tetelKoltsegTetel);
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_07)
            {
                string AFAKod = Configurations.AFA_KULCS_07;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_72;

                // Unlike the helper path, these VAT fields depend only on direction K and
                // ceg.AlanyiMentes, not on kellAfaParameter.
                KontirTetel tetelKoltsegTetel = new KontirTetel(TKType.T, koltsegFokszam, osszeg)
                {
                    VatDirection = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : LA_VAT_DIRECTION_CODE,
                    VatRate = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : AFAKod,
                    VatCollector = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : AFAGYUJTŐ
                };

                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    // Here only direction K blanks the VAT fields.
                    KontirTetel AFATetel = new KontirTetel(TKType.T, ceg.LevonhatoAfaFokszam, afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban)
                    {
                        VatDirection = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : LF_VAT_DIRECTION_CODE,
                        VatRate = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : AFAKod,
                        VatCollector = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : AFAGYUJTŐ
                    };
                    Tetelek.Add(AFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_12)
            {
                string AFAKod = Configurations.AFA_KULCS_12;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_73;

                KontirTetel tetelKoltsegTetel = new KontirTetel(TKType.T, koltsegFokszam, osszeg)
                {
                    VatDirection = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : LA_VAT_DIRECTION_CODE,
                    VatRate = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : AFAKod,
                    VatCollector = szamla.SzamlaIranya == SzamlaIranya.K || ceg.AlanyiMentes ? string.Empty : AFAGYUJTŐ
                };

                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel AFATetel = new KontirTetel(TKType.T, ceg.LevonhatoAfaFokszam, afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban)
                    {
                        VatDirection = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : LF_VAT_DIRECTION_CODE,
                        VatRate = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : Configurations.AFA_KULCS_12,
                        VatCollector = szamla.SzamlaIranya == SzamlaIranya.K ? string.Empty : AFAGYUJTŐ
                    };
                    Tetelek.Add(AFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_20)
            {
                string AFAKod = Configurations.AFA_KULCS_20;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_75;

                KontirTetel tetelKoltsegTetel = LetrehozKoltsegTetel(osszeg, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel tetelAFATetel = LetrehozAfaTetel(afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                    Tetelek.Add(tetelAFATetel);
                }
            }
            else if (afaMertekSzerintiOsszesites.Key == Configurations.AFA_KULCS_25)
            {
                string AFAKod = Configurations.AFA_KULCS_25;
                string AFAGYUJTŐ = ceg.Afaaranyositas ? aranyositottAfaGyujtoKod : Configurations.AFAGYUJTO_KOD_75;

                KontirTetel tetelKoltsegTetel = LetrehozKoltsegTetel(osszeg, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                Tetelek.Add(tetelKoltsegTetel);

                if (!ceg.AlanyiMentes)
                {
                    KontirTetel tetelAFATetel = LetrehozAfaTetel(afaMertekSzerintiOsszesites.Value.AfaOsszesenForintban, kellAfaParameter, AFAKod, AFAGYUJTŐ);
                    Tetelek.Add(tetelAFATetel);
                }
            }

            // A leftover of less than 10 either way is booked to the rounding account so the
            // postings balance; larger gaps are left visible. Only the last summary checks it, so
            // the gap before a later summary is not booked.
            if (Egyenleg != 0 && Egyenleg > -10 && Egyenleg < 10 && afaMertekSzerintiOsszesites.Key == szamla.AfaMertekSzerintiOsszesitesek.Last().Key)
            {
                // The line takes the side opposite the first line and the amount -Egyenleg, so the
                // sign carries the direction. With K 12700 and T 12698, Egyenleg is -2 and a T
                // line of 2 brings it to 0; with Egyenleg 3, the T line is -3.
                KontirTetel tetelEgyenleg = new KontirTetel(Tetelek[0].TK == TKType.K ? TKType.T : TKType.K, ceg.RoundingDefferenceGLA, -Egyenleg);
                Tetelek.Add(tetelEgyenleg);
            }
        }

        /// <summary>
        /// Builds a T cost line on koltsegFokszam, filling the VAT fields with LA, the rate and the
        /// collector only when kellAfaParameter is false.
        /// </summary>
        private KontirTetel LetrehozKoltsegTetel(decimal osszeg, bool kellAfaParameter, string afaKulcs, string afagyujto)
        {
            return new KontirTetel(TKType.T, koltsegFokszam, osszeg)
            {
                VatDirection = kellAfaParameter ? "" : LA_VAT_DIRECTION_CODE,
                VatRate = kellAfaParameter ? "" : afaKulcs,
                VatCollector = kellAfaParameter ? "" : afagyujto
            };
        }

        /// <summary>
        /// Works like the cost helper but posts to ceg.LevonhatoAfaFokszam with LF.
        /// </summary>
        private KontirTetel LetrehozAfaTetel(decimal osszeg, bool kellAfaParameter, string afaKulcs, string afagyujto)
        {
            return new KontirTetel(TKType.T, ceg.LevonhatoAfaFokszam, osszeg)
            {
                VatDirection = kellAfaParameter ? "" : LF_VAT_DIRECTION_CODE,
                VatRate = kellAfaParameter ? "" : afaKulcs,
                VatCollector = kellAfaParameter ? "" : afagyujto
            };
        }

        /// <summary>
        /// Adds an empty line, with no account and amount 0, opposite the first line for the caller
        /// to fill in, but only once at least two lines exist.
        /// </summary>
        public void AddNewGeneralLedgerTransactionLine()
        {
            if (Tetelek.Count > 1)
            {
                KontirTetel tetelUjTetel = new KontirTetel(Tetelek[0].TK == TKType.K ? TKType.T : TKType.K, "", 0);
                Tetelek.Add(tetelUjTetel);
            }
        }

        /// <summary>
        /// Refuses below three lines, so this method never leaves fewer than two. Otherwise it
        /// drops the last line whatever it is, including a rounding line, and returns true.
        /// </summary>
        public bool RemoveGeneraLedgerTransactionLine()
        {
            if (Tetelek.Count < 3)
            {
                return false;
            }

            Tetelek.RemoveAt(Tetelek.Count - 1);
            return true;
        }

        /// <summary>
        /// Books the whole imbalance with no size limit, using the same side and sign rule as the
        /// automatic rounding line. On an empty list Egyenleg is 0, so Tetelek[0] is not read.
        /// </summary>
        public void AddRoundingGeneralLedgerTransactionLine()
        {
            if (Egyenleg != 0)
            {
                KontirTetel tetelEgyenleg = new KontirTetel(Tetelek[0].TK == TKType.K ? TKType.T : TKType.K, ceg.RoundingDefferenceGLA, -Egyenleg);
                Tetelek.Add(tetelEgyenleg);
            }
        }

        /// <summary>
        /// Shifts the first line by roundingAmount and adds the same amount on the opposite side,
        /// leaving Egyenleg unchanged: K 12700 with 0.4 becomes K 12700.4 plus T 0.4. A nonzero
        /// amount on an empty list throws when reading Tetelek[0].
        /// </summary>
        public void AddRoundingGeneralLedgerTransactionLine(decimal roundingAmount)
        {
            if (roundingAmount != 0)
            {
                Tetelek[0].Amount = Tetelek[0].Amount + roundingAmount;

                KontirTetel tetelEgyenleg = new KontirTetel(Tetelek[0].TK == TKType.K ? TKType.T : TKType.K, ceg.RoundingDefferenceGLA, roundingAmount);
                Tetelek.Add(tetelEgyenleg);
            }
        }
    }
}
