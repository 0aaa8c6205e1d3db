/*
 * Carries one chart's title, explanation, critical flag, encoded image and legend entries into the
 * HTML report template.
 */
using System.Web.UI.DataVisualization.Charting;

namespace Zendedex.WeakPasswordFinder.Business
{
    public class HTMLChart
    {
        public string Title { get; set; }

        public string Explanation { get; set; }

        public bool IsCritical { get; set; }

        public string EncodedImage { get; set; }

        public ChartLegend[] Legends { get; set; }
    }
}
