/*
 * A contract for report generators, each of which exposes a file extension and a settable branding
 * theme and writes a report to a named file or directory.
 */
using Zendedex.WeakPasswordFinder.Themes;
using Zendedex.WeakPasswordFinder.Branding;
namespace Zendedex.WeakPasswordFinder.Business {
    public interface IReportType {
        //
        // Properties
        //
        string Extension {
            get;
        }
        BrandingTheme BrandTheme {
            get;
            set;
        }
        //
        // Methods
        //
        void CreateReport(string fileOrDirectoryName);
    }
}
