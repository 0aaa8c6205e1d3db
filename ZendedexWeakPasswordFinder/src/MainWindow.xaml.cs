/*
 * Loads brand settings from a JSON file beside the executable, fills the shared theme from them,
 * binds the window to it, and hands the same theme to a ReportCreator on each reports click.
 * Errors the creator raises through ErrorRaised are shown as a message box with their text. The
 * theme is filled before binding because it raises no change notifications.
 */
namespace Zendedex.WeakPasswordFinder
{
    using System;
    using System.IO;
    using System.Windows;
    using FirstFloor.ModernUI.Windows.Controls;
    using Newtonsoft.Json.Linq;
    using Zendedex.WeakPasswordFinder.Branding;
    using Zendedex.WeakPasswordFinder.Business;
    using Zendedex.WeakPasswordFinder.Themes;

    public partial class MainWindow : ModernWindow
    {
        private readonly BrandingTheme brandTheme = new BrandingTheme();

        /// <summary>
        /// The theme comes from Configuration/LPD_Configuration.json beside the executable.
        /// </summary>
        public MainWindow()
        {
            string appRoot = AppDomain.CurrentDomain.BaseDirectory;
            // A missing file or malformed JSON throws here, inside the constructor, before the
            // window exists.
            var lpdConfig = JObject.Parse(File.ReadAllText(Path.Combine(appRoot, "Configuration/LPD_Configuration.json")));
            BrandUtil.SetCompanyTheme(new BrandingManager(lpdConfig, appRoot), brandTheme);
            DataContext = brandTheme;
            InitializeComponent();
        }

        private void CreateReportsButton_OnClick(object sender, RoutedEventArgs e)
        {
            var reportCreator = new ReportCreator { BrandTheme = brandTheme };
            reportCreator.ErrorRaised += (creator, ex) => MessageBox.Show(ex.Message);
            reportCreator.CreateReports();
        }
    }
}
