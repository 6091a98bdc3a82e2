namespace SelroTro.ModulBazowy.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Obrazy modułów z pliku Resources.resx
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Menedżer zasobów tego pliku
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SelroTro.ModulBazowy.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Obraz(string nazwa)
        {
            return (Bitmap)ResourceManager.GetObject(nazwa, Culture);
        }

        internal static Bitmap artykuly { get { return Obraz("artykuly"); } }
        internal static Bitmap dokumenty { get { return Obraz("dokumenty"); } }
        internal static Bitmap kontrahent { get { return Obraz("kontrahent"); } }
        internal static Bitmap raporty { get { return Obraz("raporty"); } }
        internal static Bitmap rozliczenia { get { return Obraz("rozliczenia"); } }
        internal static Bitmap sprzedaz { get { return Obraz("sprzedaz"); } }
        internal static Bitmap kasa { get { return Obraz("kasa"); } }
        internal static Bitmap dostawy_zwroty { get { return Obraz("dostawy_zwroty"); } }
        internal static Bitmap przesuniecia_mag { get { return Obraz("przesuniecia_mag"); } }
        internal static Bitmap zamowienia { get { return Obraz("zamowienia"); } }
        internal static Bitmap eksport { get { return Obraz("eksport"); } }
        internal static Bitmap tabela_obrotow { get { return Obraz("tabela_obrotow"); } }
        internal static Bitmap palety { get { return Obraz("palety"); } }
        internal static Bitmap tesco { get { return Obraz("tesco"); } }
        internal static Bitmap tesco2 { get { return Obraz("tesco2"); } }
        internal static Bitmap wydruki_zbiorcze { get { return Obraz("wydruki_zbiorcze"); } }
        internal static Bitmap tesco_wydruki { get { return Obraz("tesco_wydruki"); } }
        internal static Bitmap podglad_artykulu { get { return Obraz("podglad_artykulu"); } }
        internal static Bitmap edifact { get { return Obraz("edifact"); } }
        internal static Bitmap remanent2 { get { return Obraz("remanent2"); } }
        internal static Bitmap rotacja { get { return Obraz("rotacja"); } }
        internal static Bitmap BaseLinker { get { return Obraz("BaseLinker"); } }
    }
}
