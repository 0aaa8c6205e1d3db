using System.Data;
using System.Drawing;

namespace Zendedex.FreeTools.BrowserStoredPasswordDiscovery.Business.Core.Reports
{
    /// <summary>
    /// What a chart shows: a table whose column 0 is the label and column 1 the value, its size in
    /// pixels and the colours its points take in row order.
    /// </summary>
    public class ChartData
    {
        public DataTable Data { get; set; }

        public string Name { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public Color[] PaletteColors { get; set; }
    }
}
