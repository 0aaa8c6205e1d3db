/*
 * Handles the title bar of a window template kept in a resource dictionary: the close button shuts
 * down the window's dispatcher, and a left press elsewhere on the bar drags the window. Both
 * handlers locate the window from the sender and do nothing unless it is a MainWindow.
 */
namespace Zendedex.WeakPasswordFinder.Themes
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public partial class ZendedexModernWindow : ResourceDictionary
    {
        private void TitleCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            var window = this.GetParentWindow(sender);
            window?.Dispatcher.InvokeShutdown();
        }

        private void WindowTitleBar_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Presses from buttons are skipped so the close button still gets its click, and
            // DragMove only works while the left button is held.
            if (e.Source is ButtonBase ||
                e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var window = this.GetParentWindow(sender);
            window?.DragMove();
        }

        /// <summary>
        ///     Get the parent window of a dependency object
        /// </summary>
        private MainWindow GetParentWindow(object dependencyObject)
        {
            var dependency = dependencyObject as DependencyObject;
            // A sender outside any window, or inside a window that is not a MainWindow, yields
            // null.
            return dependency == null ? null : Window.GetWindow(dependency) as MainWindow;
        }
    }
}
