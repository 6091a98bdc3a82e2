using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Klasa przechowuje i obsługuje moduły wykorzystywane w MotoPlannerze
    /// </summary>
    public class CLModuly
    {
        /// <summary>
        /// Lista wszystkich modułów (MotoPlannera)
        /// </summary>
        public static Dictionary<string, CLModulInfo> ListaModulow;

        #region "Moduły"

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CLModuly()
        {
            // The dictionary is static and shared by all instances. It exists only after the first
            // CLModuly is constructed, and CLModulInfo.Save depends on that.
            if (ListaModulow == null)
            {
                ListaModulow = new Dictionary<string, CLModulInfo>();
            }
        }

        /// <summary>
        /// Dodaje do listy opis modułu 
        /// </summary>
        /// <param name="modul">Opis modułu</param>
        public void DodajModulDoListy(CLModulInfo modul)
        {
            if (ListaModulow == null)
            {
                ListaModulow = new Dictionary<string, CLModulInfo>();
            }
            // The first module registered under a name wins and later ones are ignored, unlike
            // CLModulInfo.Save, which overwrites. A null name throws.
            if (!ListaModulow.ContainsKey(modul.NazwaModulu))
            {
                ListaModulow.Add(modul.NazwaModulu, modul);
            }
        }

        #endregion
    }
}
