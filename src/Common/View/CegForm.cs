/*
 * Edits one company, or creates one when the constructor gets null, across four tabs: general
 * data, journals and general ledger accounts, the NAV technical user, and cash registers.
 * BetoltMezok copies the entity into the controls and the cash registers into a bound list of
 * copies, so nothing reaches the entity before saving. BtnMentes_Click checks the inputs in a
 * fixed order, stopping at the first error, then writes every field back, replaces the stored cash
 * registers with copies of the grid's rows and saves through KonverterContext. Combo box indexes
 * are cast to and from enum values, so the order of their items matters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Konverter.Core;
using Konverter.Entities;

namespace Konverter.Common.View
{
    /// <summary>
    /// Egy cég adatainak és a feladásokhoz tartozó beállításainak rögzítése, módosítása.
    /// </summary>
    public class CegForm : Form
    {
        private readonly Ceg ceg;
        /// <summary>
        /// True for a new company: the code field can only be edited then, and only then is the
        /// code checked for duplicates and the entity added to the database.
        /// </summary>
        private readonly bool ujCeg;

        private readonly TextBox tbxKod = new TextBox { Name = "tbxKod", MaxLength = 3 };
        private readonly TextBox tbxNev = new TextBox { Name = "tbxNev", MaxLength = 200, Width = 330 };
        /// <summary>
        /// The item order maps to KulsoProgramTipus values shifted by one: index 0 stands for enum
        /// value 1.
        /// </summary>
        private readonly ComboBox cbxKonyveloprogram = ListaMezo("cbxKonyveloprogram", "UJEGYKE", "WUJEGYKE", "UJEGYSZ", "UJVSZ");
        private readonly TextBox tbxKonyvtar = new TextBox { Name = "tbxKonyvtar", Width = 330 };
        /// <summary>
        /// Here and in the next two lists, the item index is used directly as the enum value, so
        /// the items must stay in the enum's order.
        /// </summary>
        private readonly ComboBox cbxAfaElszamolasMod = ListaMezo("cbxAfaElszamolasMod", "Normál", "Pénzforgalmi áfa", "Alanyi adómentes");
        private readonly CheckBox chkAfaaranyositas = new CheckBox { Name = "chkAfaaranyositas", Text = "Áfaarányosítás", AutoSize = true };
        private readonly ComboBox cbxKonyvelesFeladasMod = ListaMezo("cbxKonyvelesFeladasMod", "Kontírral", "Kontír nélkül",
            "Kimenő számlák kontír nélkül, bejövő számlák kontírral", "Bejövő számlák kontír nélkül, kimenő számlák kontírral");
        private readonly ComboBox cbxKpSzamlaKonyvelesMod = ListaMezo("cbxKpSzamlaKonyvelesMod", "Rögzítés analitikába és könyvelésbe",
            "Rögzítés csak vevő vagy szállító naplóra", "Rögzítés csak pénztár naplóra");
        private readonly TextBox tbxSzallitoNaplo = NaploMezo("tbxSzallitoNaplo");
        private readonly TextBox tbxDevizasSzallitoNaplo = NaploMezo("tbxDevizasSzallitoNaplo");
        private readonly TextBox tbxPenztarNaplo = NaploMezo("tbxPenztarNaplo");
        private readonly TextBox tbxVevoNaplo = NaploMezo("tbxVevoNaplo");
        private readonly TextBox tbxDevizasVevoNaplo = NaploMezo("tbxDevizasVevoNaplo");
        private readonly TextBox tbxSzallitokFokszam = FokszamMezo("tbxSzallitokFokszam");
        private readonly TextBox tbxBelfoldiDevizasSzallitokFokszam = FokszamMezo("tbxBelfoldiDevizasSzallitokFokszam");
        private readonly TextBox tbxLevonhatoAfaFokszam = FokszamMezo("tbxLevonhatoAfaFokszam");
        private readonly TextBox tbxPenztarFokszamBeSzla = FokszamMezo("tbxPenztarFokszamBeSzla");
        private readonly TextBox tbxKerekitesFokszam = FokszamMezo("tbxKerekitesFokszam");
        private readonly TextBox tbxAdoszam = new TextBox { Name = "tbxAdoszam", MaxLength = 8 };
        private readonly TextBox tbxTechnikaiFelhNev = new TextBox { Name = "tbxTechnikaiFelhNev", MaxLength = 15 };
        private readonly TextBox tbxJelszo = new TextBox { Name = "tbxJelszo", UseSystemPasswordChar = true, Width = 330 };
        private readonly TextBox tbxAlairokulcs = new TextBox { Name = "tbxAlairokulcs", Width = 330 };
        /// <summary>
        /// Rows are neither added nor deleted directly in the grid; the two buttons below change
        /// the bound list instead.
        /// </summary>
        private readonly DataGridView dgvPenztargepek = new DataGridView { Name = "dgvPenztargepek", Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        /// <summary>
        /// Holds copies of the company's cash registers, so edits reach the entity only through
        /// BtnMentes_Click.
        /// </summary>
        private readonly BindingList<PenztargepTorzs> penztargepek = new BindingList<PenztargepTorzs>();

        /// <summary>
        /// A pénztárgép-törzs oszlopai: a PenztargepTorzs tulajdonsága és a fejléc szövege.
        /// </summary>
        private static readonly (string tulajdonsag, string fejlec)[] PenztargepOszlopok =
        {
            (nameof(PenztargepTorzs.ApSzam), "AP szám"), (nameof(PenztargepTorzs.Naplo), "Napló"), (nameof(PenztargepTorzs.Gyujto), "Gyűjtő"),
            (nameof(PenztargepTorzs.PenztarFokszam), "Pénztár"), (nameof(PenztargepTorzs.KerekitesVesztesegFokszam), "Kerekítési veszteség"),
            (nameof(PenztargepTorzs.KerekitesNyeresegFokszam), "Kerekítési nyereség"), (nameof(PenztargepTorzs.BankkartyaFokszam), "Bankkártya"),
            (nameof(PenztargepTorzs.UtalvanyFokszam), "Utalvány"), (nameof(PenztargepTorzs.EgyebFokszam), "Egyéb"),
            (nameof(PenztargepTorzs.Arbevetel5Fokszam), "Árbevétel 5%"), (nameof(PenztargepTorzs.Arbevetel18Fokszam), "Árbevétel 18%"),
            (nameof(PenztargepTorzs.Arbevetel27Fokszam), "Árbevétel 27%"), (nameof(PenztargepTorzs.ArbevetelAjtFokszam), "Árbevétel AJT"),
            (nameof(PenztargepTorzs.ArbevetelTamFokszam), "Árbevétel TAM"), (nameof(PenztargepTorzs.Afa5Fokszam), "Áfa 5%"),
            (nameof(PenztargepTorzs.Afa18Fokszam), "Áfa 18%"), (nameof(PenztargepTorzs.Afak27Fokszam), "Áfa 27%"),
        };

        /// <param name="ceg">A módosítandó cég; null esetén új cég rögzítése.</param>
        public CegForm(Ceg ceg)
        {
            ujCeg = ceg == null;
            // A new company starts with the configured default accounts and the sample bank terms,
            // so the account fields are not empty on a first save.
            this.ceg = ceg ?? new Ceg
            {
                Konyveloprogram = KulsoProgramTipus.Ujegyke,
                SzallitokFokszam = Configurations.DOMESTIC_SUPPLIERS_IN_HUF_GLA,
                BelfoldiDevizasSzallitokFokszam = Configurations.DOMESTIC_SUPPLIERS_IN_FOREIGN_CURRENCY_GLA,
                LevonhatoAfaFokszam = Configurations.DEDUCTIBLE_VAT_OF_DOMESTIC_SERVICES_GLA,
                PenztarFokszamBeSzla = Configurations.CASH_GLA,
                RoundingDefferenceGLA = Configurations.ROUNDING_DEFFERENCE_GLA,
                BankiFeltetelek = Configurations.MintaBankiFeltetelek(),
            };

            Text = ujCeg ? "Új cég" : "Cég módosítása - " + this.ceg.Info;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(620, 520);

            var btnTalloz = new Button { Name = "btnTalloz", Text = "Tallózás...", AutoSize = true };
            btnTalloz.Click += BtnTalloz_Click;

            var lapok = new TabControl { Dock = DockStyle.Fill };
            lapok.TabPages.Add(UjLap("Általános",
                ("Kód:", tbxKod), ("Név:", tbxNev), ("Könyvelő program:", cbxKonyveloprogram),
                ("Könyvelési állomány mappája:", tbxKonyvtar), ("", btnTalloz),
                ("Áfa elszámolás módja:", cbxAfaElszamolasMod), ("", chkAfaaranyositas),
                ("Könyvelési feladás módja:", cbxKonyvelesFeladasMod), ("Készpénzes számlák könyvelése:", cbxKpSzamlaKonyvelesMod)));
            lapok.TabPages.Add(UjLap("Naplók és főkönyvi számok",
                ("Szállító napló:", tbxSzallitoNaplo), ("Devizás szállító napló:", tbxDevizasSzallitoNaplo), ("Pénztár napló:", tbxPenztarNaplo),
                ("Vevő napló:", tbxVevoNaplo), ("Devizás vevő napló:", tbxDevizasVevoNaplo),
                ("Belföldi szállítók:", tbxSzallitokFokszam), ("Belföldi devizás szállítók:", tbxBelfoldiDevizasSzallitokFokszam),
                ("Levonható áfa:", tbxLevonhatoAfaFokszam), ("Pénztár (bejövő számlák):", tbxPenztarFokszamBeSzla),
                ("Kerekítési különbözet:", tbxKerekitesFokszam)));
            lapok.TabPages.Add(UjLap("NAV technikai felhasználó",
                ("Adószám (8 számjegy):", tbxAdoszam), ("Felhasználónév:", tbxTechnikaiFelhNev), ("Jelszó:", tbxJelszo), ("XML aláírókulcs:", tbxAlairokulcs)));

            foreach (var (tulajdonsag, fejlec) in PenztargepOszlopok)
            {
                // Journal cells accept 1 character, AP number cells 20, and every general ledger
                // cell 8, matching FokszamMezo.
                dgvPenztargepek.Columns.Add(new DataGridViewTextBoxColumn { Name = tulajdonsag, DataPropertyName = tulajdonsag, HeaderText = fejlec, MaxInputLength = tulajdonsag == nameof(PenztargepTorzs.Naplo) ? 1 : tulajdonsag == nameof(PenztargepTorzs.ApSzam) ? 20 : 8 });
            }
            Urlap.KorlatozBevitelHosszat(dgvPenztargepek);
            dgvPenztargepek.DataSource = penztargepek;
            var btnUjPenztargep = new Button { Name = "btnUjPenztargep", Text = "Új pénztárgép", AutoSize = true };
            // A new row starts blank; saving rejects it until its AP number and journal are filled
            // in.
            btnUjPenztargep.Click += (s, e) => penztargepek.Add(new PenztargepTorzs());
            var btnPenztargepTorlese = new Button { Name = "btnPenztargepTorlese", Text = "Pénztárgép törlése", AutoSize = true };
            // Removing by row index relies on grid rows and list items being in the same order,
            // since the grid is bound directly to the list.
            btnPenztargepTorlese.Click += (s, e) => { if (dgvPenztargepek.CurrentRow != null) { penztargepek.RemoveAt(dgvPenztargepek.CurrentRow.Index); } };
            var penztargepGombok = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            penztargepGombok.Controls.AddRange(new Control[] { btnUjPenztargep, btnPenztargepTorlese });
            var penztargepLap = new TabPage("Pénztárgépek");
            penztargepLap.Controls.Add(dgvPenztargepek);
            penztargepLap.Controls.Add(penztargepGombok);
            lapok.TabPages.Add(penztargepLap);

            var btnMentes = new Button { Name = "btnMentes", Text = "Mentés", AutoSize = true };
            btnMentes.Click += BtnMentes_Click;
            var btnMegse = new Button { Name = "btnMegse", Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            var gombok = Urlap.GombSor(btnMegse, btnMentes);
            CancelButton = btnMegse;

            Controls.Add(lapok);
            Controls.Add(gombok);

            // Called last, once every control exists and the grid is bound to the list it fills.
            BetoltMezok();
        }

        private static ComboBox ListaMezo(string nev, params string[] elemek)
        {
            var comboBox = new ComboBox { Name = nev, DropDownStyle = ComboBoxStyle.DropDownList, Width = 330 };
            comboBox.Items.AddRange(elemek);
            return comboBox;
        }

        private static TextBox NaploMezo(string nev) => new TextBox { Name = nev, MaxLength = 1, Width = 30, CharacterCasing = CharacterCasing.Upper };

        private static TextBox FokszamMezo(string nev) => new TextBox { Name = nev, MaxLength = 8, Width = 100 };

        private static TabPage UjLap(string cim, params (string felirat, Control mezo)[] sorok)
        {
            // Adding controls without a position fills the two columns row by row, so each label
            // lands beside its field; an empty label text puts a lone control, such as the browse
            // button, in the field column.
            var tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var (felirat, mezo) in sorok)
            {
                tabla.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tabla.Controls.Add(new Label { Text = felirat, AutoSize = true, Anchor = AnchorStyles.Left });
                tabla.Controls.Add(mezo);
            }
            // Az utolsó, üres sor kapja a maradék helyet, így a mezők felül maradnak.
            tabla.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tabla.Controls.Add(new Label());
            var lap = new TabPage(cim);
            lap.Controls.Add(tabla);
            return lap;
        }

        private void BtnTalloz_Click(object sender, EventArgs e)
        {
            using (var folderBrowserDialog = new FolderBrowserDialog { SelectedPath = tbxKonyvtar.Text })
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK) { tbxKonyvtar.Text = folderBrowserDialog.SelectedPath; }
            }
        }

        private void BetoltMezok()
        {
            tbxKod.Text = ceg.Id;
            tbxKod.Enabled = ujCeg;
            tbxNev.Text = ceg.Nev;
            // Maps the enum to the list index by subtracting one and clamps values below 1 to
            // index 0; for example, value 1 gives index 0, and value 0 also gives index 0, which
            // saving then stores as 1.
            cbxKonyveloprogram.SelectedIndex = Math.Max(0, (int)ceg.Konyveloprogram - 1);
            tbxKonyvtar.Text = ceg.KonyvelesiAllomanyEleresiUtvonala;
            cbxAfaElszamolasMod.SelectedIndex = (int)ceg.AfaElszamolasMod;
            chkAfaaranyositas.Checked = ceg.Afaaranyositas;
            cbxKonyvelesFeladasMod.SelectedIndex = (int)ceg.KonyvelesFeladasMod;
            cbxKpSzamlaKonyvelesMod.SelectedIndex = (int)ceg.KpSzamlaKonyvelesMod;
            tbxSzallitoNaplo.Text = ceg.SzallitoNaplo;
            tbxDevizasSzallitoNaplo.Text = ceg.DevizasSzallitoNaplo;
            tbxPenztarNaplo.Text = ceg.PenztarNaplo;
            tbxVevoNaplo.Text = ceg.VevoNaplo;
            tbxDevizasVevoNaplo.Text = ceg.DevizasVevoNaplo;
            tbxSzallitokFokszam.Text = ceg.SzallitokFokszam;
            tbxBelfoldiDevizasSzallitokFokszam.Text = ceg.BelfoldiDevizasSzallitokFokszam;
            tbxLevonhatoAfaFokszam.Text = ceg.LevonhatoAfaFokszam;
            tbxPenztarFokszamBeSzla.Text = ceg.PenztarFokszamBeSzla;
            tbxKerekitesFokszam.Text = ceg.RoundingDefferenceGLA;
            tbxAdoszam.Text = ceg.TaxpayerId;
            tbxTechnikaiFelhNev.Text = ceg.TechnikaiFelhNev;
            // Undoes the 0-to-'Á' substitution made when saving before passing the value back
            // through EncryptOrDecrypt; an empty stored value shows an empty field.
            tbxJelszo.Text = string.IsNullOrEmpty(ceg.TechnikaiFelhJelszo) ? string.Empty : Segedprogramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo.Replace('Á', (char)0));
            tbxAlairokulcs.Text = ceg.Alairokulcs;
            // A rács másolatokat szerkeszt, így a Mégse nem módosítja a tárolt pénztárgépeket.
            foreach (var penztargep in ceg.PenztargepTorzsek) { penztargepek.Add(Masol(penztargep)); }
        }

        /// <summary>
        /// Copies only the properties listed in PenztargepOszlopok, by reflection; any other
        /// property of the source is left at its default in the copy.
        /// </summary>
        private static PenztargepTorzs Masol(PenztargepTorzs forras)
        {
            var masolat = new PenztargepTorzs();
            foreach (var (tulajdonsag, _) in PenztargepOszlopok)
            {
                // The names come from nameof, so GetProperty always finds the property.
                var property = typeof(PenztargepTorzs).GetProperty(tulajdonsag);
                property.SetValue(masolat, property.GetValue(forras));
            }
            return masolat;
        }

        private void BtnMentes_Click(object sender, EventArgs e)
        {
            // Checks run in this order and stop at the first failure: code, duplicate code for a
            // new company, name, journals, cash-register AP numbers and journals, then duplicate
            // AP numbers.
            var kod = tbxKod.Text.Trim();
            if (string.IsNullOrEmpty(kod))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Adja meg a cég kódját!");
                return;
            }
            var db = KonverterContext.GetDb();
            // Only a new company is checked against stored codes; an existing company's code field
            // is disabled, so its code stays the same.
            if (ujCeg && db.Cegek.Any(c => c.Id == kod))
            {
                Segedprogramok.MegjelenitErrorMsgBox("A(z) " + kod + " kódú cég már szerepel az adatbázisban!");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbxNev.Text))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Adja meg a cég nevét!");
                return;
            }
            // An empty journal is allowed; only a non-empty one has to pass ErvenyesNaplokod.
            var hibasNaplo = new[] { tbxSzallitoNaplo, tbxDevizasSzallitoNaplo, tbxPenztarNaplo, tbxVevoNaplo, tbxDevizasVevoNaplo }.FirstOrDefault(t => t.Text.Length > 0 && !Segedprogramok.ErvenyesNaplokod(t.Text));
            if (hibasNaplo != null)
            {
                Segedprogramok.MegjelenitErrorMsgBox("Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
                return;
            }

            // Unlike the company journals, a cash register's journal is passed to ErvenyesNaplokod
            // even when empty, and an empty AP number is rejected.
            var hibasPenztargep = penztargepek.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.ApSzam) || !Segedprogramok.ErvenyesNaplokod(p.Naplo));
            if (hibasPenztargep != null)
            {
                Segedprogramok.MegjelenitErrorMsgBox("A pénztárgépek AP számát és naplóját (szám vagy az ABC nagy betűje) meg kell adni!");
                return;
            }
            // The earlier check has excluded null AP numbers, so Trim is safe; because AP numbers
            // are trimmed before grouping, "12 " and "12" count as the same number.
            if (penztargepek.GroupBy(p => p.ApSzam.Trim()).Any(g => g.Count() > 1))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Egy AP szám csak egyszer szerepelhet a pénztárgépek között!");
                return;
            }

            ceg.Id = kod;
            ceg.Nev = tbxNev.Text.Trim();
            // Adds back the offset taken off when loading: index 0 is stored as enum value 1.
            ceg.Konyveloprogram = (KulsoProgramTipus)(cbxKonyveloprogram.SelectedIndex + 1);
            ceg.KonyvelesiAllomanyEleresiUtvonala = tbxKonyvtar.Text.Trim();
            ceg.AfaElszamolasMod = (AfaElszamolasMod)cbxAfaElszamolasMod.SelectedIndex;
            ceg.Afaaranyositas = chkAfaaranyositas.Checked;
            ceg.KonyvelesFeladasMod = (KonyvelesFeladasMod)cbxKonyvelesFeladasMod.SelectedIndex;
            ceg.KpSzamlaKonyvelesMod = (KeszpenzesSzamlaKonyvelesMod)cbxKpSzamlaKonyvelesMod.SelectedIndex;
            ceg.SzallitoNaplo = tbxSzallitoNaplo.Text;
            ceg.DevizasSzallitoNaplo = tbxDevizasSzallitoNaplo.Text;
            ceg.PenztarNaplo = tbxPenztarNaplo.Text;
            ceg.VevoNaplo = tbxVevoNaplo.Text;
            ceg.DevizasVevoNaplo = tbxDevizasVevoNaplo.Text;
            ceg.SzallitokFokszam = tbxSzallitokFokszam.Text.Trim();
            ceg.BelfoldiDevizasSzallitokFokszam = tbxBelfoldiDevizasSzallitokFokszam.Text.Trim();
            ceg.LevonhatoAfaFokszam = tbxLevonhatoAfaFokszam.Text.Trim();
            ceg.PenztarFokszamBeSzla = tbxPenztarFokszamBeSzla.Text.Trim();
            ceg.RoundingDefferenceGLA = tbxKerekitesFokszam.Text.Trim();
            ceg.TaxpayerId = tbxAdoszam.Text.Trim();
            ceg.TechnikaiFelhNev = tbxTechnikaiFelhNev.Text.Trim();
            // A kódolt jelszó 0 karaktereit 'Á' helyettesíti (NavOnlineSzamla3KeresFactory ezt fejti vissza).
            ceg.TechnikaiFelhJelszo = Segedprogramok.EncryptOrDecrypt(tbxJelszo.Text).Replace((char)0, 'Á');
            ceg.Alairokulcs = tbxAlairokulcs.Text.Trim();

            if (ujCeg) { db.Cegek.Add(ceg); }
            // ToList takes a snapshot so the removal does not change the collection while it is
            // being enumerated; together with the loop below, this replaces the stored cash
            // registers with the grid's current rows.
            db.PenztargepTorzsek.RemoveRange(ceg.PenztargepTorzsek.ToList());
            foreach (var penztargep in penztargepek)
            {
                // The trim is also written into the grid's own copy, so a later save in the same
                // session sees the trimmed value.
                penztargep.ApSzam = penztargep.ApSzam.Trim();
                // A further copy is stored, so the objects bound to the grid are never the ones
                // added to the database.
                ceg.PenztargepTorzsek.Add(Masol(penztargep));
            }
            db.SaveChanges();
            // DialogResult is set only after SaveChanges returns, so the form closes with OK only
            // after a successful save.
            DialogResult = DialogResult.OK;
        }
    }
}
