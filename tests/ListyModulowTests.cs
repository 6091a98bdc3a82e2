/*
 * Tests module lists. CLModuly keeps one entry per module name, CLWersjaDemo returns a fixed list
 * in the server's row format, and CLModulDll deletes a given file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SelroTro.ModulBazowy.Testy
{
    public class ListyModulowTests
    {
        [Fact]
        public void DodajModulDoListy_JedenWpisNaNazwe()
        {
            // The static list is cleared first, so entries left by other tests do not change the
            // count.
            CLModuly.ListaModulow = null;
            CLModuly moduly = new CLModuly();
            CLModulInfo pierwszy = new CLModulInfo { NazwaModulu = "Kasa" };
            moduly.DodajModulDoListy(pierwszy);
            // A second "Kasa" is ignored, and the first object stays under that name.
            moduly.DodajModulDoListy(new CLModulInfo { NazwaModulu = "Kasa" });
            moduly.DodajModulDoListy(new CLModulInfo { NazwaModulu = "Rotacja" });

            Assert.Equal(2, CLModuly.ListaModulow.Count);
            Assert.Same(pierwszy, CLModuly.ListaModulow["Kasa"]);
        }

        [Fact]
        public void DajListaModulow_WierszeWFormacieListySerwera()
        {
            string[] lista = CLWersjaDemo.DajListaModulow();

            // Fifteen rows, each with six '|'-separated fields as in
            // Nazwa|Opis|Wersja|Plik|Typ|Instalacja.
            Assert.Equal(15, lista.Length);
            Assert.All(lista, wiersz => Assert.Equal(6, wiersz.Split('|').Length));
            // bool.Parse throws on anything but true or false, which fails the test.
            Assert.All(lista, wiersz => bool.Parse(wiersz.Split('|')[5]));
        }

        [Fact]
        public void usunPlik_UsuwaPlik()
        {
            // NowyFolder is used here only to get a fresh empty folder.
            string plik = Path.Combine(Pomoc.NowyFolder(), "stary.dll");
            File.WriteAllText(plik, "x");

            new CLModulDll().usunPlik(plik);

            Assert.False(File.Exists(plik));
        }
    }
}
