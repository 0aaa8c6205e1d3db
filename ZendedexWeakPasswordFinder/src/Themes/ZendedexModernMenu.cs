namespace Zendedex.WeakPasswordFinder.Themes
{
    using System.Windows;
    using System.Windows.Media;
    using FirstFloor.ModernUI.Windows.Controls;

    /// <summary>
    /// Adds separately styleable brushes for ordinary menu items and for the active item.
    /// </summary>
    public class ZendedexModernMenu : ModernMenu
    {
        /// <summary>
        /// The name registered below must equal this property name for XAML and bindings to find
        /// it. If unset, the brush is null.
        /// </summary>
        public Brush MenuItemForeground
        {
            get { return (Brush)GetValue(MenuItemForegroundProperty); }
            set { SetValue(MenuItemForegroundProperty, value); }
        }

        public Brush MenuActiveForeground
        {
            get { return (Brush)GetValue(MenuActiveForegroundProperty); }
            set { SetValue(MenuActiveForegroundProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MenuItemForeground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MenuItemForegroundProperty =
            DependencyProperty.Register("MenuItemForeground", typeof(Brush), typeof(ZendedexModernMenu));

        // Using a DependencyProperty as the backing store for MenuActiveForeground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MenuActiveForegroundProperty =
            DependencyProperty.Register("MenuActiveForeground", typeof(Brush), typeof(ZendedexModernMenu));
    }
}
