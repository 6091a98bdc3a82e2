/*
 * Tests the base module form. It opens with a 16×16 icon and an image list, and it keeps window
 * bounds and sort column across closing and reopening an installed module. It also passes the
 * contractor context, parameter and export data to the module's overrides.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelroTro.ModulBazowy.Testy
{
    public class FmModulBazowyTests
    {
        /// <summary>
        /// Mirrors the host program: the description goes into Tag before Show. Manual placement
        /// lets the form use restored bounds instead of a position Windows picks, and DoEvents
        /// processes pending window messages before the test continues.
        /// </summary>
        private static FmModulBazowy Otworz(CLModulInfo modul)
        {
            FmModulBazowy forma = modul.CreateInstance();
            forma.Tag = modul;
            forma.StartPosition = FormStartPosition.Manual;
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        [Fact]
        public void FmModulBazowy_OtwieraSieZIkonaIObrazamiModulow()
        {
            using (FmModulBazowy forma = new FmModulBazowy())
            {
                forma.Show();

                Assert.True(forma.Visible);
                Assert.Equal(new Size(16, 16), forma.Icon.Size);
                // The image list holds 24 images, each looked up by a key.
                Assert.Equal(24, forma.ListaIkon.Count);
                Assert.Equal(new Size(16, 16), forma.ListaIkon["BaseLinker"].Size);
            }
        }

        [Fact]
        public void Zamkniecie_ZapamietujePolozenieIKolumneSortowania()
        {
            Pomoc.NowyFolder();
            FmModulBazowy forma = Otworz(Pomoc.Zainstaluj());
            forma.Bounds = new Rectangle(40, 50, 320, 240);
            forma.KolumnaSort = 3;
            forma.Close();
            // The description is reloaded from disk, which proves that closing wrote bounds and
            // sort column to the file, not just kept them in memory.
            forma = Otworz(CLModulInfo.LoadZainstalowane().Single());
            Assert.Equal(new Rectangle(40, 50, 320, 240), forma.Bounds);
            Assert.Equal(3, forma.KolumnaSort);
            forma.Close();
        }

        [Fact]
        public void MetodyModulu_WolajaSwojeOdpowiednikiWModule()
        {
            FmModulBazowy forma = new CLModulInfo(Pomoc.PlikModulu).CreateInstance();
            ListBox lista = forma.Controls.OfType<ListBox>().Single();
            forma.ExportDane = new List<DataSet> { new DataSet() };
            forma.Show();

            // With contractor 7 and code "ABC", the title becomes name + " - " + code, and
            // WypelnijListe adds "Kontrahent: 7".
            forma.UstawKontekstKontrahenta(7, "ABC");
            forma.ParametrModulu = "filia";

            Assert.Equal("Przyklad - ABC", forma.Text);
            // The order shows that the contractor line was added before the parameter line.
            Assert.Equal(new[] { "Kontrahent: 7", "Parametr: filia" }, lista.Items.Cast<string>());
            Assert.Same(forma.ExportDane, forma.DajDaneExportu());
            // The test expects this call to dispose the form.
            forma.ZmienionoAktualnieWybranaFilie();
            Assert.True(forma.IsDisposed);
        }
    }
}
