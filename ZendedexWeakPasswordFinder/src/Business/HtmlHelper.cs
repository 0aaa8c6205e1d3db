/*
 * Builds the HTML report. CreateHTMLChart renders a summary DataTable as a PNG data URI plus
 * legend entries, with colours taken from the branding theme according to whether the chart is
 * critical. GenerateHtmlReport then fills the Report template with those charts, the summary
 * table, the messages and the counters from the InformationStore singleton, and writes the
 * resulting text to a file. Charts must be built before the report, because GenerateHtmlReport
 * only embeds the list it is handed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI.DataVisualization.Charting;
using Zendedex.FreeTools.BrowserStoredPasswordDiscovery.Business.Core.Reports;
using Zendedex.WeakPasswordFinder.Templates;
using Zendedex.WeakPasswordFinder.Themes;
using Color = System.Windows.Media.Color;

namespace Zendedex.WeakPasswordFinder.Business
{
    public class HtmlHelper
    {
        /// <summary>
        /// Used as both the width and the height of every chart, and as spare capacity when
        /// building the data URI string.
        /// </summary>
        private const int ChartDoughnutSize = 150;

        public HtmlHelper(BrandingTheme brandingTheme)
        {
            BrandTheme = brandingTheme ?? throw new ArgumentNullException(nameof(brandingTheme));
        }

        public BrandingTheme BrandTheme { get; }

        public void GenerateHtmlReport(string fileNameWithPath, List<HTMLChart> htmlCharts, DataTable summaryTable, List<string> messages)
        {
            // The scan duration comes from the stored start and end times. ScanDate, by contrast,
            // is the moment the report is generated.
            var timeDifference = InformationStore.Instance.ScanEndTime.Subtract(InformationStore.Instance.ScanStartTime);
            string outputContent = new Report
            {
                Title = BrandTheme.HeaderText,
                Company = InformationStore.Instance.CompanyName,
                ScanDate = DateTime.Now,
                ScanTime = timeDifference,
                Domain = InformationStore.Instance.DomainName,
                UserGuideLink = BrandTheme.UserGuideLink,
                ProductLink = BrandTheme.ReportProductLink,
                WeaknessesCount = InformationStore.Instance.WeaknessesCount,
                AccountsTotalCount = InformationStore.Instance.AccountsTotalCount,
                AccountsEnabledCount = InformationStore.Instance.AccountsEnabledCount,
                Charts = htmlCharts,
                Messages = messages,
                SummaryTable = summaryTable
            }.TransformText();
            // Writes through a StreamWriter on the path, which replaces any file already there.
            Save(fileNameWithPath, outputContent);
        }

        public HTMLChart CreateHTMLChart(SeriesChartType type, string name, bool critical, string explanation, DataTable data)
        {
            // The first two colours follow criticality, as the high-risk or acceptable-risk colour
            // and its back colour. The moderate-risk pair comes next. Each theme colour is copied
            // channel by channel, alpha included, into a System.Drawing colour.
            var chartData = new ChartData
            {
                Data = data,
                Name = name,
                Width = ChartDoughnutSize,
                Height = ChartDoughnutSize,
                PaletteColors = (new[] { critical ? BrandTheme.ReportHighRiskColor : BrandTheme.ReportAcceptableRiskColor, critical ? BrandTheme.ReportHighRiskBackColor : BrandTheme.ReportAcceptableRiskBackColor, BrandTheme.ReportModerateRiskColor, BrandTheme.ReportModerateRiskBackColor }).Select(color => System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B)).ToArray()
            };
            var chart = new HTMLChart { Title = name, Explanation = explanation, IsCritical = critical };
            // The chart is disposed at the end of this block, so the image and the legends must
            // both be taken inside it.
            using (var ourChart = new ChartFactory().Create(type, chartData))
            {
                chart.EncodedImage = LoadAndEncodeChart(ourChart);
                chart.Legends = AddChartLegend(chartData);
            }
            return chart;
        }

        /// <summary>
        /// Makes one legend per row. The label comes from column 0, the colour from the palette by
        /// row index (wrapping round when there are more rows than colours), and the number from
        /// column 1 when it parses as an int.
        /// </summary>
        private ChartLegend[] AddChartLegend(ChartData data)
        {
            var legends = new List<ChartLegend>();
            // No legend data when fewer than two columns exist
            if (data.Data.Columns.Count < 2)
            {
                return legends.ToArray();
            }
            // Starting at 1 keeps the scale above zero when every value is 0 or fails to parse.
            int maxValue = 1;
            // An empty palette skips the loop entirely, which avoids a modulo by zero.
            for (var i = 0; i < data.Data.Rows.Count && data.PaletteColors.Length > 0; i++)
            {
                DataRow row = data.Data.Rows[i];
                var legend = new ChartLegend
                {
                    LabelText = row[0].ToString(), 
                    Color = System.Drawing.ColorTranslator.ToHtml(data.PaletteColors[i % data.PaletteColors.Length])
                };

                int legendValue;
                if (int.TryParse(row[1].ToString(), out legendValue))
                {
                    legend.NumericValue = legendValue;
                    maxValue = legendValue > maxValue ? legendValue : maxValue;
                }

                legends.Add(legend);
            }

            //Add 20% to max value
            maxValue = maxValue + (int)Math.Ceiling((maxValue * 0.2));
            foreach (var legend in legends)
            {
                legend.MaxNumericValue = maxValue;
            }

            return legends.ToArray();
        }

        private void Save(string pathToSaveIn, string outputContent)
        {
            using (StreamWriter writer = new StreamWriter(pathToSaveIn))
            {
                writer.Write(outputContent);
            }
        }

        /// <summary>
        /// Reads an embedded resource into memory and returns plain base64, without a data URI
        /// prefix. A resource that is not found throws instead.
        /// </summary>
        private string LoadAndEncodeImageFromResource(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new NullReferenceException("Image Stream Is Null");
                }

                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return Convert.ToBase64String(memory.ToArray());
                }
            }
        }

        /// <summary>
        /// Returns the raw base64 of a file on disk, also without a data URI prefix.
        /// </summary>
        private string LoadAndEncodeImageFromFile(string name)
        {
            byte[] image = File.ReadAllBytes(name);
            return Convert.ToBase64String(image);
        }

        /// <summary>
        /// Saves the chart as PNG and puts the MIME header in front, so the string can be used
        /// directly as an image source.
        /// </summary>
        private string LoadAndEncodeChart(Chart chart)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                chart.SaveImage(memory, ChartImageFormat.Png);
                var imageArray = memory.ToArray();
                // The capacity is only a starting size; the builder grows as the base64 text
                // needs.
                var sb = new StringBuilder(imageArray.Length + ChartDoughnutSize);
                sb.Append("data:image/png;base64,");
                sb.Append(Convert.ToBase64String(imageArray));
                return sb.ToString();
            }
        }
    }
}
