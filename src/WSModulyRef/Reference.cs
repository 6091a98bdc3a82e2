namespace SelroTro.ModulBazowy.WSModulyRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Klient usługi sieciowej WSModuly (odwołanie sieciowe WSModulyRef)
    /// </summary>
    [WebServiceBinding(Name = "WSModulySoap", Namespace = "http://tempuri.org/")]
    public partial class WSModuly : SoapHttpClientProtocol
    {
        /// <summary>
        /// Nowy klient pod adresem z ustawień biblioteki
        /// </summary>
        public WSModuly()
        {
            this.Url = Properties.Settings.Default.ModulBazowy_WSModulyRef_WSModuly;
        }

        /// <summary>
        /// Zwraca zawartość pliku o podanej nazwie lub null, gdy go nie ma
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PobierzPlik", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] PobierzPlik(string nazwaPliku)
        {
            object[] results = this.Invoke("PobierzPlik", new object[] { nazwaPliku });
            // A response without a result element gives null, and the cast passes it through.
            // Callers treat null as a missing file.
            return (byte[])results[0];
        }

        /// <summary>
        /// Zwraca listę modułów w postaci Nazwa|Opis|Wersja|Plik|Typ|Instalacja
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PobierzListeModulow", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] PobierzListeModulow()
        {
            object[] results = this.Invoke("PobierzListeModulow", new object[0]);
            // Each string is one module with six fields, for example "Alfa|Opis
            // A|1.0|Alfa.dll|Inne|false". The last field parses as bool.
            return (string[])results[0];
        }
    }
}
