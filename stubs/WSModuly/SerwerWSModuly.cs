// Zastępstwo (stand-in) usługi sieciowej WSModuly producenta. Odpowiada tylko na dwa wywołania SOAP 1.1,
// które wysyła klient WSModulyRef.WSModuly na http://localhost:50500/WSModuly.asmx (domyślny adres biblioteki):
// PobierzListeModulow (wiersze pliku moduly.txt) i PobierzPlik (bajty pliku o tej nazwie), z folderu podanego przy starcie.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace SelroTro.WSModuly
{
    /// <summary>
    /// Serwer zastępujący usługę WSModuly
    /// </summary>
    public class SerwerWSModuly
    {
        /// <summary>
        /// Adres, na którym słucha serwer
        /// </summary>
        public const string Adres = "http://localhost:50500/WSModuly.asmx/";

        /// <summary>
        /// Plik z listą modułów w serwowanym folderze, jeden moduł w wierszu: Nazwa|Opis|Wersja|Plik|Typ|Instalacja
        /// </summary>
        public const string PlikListy = "moduly.txt";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly string _Folder;
        private readonly HttpListener _Listener = new HttpListener();

        /// <summary>
        /// Nowy serwer plików z podanego folderu
        /// </summary>
        public SerwerWSModuly(string folder)
        {
            _Folder = folder;
            _Listener.Prefixes.Add(Adres);
        }

        /// <summary>
        /// Uruchamia nasłuch w tle
        /// </summary>
        public void Start()
        {
            _Listener.Start();
            new Thread(Obsluguj) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Zatrzymuje serwer
        /// </summary>
        public void Stop()
        {
            _Listener.Close();
        }

        private void Obsluguj()
        {
            while (true)
            {
                HttpListenerContext kontekst;
                try
                {
                    kontekst = _Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Odpowiedz(kontekst);
                }
                catch (Exception)
                {
                    kontekst.Response.StatusCode = 500;
                }
                kontekst.Response.Close();
            }
        }

        private void Odpowiedz(HttpListenerContext kontekst)
        {
            XElement wywolanie = XDocument.Load(kontekst.Request.InputStream).Root.Element(Soap + "Body").Elements().Single();
            string operacja = wywolanie.Name.LocalName;
            XElement wynik = new XElement(Tempuri + (operacja + "Result"));
            if (wywolanie.Name == Tempuri + "PobierzListeModulow")
            {
                wynik.Add(File.ReadAllLines(Path.Combine(_Folder, PlikListy)).Where(w => w != "").Select(w => new XElement(Tempuri + "string", w)));
            }
            else if (wywolanie.Name == Tempuri + "PobierzPlik")
            {
                string plik = Path.Combine(_Folder, Path.GetFileName((string)wywolanie.Element(Tempuri + "nazwaPliku")));
                // Brak pliku: brak wyniku, który klient odczytuje jako null
                wynik = File.Exists(plik) ? new XElement(wynik.Name, Convert.ToBase64String(File.ReadAllBytes(plik))) : null;
            }
            else
            {
                throw new NotSupportedException(operacja);
            }

            XDocument odpowiedz = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Tempuri + (operacja + "Response"), wynik))));
            kontekst.Response.ContentType = "text/xml; charset=utf-8";
            odpowiedz.Save(kontekst.Response.OutputStream);
        }

        /// <summary>
        /// Uruchamia serwer dla folderu z pierwszego argumentu, aż do przerwania procesu
        /// </summary>
        public static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            new SerwerWSModuly(folder).Start();
            Console.WriteLine("WSModuly: " + Adres + " <- " + folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
