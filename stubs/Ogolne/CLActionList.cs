// Zastępstwo (stand-in) klasy CLActionList z biblioteki SelroTro.ObiektyDanych producenta: ModulBazowy woła tylko konstruktor.
namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Lista akcji modułu
    /// </summary>
    public class CLActionList
    {
    }
}
