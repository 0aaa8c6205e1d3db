/*
 * Builds one HTML page in a single pass into a StringBuilder. The order is fixed: the head with
 * the embedded style, a table of the scan figures, the summary table, a block for each chart, the
 * messages, then the two links. TransformText enumerates SummaryTable, Charts, Messages and each
 * chart's Legends, so these must not be null. An empty table or list simply leaves its part empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Zendedex.WeakPasswordFinder.Business;
using static System.Net.WebUtility;

namespace Zendedex.WeakPasswordFinder.Templates
{
    /// <summary>
    /// The HTML report: one self-contained page with the scan's figures, the summary table, one
    /// section a chart and the messages. Every text is HTML-encoded.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// The .bar rule gives each legend bar a 200px grey track, and its inner div takes the
        /// percentage width computed per legend row. page-break-inside:avoid keeps a chart block on
        /// one printed page.
        /// </summary>
        private const string Style = "body{font-family:Arial,sans-serif;margin:24px;color:#222}" +
            "table{border-collapse:collapse}td,th{border:1px solid #ccc;padding:4px 8px;text-align:left}" +
            ".chart{margin:16px 0;page-break-inside:avoid}.critical{color:#a00;font-weight:bold}" +
            ".legend td{border:none}.swatch{display:inline-block;width:12px;height:12px}" +
            ".bar{display:inline-block;width:200px;background:#eee}.bar div{height:12px}";

        public string Title { get; set; }
        public string Company { get; set; }
        public string Domain { get; set; }
        public DateTime ScanDate { get; set; }
        public TimeSpan ScanTime { get; set; }
        public string UserGuideLink { get; set; }
        public string ProductLink { get; set; }
        public int WeaknessesCount { get; set; }
        public int AccountsTotalCount { get; set; }
        public int AccountsEnabledCount { get; set; }
        public List<HTMLChart> Charts { get; set; }
        public List<string> Messages { get; set; }
        public DataTable SummaryTable { get; set; }

        public string TransformText()
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>").Append(HtmlEncode(Title))
                .Append("</title><style>").Append(Style).Append("</style></head><body>");
            html.Append("<h1>").Append(HtmlEncode(Title)).Append("</h1><table>");
            AddRow(html, "Company", Company);
            AddRow(html, "Domain", Domain);
            AddRow(html, "Scan date", ScanDate.ToString("yyyy-MM-dd HH:mm"));
            // The hh pattern shows only the hours part of the span, so 14 minutes gives 00:14:00
            // and whole days are not shown.
            AddRow(html, "Scan duration", ScanTime.ToString(@"hh\:mm\:ss"));
            AddRow(html, "Weaknesses", WeaknessesCount.ToString());
            AddRow(html, "Accounts", AccountsTotalCount.ToString());
            AddRow(html, "Enabled accounts", AccountsEnabledCount.ToString());
            html.Append("</table>");

            // The section heading is the table's own name.
            html.Append("<h2>").Append(HtmlEncode(SummaryTable.TableName)).Append("</h2><table>");
            foreach (DataRow row in SummaryTable.Rows)
            {
                // Rows are read by position, with column 0 as the label and column 1 as the value,
                // each turned to text by ToString whatever its column type.
                AddRow(html, row[0].ToString(), row[1].ToString());
            }
            html.Append("</table>");

            foreach (var chart in Charts)
            {
                html.Append("<div class=\"chart\"><h2>").Append(HtmlEncode(chart.Title)).Append("</h2>");
                if (chart.IsCritical)
                {
                    html.Append("<p class=\"critical\">Critical</p>");
                }
                html.Append("<p>").Append(HtmlEncode(chart.Explanation)).Append("</p>");
                // A chart without an image still gets its title, explanation and legend. The
                // source, such as a data: URI, is encoded as an attribute value.
                if (chart.EncodedImage != null)
                {
                    html.Append("<img src=\"").Append(HtmlEncode(chart.EncodedImage)).Append("\" alt=\"\">");
                }
                html.Append("<table class=\"legend\">");
                foreach (var legend in chart.Legends)
                {
                    // Encoded once and used twice, for the swatch and for the bar fill.
                    var color = HtmlEncode(legend.Color);
                    // Integer arithmetic multiplies before dividing so small shares don't truncate
                    // to 0. For example, 50 of 200 gives 100*50/200 = 25, written as width:25%. A
                    // value above the maximum gives more than 100, and a MaxNumericValue of 0
                    // throws DivideByZeroException.
                    var percent = 100 * legend.NumericValue / legend.MaxNumericValue;
                    html.Append("<tr><td><span class=\"swatch\" style=\"background:").Append(color).Append("\"></span></td><td>")
                        .Append(HtmlEncode(legend.LabelText)).Append("</td><td>").Append(legend.NumericValue)
                        .Append("</td><td><span class=\"bar\"><div style=\"width:").Append(percent)
                        .Append("%;background:").Append(color).Append("\"></div></span></td></tr>");
                }
                html.Append("</table></div>");
            }

            foreach (var message in Messages)
            {
                html.Append("<p>").Append(HtmlEncode(message)).Append("</p>");
            }

            // Both links are encoded as attribute values.
            html.Append("<p><a href=\"").Append(HtmlEncode(UserGuideLink)).Append("\">User guide</a> | <a href=\"")
                .Append(HtmlEncode(ProductLink)).Append("\">Product page</a></p></body></html>");
            return html.ToString();
        }

        /// <summary>
        /// Encodes label and value alike, so summary labels and counts can't inject markup.
        /// </summary>
        private static void AddRow(StringBuilder html, string label, string value)
        {
            html.Append("<tr><th>").Append(HtmlEncode(label)).Append("</th><td>").Append(HtmlEncode(value)).Append("</td></tr>");
        }
    }
}
