/*
 * A sample module form whose parameterless constructor fills in the identity fields the library
 * reads when it builds a description from the DLL. The tests show that the base form calls the two
 * overrides when the contractor context or the parameter changes, and each appends one line to the
 * list.
 */
using System.Windows.Forms;
using SelroTro.ModulBazowy;

namespace SelroTro.ModulPrzyklad
{
    /// <summary>
    /// Przykładowy moduł MotoPlannera
    /// </summary>
    public class FmPrzyklad : FmModulBazowy, IModulBazowyEx
    {
        private ListBox lista = new ListBox { Dock = DockStyle.Fill };

        public FmPrzyklad()
        {
            Nazwa = "Przyklad";
            Opis = "Moduł przykładowy";
            Wersja = "1.0";
            TypModulu = "Menu";
            Instalacja = true;
            Kod = "PRZ";
            SkrotKlawiszowy = Keys.Control | Keys.P;
            // The icon is taken by key from the base form's image list, which the tests show holds
            // 24 images.
            Ikona = ListaIkon["Artykuly"];
            Text = Nazwa;
            Controls.Add(lista);
        }

        /// <summary>
        /// Konstruktor wołany przez CLModulInfo.CreateInstance(object)
        /// </summary>
        public FmPrzyklad(object o) : this()
        {
        }

        /// <summary>
        /// Moduł sam ustawia swój parametr
        /// </summary>
        public FmModulBazowy StworzInstancjeModulu(object o)
        {
            // Sets the parameter on this same form and returns it instead of creating a new one;
            // the tests show that setting ParametrModulu leads to UstawParametrModulu.
            ParametrModulu = o;
            return this;
        }

        protected override void UstawParametrModulu()
        {
            // A null parameter yields "Parametr: ", since string concatenation treats null as
            // empty.
            lista.Items.Add("Parametr: " + ParametrModulu);
        }

        protected override void WypelnijListe()
        {
            lista.Items.Add("Kontrahent: " + KontrId);
        }
    }
}
