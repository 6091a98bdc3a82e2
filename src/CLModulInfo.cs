/*
 * Holds the metadata and window settings of one loadable module and persists each instance as an
 * XML file in the settings folder, named by its ID. For a new instance, Save fills the values from
 * the module's own form, created from its assembly by CreateInstance. It then writes the XML,
 * registers the instance in CLModuly.ListaModulow under its module name and raises the static
 * Changed event. Load and LoadZainstalowane read such files back, while LoadAll builds unsaved
 * instances from pipe-separated descriptors returned by the web service. The CreateInstance
 * overloads load the assembly named by NazwaPliku and construct a form from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using SelroTro.ModulBazowy.WSModulyRef;
using System.Collections.ObjectModel;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Klasa opisująca dane pojedynczego moduł
    /// </summary>
    public class CLModulInfo : IDisposable
    {
        /// <summary>
        /// Set only by Dispose(bool); no other member reads it.
        /// </summary>
        private Boolean _IsDisposed;
        #region Public Static

        /// <summary>
        /// Obsługa zmiany modułu
        /// </summary>
        public static event EventHandler<EventArgs> Changed;

        /// <summary>
        /// Wywołuje zdarzenie zmiany modułu
        /// </summary>
        protected static void OnChanged(CLModulInfo modul)
        {
            // Handlers receive the module as sender. Save and Delete raise the event after the
            // file has been written or removed.
            if (Changed != null)
            {
                Changed(modul, new EventArgs());
            }
        }

        /// <summary>
        /// Ends with a backslash so that an ID plus .xml can be appended directly. As a public
        /// static field it is shared by all instances.
        /// </summary>
        public static string _Folder = Application.StartupPath + "\\Ustawienia\\";
        #endregion

        #region Private Fields

        private string _Opis;
        private string _NazwaPliku;
        private string _NazwaModulu;
        private string _Wersja;
        private string _TypModulu;
        private int _Skrot;
        private bool _Instalacja;
        private Rectangle _Polozenie;
        private FormWindowState _WindowState;
        private int _KolSort;
        private Keys skrotKl;
        private string _Kod;

        /// <summary>
        /// Each new instance gets a fresh GUID string. Load replaces it with the XML file name, so
        /// the file name, not the serialized ID element, is the identity that Save and Delete use.
        /// </summary>
        private string _Id = Guid.NewGuid().ToString();
        /// <summary>
        /// Stays true until a successful Save or a Load; while it is true, Save first copies
        /// metadata from the module form.
        /// </summary>
        private bool _IsNew = true;

        private Image ikona;

        #endregion

        #region Public Properties

        /// <summary>
        /// Unikalny numer identyfikacyjny obiektu <see cref="CLModulInfo"/>
        /// </summary>
        public string ID
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Opis modułu
        /// </summary>
        [XmlElement("Opis")]
        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }

        /// <summary>
        /// Nazwa pliku zawierającego moduł
        /// </summary>
        [XmlElement("Nazwapliku")]
        public string NazwaPliku
        {
            get { return _NazwaPliku; }
            set { _NazwaPliku = value; }
        }

        /// <summary>
        /// Nazwa modułu
        /// </summary>
        [XmlElement("Nazwa")]
        public string NazwaModulu
        {
            get { return _NazwaModulu; }
            set { _NazwaModulu = value; }
        }

        /// <summary>
        /// Wersja modułu
        /// </summary>
        [XmlElement("Wersja")]
        public string Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }

        /// <summary>
        /// Typ modułu
        /// </summary>
        [XmlElement("TypModulu")]
        public string TypModulu
        {
            get { return _TypModulu; }
            set { _TypModulu = value; }
        }

        /// <summary>
        /// Skrót
        /// </summary>
        [XmlElement("skrot")]
        public int Skrot
        {
            get { return _Skrot; }
            set { _Skrot = value; }
        }

        /// <summary>
        /// Instalacja
        /// </summary>
        public bool Instalacja
        {
            get { return _Instalacja; }
            set { _Instalacja = value; }
        }

        /// <summary>
        /// Pozycja okna
        /// </summary>
        [XmlElement("Polozenie")]
        public System.Drawing.Rectangle Polozenie
        {
            get { return _Polozenie; }
            set { _Polozenie = value; }
        }

        /// <summary>
        /// Stan okna
        /// </summary>
        [XmlElement("WindowState")]
        public FormWindowState WindowState
        {
            get { return _WindowState; }
            set { _WindowState = value; }
        }

        /// <summary>
        /// Kolumna sortowania
        /// </summary>
        public int KolSort
        {
            get { return _KolSort; }
            set { _KolSort = value; }
        }

        public Keys SkrotKlawiszowy
        {
            get { return skrotKl; }
            set { skrotKl = value; }
        }

        public string Kod
        {
            // A null code reads as ALL, so serialization writes ALL and a reloaded instance then
            // stores it explicitly.
            get { return _Kod==null?"ALL":_Kod; }
            set { _Kod = value; }
        }

        /// <summary>
        /// Zwraca tablicę z bajtami
        /// </summary>
        [XmlElement("Ikona")]
        public byte[] PictureByteArray
        {
            get
            {
                if (ikona == null)
                    return null;

                // The type converter turns the image into encoded bytes, which XmlSerializer
                // writes as base64 under the Ikona element.
                return (byte[])TypeDescriptor.GetConverter(ikona.GetType()).ConvertTo(ikona, typeof(byte[]));
            }
            set
            {
                if (value != null)
                {
                    // The decoded image is copied into a new Bitmap because an image from
                    // Image.FromStream needs its stream to stay open, and this stream is disposed
                    // at the end of the block.
                    using (MemoryStream stream = new MemoryStream(value))
                    {
                        using (Image obraz = Image.FromStream(stream))
                            ikona = new Bitmap(obraz);
                        stream.Close();
                    }
                }
                else
                    ikona = null;
            }
        }


        /// <summary>
        /// Left out of the XML because the same image travels through PictureByteArray.
        /// </summary>
        [XmlIgnore]
        public Image Ikona
        {
            get { return ikona; }
            set { ikona = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Nowy obiekt <see cref="CLModulInfo"/>
        /// </summary>
        public CLModulInfo()
        {
        }
        /// <summary>
        /// Nowy obiekt <see cref="CLModulInfo"/>
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku z modułem</param>
        public CLModulInfo(string nazwaPliku)
        {
            _NazwaPliku = nazwaPliku;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Zapis obiektu modułu do pliku XML
        /// </summary>
        public void Save()
        {
            // Only an instance not yet saved or loaded asks its form for metadata. If the module
            // file is missing, CreateInstance returns null and the current values are saved
            // unchanged.
            if (this._IsNew)
            {
                FmModulBazowy _forma = CreateInstance();
                if (_forma != null)
                {
                    // A form without a Nazwa ends Save without writing anything, and _IsNew stays
                    // true.
                    if (_forma.Nazwa == null)
                    {
                        _forma.Dispose();
                        return;
                    }

                    Ikona = _forma.Ikona;

                    // Opis i wersja są pierwotnie pobierane sprzed moduł
                    this.Opis = _forma.Opis;
                    this.NazwaModulu = _forma.Nazwa;
                    this.Wersja = _forma.Wersja;
                    this.TypModulu = _forma.TypModulu;
                    this.Instalacja = _forma.Instalacja;
                    this.Kod = _forma.Kod;
                    this.SkrotKlawiszowy = _forma.SkrotKlawiszowy;

                    _forma.Dispose();
                }
            }
            if (!System.IO.Directory.Exists(_Folder))
            {
                System.IO.Directory.CreateDirectory(_Folder);
            }

            // Zapisz do pliku XML
            Serializer<CLModulInfo>.Save(this, _Folder + _Id + ".xml");

            // The indexer adds or replaces the entry by name. It needs ListaModulow to exist
            // already, created by the CLModuly constructor or DodajModulDoListy, and it needs a
            // non-null NazwaModulu.
            CLModuly.ListaModulow[this.NazwaModulu] = this;

            OnChanged(this);
            this._IsNew = false;
        }

        /// <summary>
        /// Ładowanie obiektu modułu z pliku XML
        /// </summary>
        public static CLModulInfo Load(string nazwaPliku)
        {
            if (!File.Exists(nazwaPliku))
                return null;

            try
            {
                CLModulInfo _modul = Serializer<CLModulInfo>.Load(nazwaPliku);
                // Replace drops every .xml occurrence from the name, so for example 3f2a.xml
                // becomes 3f2a and the next Save writes back to the same file.
                _modul._Id = new FileInfo(nazwaPliku).Name.Replace(".xml", string.Empty);
                _modul._IsNew = false;

                return _modul;
            }
            catch (System.InvalidOperationException)
            {
                // Only InvalidOperationException is turned into null; other exceptions from
                // reading reach the caller.
                return null;
            }
        }

        /// <summary> 
        /// Usunięcie pliku XML
        /// </summary>
        public void Delete()
        {
            // Nothing happens when the file is absent, and the entry in CLModuly.ListaModulow is
            // left as it is.
            string modul = _Folder + _Id + ".xml";
            if (File.Exists(modul))
            {
                File.Delete(modul);
                OnChanged(this);
            }
        }

        /// <summary>
        /// Ładowanie wszystkich modułów
        /// </summary>
        public static Collection<CLModulInfo> LoadAll(int kierunekDane)
        {

            Collection<CLModulInfo> list = new Collection<CLModulInfo>();
            SelroTro.ModulBazowy.WSModulyRef.WSModuly ws = new SelroTro.ModulBazowy.WSModulyRef.WSModuly();
            ws.CookieContainer = CLOgolne.UstawCiacho(ws.Url);
            // Each string describes one module in the layout that ZaladujModul splits. Because the
            // name comes first, Array.Sort orders the modules by name.
            string[] lista = ws.PobierzListeModulow();
            Array.Sort(lista);
            // The instances built here have new IDs and _IsNew set, so saving one creates a new
            // XML file and first reads metadata from its form.
            foreach (var modulDane in lista)
            {
                CLModulInfo _modul;
                _modul = ZaladujModul(modulDane);
                if (_modul != null)
                    list.Add(_modul);
            }
            return list;
        }

        /// <summary>
        /// Wczytuje obiekty modułów z plików XML w folderze aplikacji
        /// </summary>
        public static Collection<CLModulInfo> LoadZainstalowane()
        {
            Collection<CLModulInfo> list = new Collection<CLModulInfo>();
            Dictionary<string, CLModulInfo> moduly = new Dictionary<string, CLModulInfo>();
            List<string> posortowane = new List<string>();

            // A missing folder is created and an empty collection is returned.
            if (!Directory.Exists(_Folder))
            {
                Directory.CreateDirectory(_Folder);
            }
            else
            {
                foreach (string plik in Directory.GetFiles(_Folder))
                {
                    // Ustawienia.xml in the same folder is skipped.
                    if (Path.GetFileName(plik) != "Ustawienia.xml")
                    {
                        CLModulInfo _modul = Load(plik);
                        // Files that fail to load or carry no module name are skipped. When
                        // several files share a name, only the first one GetFiles returns is kept.
                        if (_modul != null && !string.IsNullOrEmpty(_modul._NazwaModulu) && !posortowane.Contains(_modul._NazwaModulu))
                        {
                            posortowane.Add(_modul._NazwaModulu);
                            moduly.Add(_modul._NazwaModulu, _modul);
                        }
                    }
                }
                // Sorting the names and then looking each one up yields the collection in
                // module-name order.
                posortowane.Sort();
                foreach (string nazwaModulu in posortowane)
                {
                    list.Add(moduly[nazwaModulu]);
                }
            }
            return list;
        }

        /// <summary>
        /// Zwraca wybrany moudł na podstawie jego opisu
        /// </summary>
        private static CLModulInfo ZaladujModul(string modulDane)
        {
            CLModulInfo _modul = new CLModulInfo();
            // Expects six pipe-separated fields: name, description, version, file name, type and
            // install flag. For example, Kasa|Kasa|1.1|Kasa.dll|Menu|true gives Wersja 1.1,
            // NazwaPliku Kasa.dll, TypModulu Menu and Instalacja true. Fewer fields throw
            // IndexOutOfRangeException, and a flag other than true or false in any letter case
            // makes Boolean.Parse throw FormatException.
            string[] dane = modulDane.Split('|');
            _modul.NazwaModulu = dane[0];
            _modul.NazwaPliku = dane[3];
            _modul.Wersja = dane[2];
            _modul.Opis = dane[1];
            _modul.TypModulu = dane[4];
            _modul.Instalacja = Boolean.Parse(dane[5]);
            return _modul;
        }

        /// <summary>
        /// Zwraca instancję modułu na podstawie pliku modułu
        /// </summary>
        public FmModulBazowy CreateInstance()
        {
            if (!File.Exists(this.NazwaPliku))
                return null;

            // Assembly.LoadFile needs an absolute path, such as the one pobierzPlik returns.
            Assembly asm = Assembly.LoadFile(NazwaPliku);

            foreach (Type type in asm.GetTypes())
            {
                // Only a type whose direct base is FmModulBazowy matches. The first such type in
                // GetTypes order is created with its parameterless constructor, and null is
                // returned when there is none.
                if (type.BaseType == typeof(FmModulBazowy))
                {
                    return (FmModulBazowy)Activator.CreateInstance(type);
                }
            }
            return null;
        }

        /// <summary>
        /// Zwraca instancję modułu na podstawie pliku modułu z parametrem
        /// </summary>
        public FmModulBazowy CreateInstance(object o)
        {
            if (!File.Exists(this.NazwaPliku))
                return null;

            Assembly asm = Assembly.LoadFile(NazwaPliku);

            foreach (Type type in asm.GetTypes())
            {
                if (type.BaseType == typeof(FmModulBazowy))
                {
                    // The argument is passed to the constructor, so the form type needs a
                    // constructor that accepts it.
                    FmModulBazowy _moduł = (FmModulBazowy)Activator.CreateInstance(type, o);

                    // A form implementing IModulBazowyEx hands back the result of
                    // StworzInstancjeModulu instead of itself.
                    if (_moduł is IModulBazowyEx)
                        return ((IModulBazowyEx)_moduł).StworzInstancjeModulu(o);

                    return _moduł;
                }
            }
            return null;
        }

        /// <summary>
        /// Zwraca instancję dowolnej formatki na podstawie jej nazwy
        /// </summary>
        public T CreateInstance<T>(string formName, params object[] o)
        {
            if (!File.Exists(this.NazwaPliku))
                return default(T);

            // Takes the first exported type with the given simple name and passes o to its
            // constructor. When no name matches, the null type makes Activator.CreateInstance
            // throw.
            return (T)Activator.CreateInstance(Assembly.LoadFile(NazwaPliku).GetExportedTypes().FirstOrDefault(f => f.Name == formName), o);
        }

        #endregion

        #region IDisposable Members

        private void Dispose(bool disposing)
        {
            // Only records the call; the Ikona image is not disposed here.
            if (disposing && !_IsDisposed)
            {
                _IsDisposed = true;
            }
        }
        /// <summary>
        /// Dispose des Objektes <see cref="CLModulInfo"/>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
