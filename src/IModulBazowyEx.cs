namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Moduł, który sam tworzy swoją instancję z parametrem
    /// </summary>
    public interface IModulBazowyEx
    {
        /// <summary>
        /// Tworzy instancję modułu dla przekazanego parametru
        /// </summary>
        FmModulBazowy StworzInstancjeModulu(object o);
    }
}
