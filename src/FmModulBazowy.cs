/*
 * Base form for module windows. Subclasses set metadata properties such as Nazwa, Opis and Wersja,
 * which CLModulInfo.Save reads from a freshly created instance, and override the virtual hooks for
 * their own behaviour. When Tag holds a CLModulInfo, the Load handler applies the stored window
 * state, bounds and sort column, and the FormClosed handler writes them back and calls Save, so
 * settings persist between openings. Setting KontrId calls WypelnijListe, setting ParametrModulu
 * calls UstawParametrModulu, and KontrSkrot keeps a matching suffix on the window title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.Ogolne;
using System.Data;
using System.Drawing;
using SelroTro.ObiektyDanych;
using SelroTro.ModulBazowy.Properties;

namespace SelroTro.ModulBazowy
{
    public partial class FmModulBazowy : Form
    {
        public CLActionList ActionList;
        public CLKomunikaty Teksty;

        #region Właściwosci standardujące moduł dla MotoPlannera

        private string _Nazwa;
        /// <summary>
        /// CLModulInfo.Save treats a null Nazwa as missing metadata and stops without saving.
        /// </summary>
        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }
        private string _Opis;
        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }
        private string _Wersja;
        public string Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }
        private string _ExportKomunikat;
        public string ExportKomunikat
        {
            get { return _ExportKomunikat; }
            set { _ExportKomunikat = value; }
        }
        private string _ExportNazwaPliku;
        public string ExportNazwaPliku
        {
            // Reads as an empty string when unset.
            get { return _ExportNazwaPliku == null ? "" : _ExportNazwaPliku; }
            set { _ExportNazwaPliku = value; }
        }
        private List<DataSet> _ExportDane;
        public List<DataSet> ExportDane
        {
            get { return _ExportDane; }
            set { _ExportDane = value; }
        }
        private string _TypModulu;
        public string TypModulu
        {
            get { return _TypModulu; }
            set { _TypModulu = value; }
        }
        private int _Skrot;
        public int Skrot
        {
            get { return _Skrot; }
            set { _Skrot = value; }
        }
        private bool _Instalacja;
        public bool Instalacja
        {
            get { return _Instalacja; }
            set { _Instalacja = value; }
        }
        private bool _MultiStart;
        public bool MultiStart
        {
            get { return _MultiStart; }
            set { _MultiStart = value; }
        }
        private Rectangle _Polozenie;
        public Rectangle Polozenie
        {
            get { return _Polozenie; }
            set { _Polozenie = value; }
        }
        private FormWindowState _WindowState;
        /// <summary>
        /// Hides Form.WindowState and only stores a value. The Load and FormClosed handlers use
        /// base.WindowState to reach the real window.
        /// </summary>
        public FormWindowState WindowState
        {
            get { return _WindowState; }
            set { _WindowState = value; }
        }

        private int _KolumnaSort;
        public int KolumnaSort
        {
            get { return _KolumnaSort; }
            set { _KolumnaSort = value; }
        }

        private Keys skrotKL;
        public Keys SkrotKlawiszowy
        {
            get { return skrotKL; }
            set { skrotKL = value; }
        }

        private Image ikona;

        public Image Ikona
        {
            get { return ikona; }
            set { ikona = value; }
        }

        /// <summary>
        /// Filled in the constructor with one image per key. Add throws if a key is repeated, and
        /// some keys share the same image.
        /// </summary>
        private Dictionary<string, Image> listaIkon;
        public Dictionary<string, Image> ListaIkon
        {
            get { return listaIkon; }
            set { listaIkon = value; }
        }

        /// <summary>
        /// Copied into CLModulInfo.Kod by Save, where null reads as ALL.
        /// </summary>
        public string Kod;

        private int _kontr_id;
        private string _kontr_skrot;

        public int KontrId
        {
            get { return _kontr_id; }
            // Each assignment calls WypelnijListe, even when the value is unchanged.
            set
            {
                _kontr_id = value;
                WypelnijListe();
            }
        }
        public string KontrSkrot
        {
            get { return _kontr_skrot; }
            set
            {
                // The previous suffix is stripped before the new one is added. For example, the
                // title Kasa - ABC set to XYZ becomes Kasa - XYZ, and set to null becomes Kasa. If
                // the title no longer ends with the old suffix, nothing is removed.
                if (!string.IsNullOrEmpty(_kontr_skrot) && Text.EndsWith(" - " + _kontr_skrot))
                    Text = Text.Substring(0, Text.Length - (" - " + _kontr_skrot).Length);
                _kontr_skrot = value;
                if (!string.IsNullOrEmpty(_kontr_skrot))
                    Text += " - " + _kontr_skrot;
            }
        }

        private object _parametr;

        public object ParametrModulu
        {
            get { return _parametr; }
            // The hook runs after the field is stored, so an override can read ParametrModulu.
            set { _parametr = value; UstawParametrModulu(); }
        }

        #endregion

        public FmModulBazowy()
        {
            InitializeComponent();
            // Replaces the name set by InitializeComponent.
            Name = "FmModul";
            this.ResumeLayout(false);
            ActionList = new CLActionList();
            Teksty = new CLKomunikaty();
            listaIkon = new Dictionary<string, Image>();
            listaIkon.Add("Artykuly", Resources.artykuly);
            listaIkon.Add("Dokumenty", Resources.dokumenty);
            listaIkon.Add("Kontrahent", Resources.kontrahent);
            listaIkon.Add("Raport", Resources.raporty);
            listaIkon.Add("Rozliczenia", Resources.rozliczenia);
            listaIkon.Add("Koszyk", Resources.sprzedaz);
            listaIkon.Add("Kasa", Resources.kasa);
            listaIkon.Add("Dostawy_Zwroty", Resources.dostawy_zwroty);
            listaIkon.Add("Przesuniecia_mag", Resources.przesuniecia_mag);
            listaIkon.Add("Zamowienia", Resources.zamowienia);
            listaIkon.Add("ImportExport", Resources.eksport);
            listaIkon.Add("TabelaObrotow", Resources.tabela_obrotow);
            listaIkon.Add("Palety", Resources.palety);
            listaIkon.Add("Tesco", Resources.tesco);
            listaIkon.Add("TescoMaster", Resources.tesco2);
            listaIkon.Add("WydrukiZbiorcze", Resources.wydruki_zbiorcze);
            listaIkon.Add("TescoWydruki", Resources.tesco_wydruki);
            ListaIkon.Add("PodgladArtykulu", Resources.podglad_artykulu);
            ListaIkon.Add("Edifact", Resources.edifact);
            ListaIkon.Add("Remanent", Resources.remanent2);
            ListaIkon.Add("Rotacja", Resources.rotacja);
            ListaIkon.Add("BaseLinker", Resources.BaseLinker);
            ListaIkon.Add("DocumentPrintTemplate", Resources.wydruki_zbiorcze);
            ListaIkon.Add("Bonusy", Resources.zamowienia); 
        }

        #region Zdarzenia formatki FmModulBazowy
        private void FmModulBazowy_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Zapisywanie ustawień okna w pliku XML modułu
            if (Tag is CLModulInfo)
            {
                CLModulInfo modul = Tag as CLModulInfo;
                // A minimized window is switched to Normal so that it is saved through the Normal
                // branch below.
                if (base.WindowState == FormWindowState.Minimized)
                    base.WindowState = FormWindowState.Normal;

                if (base.WindowState == FormWindowState.Normal)
                {
                    // For a window with non-zero area, a negative top or left edge is moved to 0
                    // before the bounds are stored.
                    if (this.Bounds.Width * this.Bounds.Height != 0)
                    {
                        if (this.Top <= 0) this.Top = 0;
                        if (this.Left <= 0) this.Left = 0;
                    }
                    modul.WindowState = FormWindowState.Normal;
                    modul.Polozenie = this.Bounds;
                }
                else if (base.WindowState == FormWindowState.Maximized)
                    modul.WindowState = FormWindowState.Maximized;

                // For a module that was loaded or saved before, Save skips the form lookup. It
                // rewrites the XML file, updates CLModuly.ListaModulow and raises Changed.
                modul.KolSort = KolumnaSort;
                modul.Save();
            }
        }

        private void FmModulBazowy_Load(object sender, EventArgs e)
        {
            if (Tag is CLModulInfo)
            {
                CLModulInfo modul = Tag as CLModulInfo;
                // A stored Maximized state takes precedence. Otherwise bounds are applied only
                // when their area is non-zero, so a module with no saved position keeps the
                // designer size.
                if (modul.WindowState == FormWindowState.Maximized)
                    base.WindowState = FormWindowState.Maximized;
                else if (modul.Polozenie.Width * modul.Polozenie.Height != 0)
                    this.Bounds = modul.Polozenie;

                KolumnaSort = modul.KolSort;
            }
        }

        #endregion

        #region Komunikaty

        /// <summary>
        /// Zwraca dane wykorzystywane w module do eksportu
        /// </summary>
        /// <returns>Listę rekordów</returns>
        public virtual List<DataSet> DajDaneExportu()
        {
            // By default returns whatever was put into ExportDane; an override can build the data
            // on demand.
            return this.ExportDane;
        }

        /// <summary>
        /// Bloakuje obsługę eksportowania wybranego modułu (włacza wyszarzenie). Metoda jest odpytywana na początki, żeby zablokować wyszarzeniem
        /// </summary>
        /// <returns>prawda({T}) lub fałsz({F})</returns>
        public virtual Boolean BlokowacEksport()
        {
            // Returning false by default leaves export enabled.
            return false;
        }
        #endregion

        #region Pozostałe Metody

        /// <summary>
        /// Wypełnia listę. Wywoływana po ustawieniu KontrId. Metoda do nadpisania w modułach
        /// </summary>
        protected virtual void WypelnijListe()
        { }

        /// <summary>
        /// Wypelnia parametrowe druga część tytułu modułu
        /// </summary>
        /// <param name="kontrId">Id chciane do wpisania</param>
        /// <param name="skrot">Tekst chciany do wpisania</param>
        public void UstawKontekstKontrahenta(int kontrId, string skrot)
        {
            // KontrSkrot is set first, so the title already shows the new suffix when setting
            // KontrId triggers WypelnijListe.
            this.KontrSkrot = skrot;
            this.KontrId = kontrId;
        }


        /// <summary>
        /// Pobiera na sztywno zaduzsone pliki do projektu
        /// </summary>
        public void PobierzPlikiZalezneProjektu(string[] listaPlikow)
        {
            // CLModulDll fetches and writes each file relative to the current working directory
            // and shows errors separately for each file.
            CLModulDll.PobierzPlikiZalezneProjektu(listaPlikow);
        }
        #endregion

        #region IndyWidualne
        /// <summary>
        /// Called by the ParametrModulu setter after the value is stored; empty by default.
        /// </summary>
        protected virtual void UstawParametrModulu()
        {
        }
        #endregion

        public virtual void ZmienionoAktualnieWybranaFilie()
        {
            // Closing raises FormClosed, which saves the window settings when Tag holds a
            // CLModulInfo.
            this.Close();
        }

    }
}
