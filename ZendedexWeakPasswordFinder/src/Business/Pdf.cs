/*
 * Produces the PDF report in two stages. GenerateHtml builds nine charts from DataProcessor tables
 * and the overall summary, and writes them through HtmlHelper to an HTML file in the target
 * directory. ConvertHtmlToPdf then runs an external converter on that file to write the PDF beside
 * it. BrandTheme must be set before CreateReport is called, because HtmlHelper rejects a null
 * theme. The HTML file is left in the directory after conversion.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.DataVisualization.Charting;
using Zendedex.WeakPasswordFinder.Properties;
using Zendedex.WeakPasswordFinder.Templates;
using Zendedex.WeakPasswordFinder.Themes;

namespace Zendedex.WeakPasswordFinder.Business
{
    public class Pdf : IReportType
    {
        public string Extension => "pdf";

        public BrandingTheme BrandTheme { get; set; }

        public void CreateReport(string directory)
        {
            // create html

            var htmlFilePath = GenerateHtml(directory);

            // convert the html to PDF
            string fileName = ReportCreator.GetFileName(Extension);
            // The HTML and PDF names both come from ReportCreator's date-based name and differ
            // only in extension.
            var savePath = Path.Combine(directory, fileName);
            ConvertHtmlToPdf(directory, savePath, htmlFilePath);
        }

        public string GenerateHtml(string directory)
        {
            var helper = new HtmlHelper(BrandTheme);
            var pdfCharts = new List<HTMLChart>();

            // Each chart counts as critical when its counter is above zero, which selects the
            // high-risk colours. Only the first legend, the weak count, is kept, so the "Unknown"
            // remainder is not listed.
            var pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Accounts with Weak Passwords", (InformationStore.Instance.WeakPasswordCount > 0), Resources.WeakPaswordsInfo, DataProcessor.CreateWeakPasswordSummaryTable());
            pdfChart.Legends = pdfChart.Legends.Take(1).ToArray();
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Bar, "Non-Unique Passwords", (InformationStore.Instance.NonUniquePasswordsCount > 0), Resources.NonUniquePasswordsInfo, DataProcessor.CreateDuplicatePasswordsSummaryTable());
            // The bar image is dropped, so this chart shows only the legends for its four
            // group-size buckets.
            pdfChart.EncodedImage = null;
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Passwords Stored Using Reversible Encryption", (InformationStore.Instance.ClearTextPasswordCount > 0), Resources.ReversiblePasswordsInfo, DataProcessor.CreateReversiblyEncryptedPasswordsSummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Accounts with LM Hashes", (InformationStore.Instance.LMHashCount > 0), Resources.LMHashesInfo, DataProcessor.CreateLMHashSummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Computer Accounts with Default Passwords", (InformationStore.Instance.DefaultComputerPasswordCount > 0), Resources.DefaultPasswordsInfo, DataProcessor.CreateDefaultComputerPasswordSummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Delegation of Privileged Accounts", (InformationStore.Instance.DelegatableAdminsCount > 0), Resources.PrivilegedDelegationInfo, DataProcessor.CreateDelegatableAdminsSummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Accounts without Kerberos AES Keys", (InformationStore.Instance.AESKeysMissingCount > 0), Resources.NoAESKeysInfo, DataProcessor.CreateAesMissingSummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Accounts with Kerberos DES Only", (InformationStore.Instance.DESEncryptionOnlyCount > 0), Resources.DESOnlyInfo, DataProcessor.CreateDESEncryptionOnlySummaryTable());
            pdfCharts.Add(pdfChart);

            pdfChart = helper.CreateHTMLChart(SeriesChartType.Doughnut, "Accounts without Kerberos Pre-Authentication", (InformationStore.Instance.PreAuthNotRequiredCount > 0), Resources.NoPreAuthenticationInfo, DataProcessor.CreatePreAuthNotRequiredSummaryTable());
            pdfCharts.Add(pdfChart);

            var summaryTable = DataProcessor.CreateOverallSummaryTable();
            // The list stays empty, so the report shows no messages.
            var messages = new List<string>();
            var htmlFilePath = Path.Combine(directory, ReportCreator.GetFileName("html"));
            helper.GenerateHtmlReport(htmlFilePath, pdfCharts, summaryTable, messages);

            return htmlFilePath;
        }

        private static void ConvertHtmlToPdf(string directory, string fileName, string htmlFileName)
        {
            // Letter page size, zero margins, smart shrinking turned off and UTF-8 input, all
            // passed as one option string.
            var options = new List<string>
            {
                "-s Letter -B 0 -L 0 -R 0 -T 0 --disable-smart-shrinking --encoding utf-8"
            };

            // When the display is scaled above 1, the zoom is set to the vertical factor with two
            // decimals in invariant culture; for example, 1.5 gives "--zoom 1.50".
            var scale = DisplayDeviceHelper.GetScalingFactor();
            if (scale.Y > 1)
            {
                // Adjust the zoom to account for the higher resolution.
                var zoom = FormattableString.Invariant($"--zoom {scale.Y:0.00}");
                options.Add(zoom);
            }

            // Splits the full PDF path at its last backslash into a folder and a file name,
            // because the generator takes them as separate arguments. A path with no backslash
            // makes Substring throw.
            var pdfOutputLocation = fileName.Substring(0, fileName.LastIndexOf("\\", StringComparison.Ordinal));
            // The HTML path is quoted so that spaces survive on the command line. The converter
            // executable is looked for in the application's base directory.
            PdfGenerator.HtmlToPdf(directory, pdfOutputLocation, fileName.Split('\\').Last(),
                new[] { string.Format("\"{0}\"", htmlFileName) }, options.ToArray(), AppDomain.CurrentDomain.BaseDirectory + "\\wkhtmltopdf.exe");
        }
    }
}
