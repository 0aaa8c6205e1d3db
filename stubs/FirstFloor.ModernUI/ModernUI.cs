// Stand-in for the FirstFloor.ModernUI library, which no registry here serves: the two control
// types and the XAML namespace that the desktop program uses, with none of the library's looks.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>
    /// The menu control that ZendedexModernMenu extends.
    /// </summary>
    public class ModernMenu : Control
    {
    }

    /// <summary>
    /// The window type that the ZendedexModernWindow style targets.
    /// </summary>
    public class ModernWindow : Window
    {
    }
}
