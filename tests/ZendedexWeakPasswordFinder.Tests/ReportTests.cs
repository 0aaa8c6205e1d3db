/*
 * Renders a Report with a two-row summary, a critical chart with an image and one legend, a second
 * chart with neither image nor legends, and one message. It then checks the HTML for encoding,
 * section order and derived values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Xunit;
using Zendedex.WeakPasswordFinder.Business;
using Zendedex.WeakPasswordFinder.Templates;

namespace Zendedex.WeakPasswordFinder.Tests
{
    public class ReportTests
    {
        [Fact]
        public void TransformTextHoldsTheSummaryChartsAndMessages()
        {
            var summary = new DataTable("Weak Password Analysis Summary");
            summary.Columns.Add("Property", typeof(string));
            summary.Columns.Add("Value", typeof(int));
            summary.Rows.Add("Accounts with weak passwords", 1024);
            summary.Rows.Add("Passwords stored in LM hash form", 115);
            // 50 of 200 yields the width:25% checked below.
            var legend = new ChartLegend { LabelText = "Weak Passwords", Color = "#8B0000", NumericValue = 50, MaxNumericValue = 200 };

            string html = new Report
            {
                Title = "Weak Password Finder",
                Company = "Contoso & Sons",
                Domain = "contoso.com",
                ScanTime = TimeSpan.FromMinutes(14),
                Charts = new List<HTMLChart>
                {
                    new HTMLChart { Title = "Accounts with Weak Passwords", Explanation = "Guessable.", IsCritical = true, EncodedImage = "data:image/png;base64,AAAA", Legends = new[] { legend } },
                    new HTMLChart { Title = "Non-Unique Passwords", Explanation = "Shared.", Legends = new ChartLegend[0] }
                },
                Messages = new List<string> { "Scan <finished>" },
                SummaryTable = summary
            }.TransformText();

            // The & in the company and the angle brackets in the message must come out as
            // entities.
            Assert.Contains("Contoso &amp; Sons", html);
            Assert.Contains("00:14:00", html);
            // The patterns check order as well as presence: heading before labels, and each label
            // before its value.
            Assert.Matches("Weak Password Analysis Summary.*weak passwords.*1024.*LM hash form.*115", html);
            Assert.Matches("Accounts with Weak Passwords.*Critical.*Guessable.*Weak Passwords.*50.*width:25%", html);
            // Only the first chart has an image, so exactly one img tag appears.
            Assert.Single(Regex.Matches(html, "<img"));
            Assert.Contains("Scan &lt;finished&gt;", html);
        }
    }
}
