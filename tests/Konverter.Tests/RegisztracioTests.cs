/*
 * Checks registration against a fresh database. A too-short tax number yields no request and a
 * message, while a well-formed one yields a 128-byte request. Loading an unreadable licence file
 * leaves the program in the free demo state, with the main window title unchanged.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Konverter.Common.View;
using Xunit;

namespace Konverter.Tests
{
    public class RegisztracioTests
    {
        [Fact]
        public void Regisztracio_AKerelemElkeszulDeALicencNemOlvashatoBe()
        {
            Ui.UjAdatbazis();
            var licencFajl = Path.GetTempFileName();
            // 128 bytes with the values 0 to 127, a file that must not load as a licence.
            File.WriteAllBytes(licencFajl, Enumerable.Range(0, 128).Select(i => (byte)i).ToArray());
            Ui.Futtat(ui =>
            {
                using (var foForm = new KonverterForm())
                using (var form = new RegisztracioForm(foForm))
                {
                    form.Show();
                    Ui.Vezerlo<TextBox>(form, "tbxNev").Text = "Próba Kft";
                    Ui.Vezerlo<TextBox>(form, "tbxAdoszam").Text = "1234567";
                    Assert.Null(form.KeszitKerelem());
                    Assert.StartsWith("Az adószám 11 számjegyből áll", ui.Uzenetek.Last());

                    // The hyphenated form carries 11 digits and is accepted.
                    Ui.Vezerlo<TextBox>(form, "tbxAdoszam").Text = "12345678-1-12";
                    Assert.Equal(128, form.KeszitKerelem().Length);

                    form.BetoltLicencFajl(licencFajl);
                    Assert.StartsWith("A licencfájl nem olvasható be", ui.Uzenetek.Last());
                    Assert.Equal("Konverter", foForm.Text);
                }
            });
            // Checked after the UI run: the failed load kept the free version and the demo owner.
            Assert.Equal(ProgramVerzio.FREE, Program.PROGRAM_VERZIO);
            Assert.Equal("Demó", Program.programTulajdonos.Nev);
        }
    }
}
