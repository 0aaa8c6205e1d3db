/*
 * Writes every report format into a new time-stamped folder. The instance CreateReports asks the
 * user for a parent folder, creates a subfolder named after the current time, and hands it to the
 * static overload. That overload finds each concrete IReportType in the loaded assemblies, creates
 * one with the theme, runs it and finally opens the folder. Errors on the instance path are passed
 * to ErrorRaised rather than thrown to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zendedex.WeakPasswordFinder.Themes;

namespace Zendedex.WeakPasswordFinder.Business
{
    public class ReportCreator
    {
        /// <summary>
        /// The folder name includes the time to the second, while file names carry only the date,
        /// so files inside one folder differ only by extension.
        /// </summary>
        private const string DirectoryNameFormat = "AlraTro - {0:yyyy-MM-dd HH-mm-ss}";
        private const string FileNameFormat = "AlraTro - {0:yyyy-MM-dd}.{1}";

        public event EventHandler<Exception> ErrorRaised;

        public BrandingTheme BrandTheme { get; set; }

        public void CreateReports()
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            // Cancelling the dialog returns without creating anything.
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                string directoryName = string.Format(DirectoryNameFormat, DateTime.Now);
                string directoryPath = Path.Combine(folderBrowserDialog.SelectedPath, directoryName);

                // Two runs in the same second would produce the same name, so an existing folder
                // is treated as an error rather than reused.
                if (Directory.Exists(directoryPath))
                {
                    throw new InvalidOperationException($"Directory [{directoryPath}] already exists.");
                }

                Directory.CreateDirectory(directoryPath);
                CreateReports(directoryPath, BrandTheme);
            }
            catch (Exception ex)
            {
                ErrorRaised(this, ex);
            }
        }

        public static void CreateReports(string directoryPath, BrandingTheme brandTheme)
        {
            if (string.IsNullOrEmpty(directoryPath))
            {
                throw new ArgumentException("Invalid directory path");
            }

            if (brandTheme == null)
            {
                throw new ArgumentNullException(nameof(brandTheme));
            }

            var type = typeof(IReportType);
            // Scans every loaded assembly. Each matching class needs a public parameterless
            // constructor, or CreateInstance throws.
            var types = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(s => s.GetTypes())
                .Where(p => type.IsAssignableFrom(p) && !p.IsInterface);

            foreach (var t in types)
            {
                var reportType = (IReportType)Activator.CreateInstance(t);
                reportType.BrandTheme = brandTheme;
                reportType.CreateReport(directoryPath);
            }

            // Runs only after every report has finished. An exception from any report stops the
            // remaining ones and leaves the folder unopened.
            Process.Start(directoryPath);
        }

        public static string GetFileName(string extension)
        {
            return string.Format(FileNameFormat, DateTime.Now, extension);
        }
    }
}
