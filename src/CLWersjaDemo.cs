/*
 * Supplies a fixed list of module descriptors in the six-field pipe layout that
 * CLModulInfo.ZaladujModul splits: name, description, version, file name, module type and install
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SelroTro.ModulBazowy
{
    public class CLWersjaDemo
    {
        public static string[] DajListaModulow()
        {
            // The last field must read true or false for Boolean.Parse. Here Artykuly and
            // Kontrahent carry false and all the others true.
            List<string> mods = new List<string>()
            {
                #region Standardowo ustawione moduly w wersji Demo
                "Artykuly|Lista artykułów|1.1|Artykuly.dll|Menu|false"
                , "Dokumenty|Kartoteka dokumentów|1.1|Dokumenty.dll|Menu|true"
                , "Dostawy - Zwroty|Obsługa dostaw i zwrotów|1.1|DostawyZwroty.dll|Menu|true"
                , "Import/Eksport|Importowanie i eksportowanie danych|1.1|ImportEksport.dll|Menu|true"
                , "Kasa|Kasa|1.1|Kasa.dll|Menu|true"
                , "Kontrahent|Formatka wyboru kontahenta|1.1|Kontrahenci.dll|Menu|false"
                , "Koszyk|Kompletowanie zamówienia|1.1|Sprzedaz.dll|Menu|true"
                , "Przesuniecia magazynowe|Przesuniecia magazynowe|1.1|PrzesunieciaMagazynowe.dll|Menu|true"
                , "Rotacja|Generowanie zamówień na podstawie analizowanej rotacji|0.1|Rotacja.dll|Menu|true"
                , "Rozliczenia|Lista rozliczeń|1.1|Rozliczenia.dll|Menu|true"
                , "Zamówienia|Lista zamówień|1.1|Zamowienia.dll|Menu|true"
                , "Tabela obrotów|Tabela obrotów|1.1|TabelaObrotow.dll|Inne|true"
                , "Raporty|Ra porty|1.1|Raporty.dll|Raport|true"
                , "Słowniki|Slowniki|1.1|Slowniki.dll|Slowniki|true"
                , "Uzytkownicy|Uzytkownicy|1.1|Uzytkownicy.dll|Administracja|true"
#endregion
            };

            // A new array is built on each call, so changing one result does not affect later
            // calls.
            return mods.ToArray();

        }
    }
}
