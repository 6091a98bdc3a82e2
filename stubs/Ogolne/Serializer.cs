// Zastępstwo (stand-in) klasy Serializer<T> z biblioteki SelroTro.Ogolne producenta: tylko wywoływane składowe.
using System.IO;
using System.Xml.Serialization;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Serializacja XML obiektów do i z pliku
    /// </summary>
    public static class Serializer<T>
    {
        /// <summary>
        /// Zapisuje obiekt do pliku XML
        /// </summary>
        public static void Save(T obiekt, string nazwaPliku)
        {
            using (StreamWriter writer = new StreamWriter(nazwaPliku))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obiekt);
            }
        }

        /// <summary>
        /// Wczytuje obiekt z pliku XML; błędny plik daje InvalidOperationException
        /// </summary>
        public static T Load(string nazwaPliku)
        {
            using (StreamReader reader = new StreamReader(nazwaPliku))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
