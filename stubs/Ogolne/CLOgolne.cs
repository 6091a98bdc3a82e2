// Zastępstwo (stand-in) klasy CLOgolne z biblioteki SelroTro.Ogolne producenta: tylko wywoływane składowe.
using System.Net;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Funkcje ogólne programu
    /// </summary>
    public static class CLOgolne
    {
        private static readonly CookieContainer _Ciacho = new CookieContainer();

        /// <summary>
        /// Zwraca jeden pojemnik ciasteczek wspólny dla wszystkich wywołań usług sieciowych programu
        /// </summary>
        public static CookieContainer UstawCiacho(string url)
        {
            return _Ciacho;
        }
    }
}
