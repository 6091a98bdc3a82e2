/*
 * Fetches module and support files from the WSModuly web service, writes them to disk, and renames
 * aside files that cannot be deleted. pobierzPlik asks the service for a module's bare file name,
 * stores the bytes in the application folder and returns the full path. It reports each failure in
 * a message box and returns null. PobierzPlikiZalezneProjektu runs PobierzPlikProjektu for each
 * name in order, writing relative to the working directory after moving any existing copy to a
 * hidden .tmp file.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelroTro.ModulBazowy.WSModulyRef;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Klasa obsługująca pliki modułów
    /// </summary>
    public class CLModulDll 
    {
        /// <summary>
        /// Usuwanie pliku
        /// </summary>
        public void usunPlik(string nazwaPliku)
        {
            // If deletion fails for any reason, the file is renamed to name.tmp and hidden
            // instead. An exception from the rename, such as when name.tmp already exists, is not
            // caught here.
            try
            {
                File.Delete(nazwaPliku);
            }
            catch
            {
                File.Move(nazwaPliku, nazwaPliku + ".tmp");
                FileInfo fi1 = new FileInfo(nazwaPliku + ".tmp");
                // Assigning Attributes replaces every existing attribute with Hidden alone.
                fi1.Attributes = FileAttributes.Hidden;
            }
        }
        /// <summary>
        /// Pobiera plik do folderu aplikacji i zwraca pełną jego ścieżkę
        /// </summary>
        public string pobierzPlik(CLModulInfo modul, int kierunekDane)
        {
            string sciezka_tmp = Application.StartupPath;
            // Only the Name part is sent to the service and used locally, so a stored path ending
            // in \Kasa.dll is requested and saved as Kasa.dll.
            FileInfo finfo = new FileInfo(modul.NazwaPliku);
            byte[] tbl = new byte[0];
            try
            {
                SelroTro.ModulBazowy.WSModulyRef.WSModuly ws = new SelroTro.ModulBazowy.WSModulyRef.WSModuly();
                ws.CookieContainer = CLOgolne.UstawCiacho(ws.Url);
                tbl = ws.PobierzPlik(finfo.Name);
            }
            catch
            {
                MessageBox.Show("Błąd połączenia z serwerem", "MotoBiznes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (!Directory.Exists(sciezka_tmp))
            {
                Directory.CreateDirectory(sciezka_tmp);
            }

            // A null array from the service means the module could not be supplied, while an empty
            // array passes and produces an empty file.
            if (tbl == null)
            {
                MessageBox.Show("Błąd pobierania modułu '" + modul.NazwaModulu + "' lub brak pliku." );
                return null;
            }
            try
            {
                // FileMode.Create overwrites an existing file of the same name in the application
                // folder.
                FileStream FStream = new FileStream(sciezka_tmp + "\\" + finfo.Name, FileMode.Create, FileAccess.Write);
                BinaryWriter SBin = new BinaryWriter(FStream);

                for (long i = 0; i < tbl.GetLongLength(0); i++)
                {
                    SBin.Write(tbl[i]);
                }
                SBin.Close();
                FStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd zapisu pliku " + finfo.Name + " \n" + ex.Message, "MotoBiznes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return sciezka_tmp + "\\" + finfo.Name;
        }
        /// <summary>
        /// Aktualizuje pliki projektu na podstawie przekazanej nazwy pliku
        /// </summary>
        private static void PobierzPlikProjektu(string nazwaPliku)
        {
            SelroTro.ModulBazowy.WSModulyRef.WSModuly ws = new SelroTro.ModulBazowy.WSModulyRef.WSModuly();
            try
            {
                byte[] dane = ws.PobierzPlik(nazwaPliku);
                if (dane != null)
                {
                    // An existing file is first moved to a hidden .tmp copy, so the new bytes go
                    // to a fresh file under the original name. A null reply leaves the existing
                    // file untouched.
                    if (File.Exists(nazwaPliku))
                    {
                        File.Move(nazwaPliku, nazwaPliku + ".tmp");
                        FileInfo fi1 = new FileInfo(nazwaPliku + ".tmp");
                        fi1.Attributes = FileAttributes.Hidden;
                    }
                    FileStream fs = new FileStream(nazwaPliku, FileMode.Create, FileAccess.Write);
                    BinaryWriter writer = new BinaryWriter(fs);
                    for (long i = 0; i < dane.GetLongLength(0); i++)
                    {
                        writer.Write(dane[i]);
                    }
                    writer.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown for each file and swallowed, so PobierzPlikiZalezneProjektu
                // goes on with the next name.
                MessageBox.Show("Błąd aktualizacji pliku " + nazwaPliku + " \n" + ex.Message, "ProfiBiznes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        internal static void PobierzPlikiZalezneProjektu(string[] listaPlikow)
        {
            foreach (string nazwaPliku in listaPlikow)
            {
                PobierzPlikProjektu(nazwaPliku);
            }
        }
    }
}
