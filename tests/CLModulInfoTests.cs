/*
 * Tests installed-module descriptions. Each test first calls Pomoc.NowyFolder, which points the
 * static description folder at an empty temporary folder, so it sees no files from other tests.
 * The tests install the sample module DLL and check the saved XML fields, the static Changed
 * event, and how LoadZainstalowane filters and orders files. They also check that CreateInstance
 * builds forms from a DLL.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelroTro.ModulBazowy.Testy
{
    /// <summary>
    /// Moduł bez nazwy: biblioteka testów służy za plik takiego modułu
    /// </summary>
    public class FmBezNazwy : FmModulBazowy
    {
    }

    public class CLModulInfoTests
    {
        [Fact]
        public void Save_InstalujeModulZPlikuDll()
        {
            Pomoc.NowyFolder();
            object zmieniony = null;
            // The handler records the sender; it is removed in finally, so later tests do not run
            // into this static subscription.
            EventHandler<EventArgs> obsluga = (s, e) => zmieniony = s;
            CLModulInfo.Changed += obsluga;
            CLModulInfo modul;
            try
            {
                modul = Pomoc.Zainstaluj();
            }
            finally
            {
                CLModulInfo.Changed -= obsluga;
            }

            // Save raises Changed with the saved description itself as sender.
            Assert.Same(modul, zmieniony);
            Assert.Same(modul, CLModuly.ListaModulow["Przyklad"]);
            // The saved file is named after the description's ID plus ".xml" in _Folder.
            CLModulInfo zapisany = CLModulInfo.Load(CLModulInfo._Folder + modul.ID + ".xml");
            // The expected values are the ones set in the FmPrzyklad constructor; NazwaPliku is
            // the DLL path passed in.
            Assert.Equal(new object[] { "Przyklad", "Moduł przykładowy", "1.0", "Menu", true, "PRZ", Keys.Control | Keys.P, Pomoc.PlikModulu },
                new object[] { zapisany.NazwaModulu, zapisany.Opis, zapisany.Wersja, zapisany.TypModulu, zapisany.Instalacja, zapisany.Kod, zapisany.SkrotKlawiszowy, zapisany.NazwaPliku });
            Assert.Equal(new Size(16, 16), zapisany.Ikona.Size);
        }

        [Fact]
        public void Save_ModulBezNazwyNieJestZapisywany()
        {
            Pomoc.NowyFolder();
            // FmBezNazwy sets no name, and the test library's own DLL serves as its module file.
            new CLModulInfo(typeof(FmBezNazwy).Assembly.Location).Save();
            // The folder may not even be created, so its existence is checked before listing
            // files.
            Assert.False(Directory.Exists(CLModulInfo._Folder) && Directory.GetFiles(CLModulInfo._Folder).Any());
        }

        [Fact]
        public void LoadZainstalowane_JedenOpisNaNazwePosortowane()
        {
            Pomoc.NowyFolder();
            CLModulInfo przyklad = Pomoc.Zainstaluj();
            // The setup adds a second valid description, two copies of Przyklad under other file
            // names (one of them Ustawienia.xml), and a truncated XML file.
            new CLModulInfo { NazwaModulu = "Abc" }.Save();
            File.Copy(CLModulInfo._Folder + przyklad.ID + ".xml", CLModulInfo._Folder + "kopia.xml");
            File.Copy(CLModulInfo._Folder + przyklad.ID + ".xml", CLModulInfo._Folder + "Ustawienia.xml");
            File.WriteAllText(CLModulInfo._Folder + "zly.xml", "<CLModulInfo><Nazwa>");

            // The copies give no further Przyklad entry, the broken file is skipped without an
            // exception, and names come sorted, so Abc comes before Przyklad.
            Assert.Equal(new[] { "Abc", "Przyklad" }, CLModulInfo.LoadZainstalowane().Select(m => m.NazwaModulu));
            // Load returns null for both malformed and missing files instead of throwing.
            Assert.Null(CLModulInfo.Load(CLModulInfo._Folder + "zly.xml"));
            Assert.Null(CLModulInfo.Load(CLModulInfo._Folder + "brak.xml"));
        }

        [Fact]
        public void Delete_UsuwaOpisModulu()
        {
            Pomoc.NowyFolder();
            CLModulInfo modul = Pomoc.Zainstaluj();
            int zmiany = 0;
            EventHandler<EventArgs> obsluga = (s, e) => zmiany++;
            CLModulInfo.Changed += obsluga;
            try
            {
                modul.Delete();
            }
            finally
            {
                CLModulInfo.Changed -= obsluga;
            }

            // Delete raises Changed exactly once.
            Assert.Equal(1, zmiany);
            Assert.Empty(CLModulInfo.LoadZainstalowane());
        }

        [Fact]
        public void CreateInstance_TworzyFormatkiModulu()
        {
            // No saved description is needed: CreateInstance works straight from the DLL path.
            CLModulInfo modul = new CLModulInfo(Pomoc.PlikModulu);

            using (FmModulBazowy forma = modul.CreateInstance())
                Assert.Equal("Przyklad", forma.Nazwa);
            using (FmModulBazowy forma = modul.CreateInstance("parametr"))
                Assert.Equal("parametr", forma.ParametrModulu);
            // This overload names the form class to create and the type to return.
            using (Form forma = modul.CreateInstance<Form>("FmPrzyklad", "parametr"))
                Assert.Equal("Przyklad", forma.Text);

            // A nonexistent DLL makes every overload return null rather than throw.
            CLModulInfo brak = new CLModulInfo("brak.dll");
            Assert.Null(brak.CreateInstance());
            Assert.Null(brak.CreateInstance("parametr"));
            Assert.Null(brak.CreateInstance<Form>("FmPrzyklad"));
        }
    }
}
