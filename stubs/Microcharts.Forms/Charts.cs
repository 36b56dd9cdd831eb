// Stand-in for Microcharts (not available here): the chart model the home page builds, a
// DonutChart holding Entries (value, SkiaSharp colour). Nothing is drawn.
using System.Collections.Generic;
using SkiaSharp;

namespace Microcharts
{
    public abstract class Chart
    {
        public IEnumerable<Entry> Entries { get; set; } = new List<Entry>();
    }

    public class DonutChart : Chart
    {
    }

    public class Entry
    {
        public Entry(float value)
        {
            Value = value;
        }

        public float Value { get; }

        public SKColor Color { get; set; }
    }
}
