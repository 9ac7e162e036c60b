/*
 * Edits copies of the company's bank conditions. The constructor copies each saved condition, in
 * Id order, into a BindingList bound to the grid, and the add and delete buttons change only that
 * list. Saving requires a value and a ledger number on every condition. It then removes all saved
 * conditions, adds the edited ones to the company and commits both with one SaveChanges. The enum
 * columns use ListaCella, which converts between enum values and their display names itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;
using Konverter.Entities;

namespace Konverter.Bank.View
{
    /// <summary>
    /// A cég banki feltételeinek listája: új feltétel, módosítás és törlés a rácsban, mentés a Feltetelek táblába.
    /// </summary>
    public class BankiFeltetelekForm : Form
    {
        private readonly Ceg ceg;
        /// <summary>
        /// AutoGenerateColumns is false, so only the six columns defined below appear.
        /// </summary>
        private readonly DataGridView dgvFeltetelek = new DataGridView { Name = "dgvFeltetelek", Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        /// <summary>
        /// Holds copies, so edits and deletions do not touch the company's entities until saving.
        /// </summary>
        private readonly BindingList<BankiFeltetel> feltetelek = new BindingList<BankiFeltetel>();

        public BankiFeltetelekForm(Ceg ceg)
        {
            this.ceg = ceg;
            Text = "Banki feltételek - " + ceg.Info;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(900, 450);

            dgvFeltetelek.Columns.Add(ListaOszlop(nameof(BankiFeltetel.ColumnType), "Oszlop", (BankiFeltetelOszlopTipus.PARTNER_NEVE, "Partner neve"),
                (BankiFeltetelOszlopTipus.KOZLEMENY, "Közlemény"), (BankiFeltetelOszlopTipus.BANKSZAMLASZAM, "Bankszámlaszám"), (BankiFeltetelOszlopTipus.SZOVEG, "Szöveg")));
            dgvFeltetelek.Columns.Add(ListaOszlop(nameof(BankiFeltetel.Action), "Művelet", (MuveletTipus.Tartalmazza, "tartalmazza"),
                (MuveletTipus.Egyenlo, "egyenlő"), (MuveletTipus.Kezdete, "kezdete"), (MuveletTipus.Vege, "vége")));
            dgvFeltetelek.Columns.Add(ListaOszlop(nameof(BankiFeltetel.TransactionType), "Tranzakció", (TranzakcioTipus.Jovarias, "jóváírás"), (TranzakcioTipus.Terheles, "terhelés")));
            dgvFeltetelek.Columns.Add(new DataGridViewTextBoxColumn { Name = nameof(BankiFeltetel.Value), DataPropertyName = nameof(BankiFeltetel.Value), HeaderText = "Érték", MaxInputLength = 100, Width = 220 });
            dgvFeltetelek.Columns.Add(new DataGridViewTextBoxColumn { Name = nameof(BankiFeltetel.LedgerAccount), DataPropertyName = nameof(BankiFeltetel.LedgerAccount), HeaderText = "Főkönyvi szám", MaxInputLength = 8 });
            dgvFeltetelek.Columns.Add(new DataGridViewTextBoxColumn { Name = nameof(BankiFeltetel.ReplacementText), DataPropertyName = nameof(BankiFeltetel.ReplacementText), HeaderText = "Helyettesítő szöveg", MaxInputLength = 40, Width = 220 });
            Urlap.KorlatozBevitelHosszat(dgvFeltetelek);
            // Uses the same Id order the grid view uses for matching, so rows appear in the order
            // in which they are tried.
            foreach (var feltetel in ceg.BankiFeltetelek.OrderBy(f => f.Id))
            {
                // The copy takes only the six properties this dialog edits.
                feltetelek.Add(new BankiFeltetel { ColumnType = feltetel.ColumnType, Action = feltetel.Action, TransactionType = feltetel.TransactionType, Value = feltetel.Value, LedgerAccount = feltetel.LedgerAccount, ReplacementText = feltetel.ReplacementText });
            }
            dgvFeltetelek.DataSource = feltetelek;

            var btnUj = new Button { Name = "btnUj", Text = "Új feltétel", AutoSize = true };
            // New conditions default to debit; the other properties keep their defaults.
            btnUj.Click += (s, e) => feltetelek.Add(new BankiFeltetel { TransactionType = TranzakcioTipus.Terheles });
            var btnTorles = new Button { Name = "btnTorles", Text = "Törlés", AutoSize = true };
            // Deletes by the current row's index, which equals the list index because the
            // BindingList is bound directly and does not sort.
            btnTorles.Click += (s, e) => { if (dgvFeltetelek.CurrentRow != null) { feltetelek.RemoveAt(dgvFeltetelek.CurrentRow.Index); } };
            var btnMentes = new Button { Name = "btnMentes", Text = "Mentés", AutoSize = true };
            btnMentes.Click += BtnMentes_Click;
            // Cancel closes the dialog through its DialogResult without saving.
            var btnMegse = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            var gombok = Urlap.GombSor(btnMegse, btnMentes, btnTorles, btnUj);
            Controls.Add(dgvFeltetelek);
            Controls.Add(gombok);
            CancelButton = btnMegse;
        }

        /// <summary>
        /// Builds a dropdown column bound to one property, with value and display-name pairs as its
        /// items; ValueType tells the grid that the cell holds a T.
        /// </summary>
        private static DataGridViewComboBoxColumn ListaOszlop<T>(string tulajdonsag, string fejlec, params (T ertek, string nev)[] elemek)
        {
            return new DataGridViewComboBoxColumn
            {
                Name = tulajdonsag, DataPropertyName = tulajdonsag, HeaderText = fejlec, ValueType = typeof(T), CellTemplate = new ListaCella<T>(),
                DataSource = elemek.Select(e => new KeyValuePair<T, string>(e.ertek, e.nev)).ToList(), ValueMember = "Key", DisplayMember = "Value"
            };
        }

        /// <summary>
        /// Lenyíló cella, amely maga váltja a felsorolás értékét a magyar nevére és vissza: Mono a
        /// ValueMember és DisplayMember párost a cellában nem használja (a nyers nevet mutatná, a
        /// választott nevet pedig a felsorolás típusára próbálná alakítani).
        /// </summary>
        private class ListaCella<T> : DataGridViewComboBoxCell
        {
            /// <summary>
            /// The pair list that ListaOszlop set as the column's data source.
            /// </summary>
            private IEnumerable<KeyValuePair<T, string>> Elemek => (IEnumerable<KeyValuePair<T, string>>)DataSource;

            /// <summary>
            /// A value of type T is shown by its display name; anything else, such as a null cell,
            /// goes to the base formatting. A T value missing from the list makes First throw.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                => value is T ertek ? Elemek.First(e => e.Key.Equals(ertek)).Value : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

            /// <summary>
            /// Turns a chosen display name back into its value, for example egyenlő into
            /// MuveletTipus.Egyenlo; an unknown or null text makes First throw.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
                => Elemek.First(e => e.Value == (string)formattedValue).Key;

            /// <summary>
            /// After the base sets up the editing combo box, the selection is set by the position
            /// of the shown name, so the dropdown opens on the current value; if the name is not
            /// found, the index is -1 and nothing is selected.
            /// </summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ((ComboBox)DataGridView.EditingControl).SelectedIndex = Elemek.Select(e => e.Value).ToList().IndexOf((string)initialFormattedValue);
            }
        }

        private void BtnMentes_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so its value is both checked and saved.
            dgvFeltetelek.EndEdit();
            // A value or ledger number that is empty or only whitespace counts as missing, and
            // then nothing is saved.
            if (feltetelek.Any(f => string.IsNullOrWhiteSpace(f.Value) || string.IsNullOrWhiteSpace(f.LedgerAccount)))
            {
                Segedprogramok.MegjelenitErrorMsgBox("Minden feltételhez adja meg az értéket és a főkönyvi számot!");
                return;
            }
            var db = KonverterContext.GetDb();
            // Removes every saved condition, then adds back every item from the edited list.
            db.BankiFeltetelek.RemoveRange(ceg.BankiFeltetelek.ToList());
            // Items are added through the company's own collection, so they belong to this
            // company.
            foreach (var feltetel in feltetelek) { ceg.BankiFeltetelek.Add(feltetel); }
            db.SaveChanges();
            // Setting DialogResult closes the modal dialog with OK, and the grid view then applies
            // the conditions again to its table.
            DialogResult = DialogResult.OK;
        }
    }
}
