/*
 * Creates and shows a new main window from the application's startup handler.
 */
namespace Zendedex.WeakPasswordFinder
{
    using System.Windows;

    public partial class App : Application
    {
        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            new MainWindow().Show();
        }
    }
}
