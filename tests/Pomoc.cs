using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelroTro.ModulBazowy.Testy
{
    /// <summary>
    /// Wspólne narzędzia testów
    /// </summary>
    internal static class Pomoc
    {
        /// <summary>
        /// Plik DLL przykładowego modułu
        /// </summary>
        public static readonly string PlikModulu = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModulPrzyklad.dll");

        /// <summary>
        /// Tworzy nowy pusty folder i kieruje do niego opisy modułów (folder\Ustawienia\); jak program, tworzy listę modułów
        /// </summary>
        public static string NowyFolder()
        {
            // A fresh folder per call keeps descriptions from earlier tests out of
            // LoadZainstalowane.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The trailing backslash is required because callers join file names directly, as in
            // _Folder + ID + ".xml". The Ustawienia folder itself is not created here.
            CLModulInfo._Folder = folder + "\\Ustawienia\\";
            new CLModuly();
            return folder;
        }

        /// <summary>
        /// Instaluje przykładowy moduł, jak program po pobraniu jego pliku
        /// </summary>
        public static CLModulInfo Zainstaluj()
        {
            CLModulInfo modul = new CLModulInfo(PlikModulu);
            modul.Save();
            return modul;
        }

        /// <summary>
        /// Wykonuje akcję, zamykając okna komunikatów; zwraca treść ostatniego
        /// </summary>
        public static string Komunikat(Action akcja)
        {
            string tekst = null;
            // A message box blocks akcja, but this WinForms timer still ticks inside its modal
            // loop on the same thread, so it can close the box.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form okno in Application.OpenForms)
                    {
                        // This finds only a message box that appears in Application.OpenForms as a
                        // form of this type with a private msgbox_text field. Otherwise the text
                        // stays null.
                        if (okno.GetType().Name == "MessageBoxForm")
                        {
                            tekst = (string)okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                            okno.Close();
                            break;
                        }
                    }
                };
                timer.Start();
                akcja();
            }
            // null means no message appeared. With several messages, the last text wins.
            return tekst;
        }
    }
}
