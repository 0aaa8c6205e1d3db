using System.Windows.Media;

namespace Zendedex.WeakPasswordFinder.Themes
{
    /// <summary>
    /// The default colours that BrandUtil falls back to when the settings name none.
    /// </summary>
    public static class ZendedexColors
    {
        public static readonly Color White = Colors.White;
        public static readonly Color Blue = Colors.Blue;
        public static readonly Color Black = Colors.Black;
        public static readonly Color Grey = Colors.Gray;
        public static readonly Color DarkGreen = Colors.DarkGreen;
        public static readonly Color LightGreen = Colors.LightGreen;
    }
}
