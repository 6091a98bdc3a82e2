// Zastępstwo (stand-in) klasy CLKomunikaty z biblioteki SelroTro.Ogolne producenta: ModulBazowy woła tylko konstruktor.
namespace SelroTro.Ogolne
{
    /// <summary>
    /// Teksty komunikatów modułu
    /// </summary>
    public class CLKomunikaty
    {
    }
}
