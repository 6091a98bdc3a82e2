/*
 * Lists the modules offered by the server and looks among installed descriptions for the one named
 * in NazwaModulu. If it is missing, the program downloads its DLL from the server, builds a
 * description from that file and saves it. It then lists installed modules and runs the module's
 * form as the main window. A missing server entry or a failed download ends the program before any
 * form is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ModulBazowy;

namespace SelroTro.Host
{
    /// <summary>
    /// Część programu głównego (MotoPlannera), która korzysta z biblioteki modułów
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Compared with NazwaModulu of server and installed descriptions; it equals the Nazwa that
        /// FmPrzyklad sets in its constructor.
        /// </summary>
        private const string NazwaModulu = "Przyklad";

        [STAThread]
        private static void Main()
        {
            // Created before any description is saved, as Pomoc.NowyFolder does in the tests,
            // which then find saved modules in CLModuly.ListaModulow.
            new CLModuly();

            Console.WriteLine("Moduły na serwerze:");
            CLModulInfo naSerwerze = null;
            foreach (CLModulInfo modul in CLModulInfo.LoadAll(0))
            {
                Console.WriteLine("  " + modul.NazwaModulu + " " + modul.Wersja + " (" + modul.NazwaPliku + ")");
                // When several server entries share the name, the last one is kept.
                if (modul.NazwaModulu == NazwaModulu)
                    naSerwerze = modul;
            }

            CLModulInfo zainstalowany = CLModulInfo.LoadZainstalowane().FirstOrDefault(m => m.NazwaModulu == NazwaModulu);
            if (zainstalowany == null)
            {
                if (naSerwerze == null)
                {
                    Console.WriteLine("Brak modułu " + NazwaModulu + " na serwerze");
                    return;
                }
                // The tests show that a failed download shows a message box and returns null, so
                // the program simply ends here.
                string plik = new CLModulDll().pobierzPlik(naSerwerze, 0);
                if (plik == null)
                    return;
                zainstalowany = new CLModulInfo(plik);
                // After saving, the next run finds the module through LoadZainstalowane and skips
                // the download.
                zainstalowany.Save();
            }

            Console.WriteLine("Zainstalowane moduły:");
            foreach (CLModulInfo modul in CLModulInfo.LoadZainstalowane())
                Console.WriteLine("  " + modul.NazwaModulu + " " + modul.Wersja + " - " + modul.Opis);

            FmModulBazowy forma = zainstalowany.CreateInstance();
            // The form gets its description through Tag; the tests show that a form opened this
            // way stores its bounds and sort column there on closing.
            forma.Tag = zainstalowany;
            Application.Run(forma);
        }
    }
}
