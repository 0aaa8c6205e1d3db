using System.Data;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;

namespace Zendedex.FreeTools.BrowserStoredPasswordDiscovery.Business.Core.Reports
{
    public class ChartFactory
    {
        /// <summary>
        /// Makes a chart of the data's size with one area and one series of the given type, one
        /// point a row, each point coloured from the palette in row order. The caller disposes it.
        /// </summary>
        public Chart Create(SeriesChartType type, ChartData data)
        {
            var chart = new Chart { Width = Unit.Pixel(data.Width), Height = Unit.Pixel(data.Height) };
            chart.ChartAreas.Add(new ChartArea(data.Name));
            var series = new Series(data.Name) { ChartType = type, ChartArea = data.Name };
            for (var i = 0; i < data.Data.Rows.Count; i++)
            {
                DataRow row = data.Data.Rows[i];
                int index = series.Points.AddXY(row[0], row[1]);
                series.Points[index].Color = data.PaletteColors[i % data.PaletteColors.Length];
            }
            chart.Series.Add(series);
            return chart;
        }
    }
}
