/*
 * Tests the module tasks that call the web service, against a local server that xUnit starts in
 * the constructor and stops in Dispose around each test. The served folder holds a two-row module
 * list but only Alfa.dll, so Zeta is listed without a file. Pomoc.Komunikat runs each call while
 * closing any message box, then returns its text. This lets a test check both the returned path
 * and the message for these cases: success, missing file, write error and no server.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.WSModuly;
using Xunit;

namespace SelroTro.ModulBazowy.Testy
{
    /// <summary>
    /// Zadania korzystające z usługi WSModuly, przez zastępczy serwer na 127.0.0.1
    /// </summary>
    public class WSModulyTests : IDisposable
    {
        /// <summary>
        /// NowyFolder also makes this folder's Ustawienia subfolder the description folder.
        /// </summary>
        private readonly string _Serwowany = Pomoc.NowyFolder();
        private readonly SerwerWSModuly _Serwer;

        public WSModulyTests()
        {
            // The rows are in reverse name order, with lowercase booleans.
            File.WriteAllLines(Path.Combine(_Serwowany, SerwerWSModuly.PlikListy), new[]
            {
                "Zeta|Opis Z|2.0|Zeta.dll|Menu|true",
                "Alfa|Opis A|1.0|Alfa.dll|Inne|false"
            });
            File.WriteAllText(Path.Combine(_Serwowany, "Alfa.dll"), "alfa");
            _Serwer = new SerwerWSModuly(_Serwowany);
            _Serwer.Start();
        }

        public void Dispose()
        {
            _Serwer.Stop();
        }

        [Fact]
        public void LoadAll_ModulySerweraPosortowane()
        {
            CLModulInfo[] moduly = CLModulInfo.LoadAll(0).ToArray();

            // LoadAll sorts by name and parses Instalacja as a bool, which prints as True or
            // False.
            Assert.Equal(new[] { "Alfa|Opis A|1.0|Alfa.dll|Inne|False", "Zeta|Opis Z|2.0|Zeta.dll|Menu|True" },
                moduly.Select(m => string.Join("|", m.NazwaModulu, m.Opis, m.Wersja, m.NazwaPliku, m.TypModulu, m.Instalacja)));
        }

        [Fact]
        public void pobierzPlik_ZapisujePlikWFolderzeProgramu()
        {
            string sciezka = null;
            // Only the file name counts: the file is fetched by name and saved in the startup
            // folder. No message box means a null text.
            Assert.Null(Pomoc.Komunikat(() => sciezka = new CLModulDll().pobierzPlik(new CLModulInfo("C:\\Moduly\\Alfa.dll"), 0)));
            try
            {
                Assert.Equal(Application.StartupPath + "\\Alfa.dll", sciezka);
                Assert.Equal("alfa", File.ReadAllText(sciezka));
            }
            finally
            {
                // The download lands in the test runner's startup folder, so it is removed.
                File.Delete(sciezka);
            }
        }

        [Fact]
        public void pobierzPlik_BrakPlikuNaSerwerze()
        {
            string sciezka = "";
            // Zeta is listed but has no file, so the server sends no result and the client gets
            // null. The call shows a message naming the module and returns null.
            string komunikat = Pomoc.Komunikat(() => sciezka = new CLModulDll().pobierzPlik(new CLModulInfo("Zeta.dll") { NazwaModulu = "Zeta" }, 0));

            Assert.Null(sciezka);
            Assert.Equal("Błąd pobierania modułu 'Zeta' lub brak pliku.", komunikat);
        }

        [Fact]
        public void pobierzPlik_BladZapisuPliku()
        {
            string sciezka = "";
            // A directory with the target file's name makes writing fail.
            Directory.CreateDirectory(Application.StartupPath + "\\Alfa.dll");
            try
            {
                Assert.StartsWith("Błąd zapisu pliku Alfa.dll \n", Pomoc.Komunikat(() => sciezka = new CLModulDll().pobierzPlik(new CLModulInfo("Alfa.dll"), 0)));
                Assert.Null(sciezka);
            }
            finally
            {
                Directory.Delete(Application.StartupPath + "\\Alfa.dll");
            }
        }

        [Fact]
        public void PobierzPlikiZalezneProjektu_ZapisujePlikiStaryJakoUkrytyTmp()
        {
            string katalog = Environment.CurrentDirectory;
            // PobierzPlikiZalezneProjektu works with relative file names, so the current directory
            // is switched to a fresh folder and restored in finally.
            Environment.CurrentDirectory = Pomoc.NowyFolder();
            try
            {
                File.WriteAllText("Alfa.dll", "stara");
                using (FmModulBazowy forma = new FmModulBazowy())
                    Assert.Null(Pomoc.Komunikat(() => forma.PobierzPlikiZalezneProjektu(new[] { "Alfa.dll" })));

                // The downloaded content replaces the file, and the old content is kept in
                // Alfa.dll.tmp.
                Assert.Equal("alfa", File.ReadAllText("Alfa.dll"));
                Assert.Equal("stara", File.ReadAllText("Alfa.dll.tmp"));
            }
            finally
            {
                Environment.CurrentDirectory = katalog;
            }
        }

        [Fact]
        public void BezSerwera_KomunikatyBledu()
        {
            // Stopping the server first makes every call fail to connect.
            _Serwer.Stop();

            string sciezka = "";
            Assert.Equal("Błąd połączenia z serwerem", Pomoc.Komunikat(() => sciezka = new CLModulDll().pobierzPlik(new CLModulInfo("Alfa.dll"), 0)));
            Assert.Null(sciezka);
            // A failed connection leaves no partial file behind.
            Assert.False(File.Exists(Application.StartupPath + "\\Alfa.dll"));
            using (FmModulBazowy forma = new FmModulBazowy())
                Assert.StartsWith("Błąd aktualizacji pliku Alfa.dll \n", Pomoc.Komunikat(() => forma.PobierzPlikiZalezneProjektu(new[] { "Alfa.dll" })));
        }
    }
}
