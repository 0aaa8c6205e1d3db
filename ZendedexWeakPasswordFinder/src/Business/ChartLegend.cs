namespace Zendedex.WeakPasswordFinder.Business
{
    /// <summary>
    /// One legend row of a report chart. Color is an HTML colour, and NumericValue is drawn as a
    /// bar against MaxNumericValue.
    /// </summary>
    public class ChartLegend
    {
        public string LabelText { get; set; }

        public string Color { get; set; }

        public int NumericValue { get; set; }

        public int MaxNumericValue { get; set; }
    }
}
