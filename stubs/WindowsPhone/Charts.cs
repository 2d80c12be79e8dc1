// Stand-in for the chart (AmCharts QuickCharts) and the scrollable text block the method page
// uses: they hold what the app gives them, and the host prints the chart's points.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace AmCharts.Windows.QuickCharts
{
    public class SerialChart : FrameworkElement
    {
        public SerialChart()
        {
            Graphs = new List<LineGraph>();
        }

        public string CategoryValueMemberPath { get; set; }

        public List<LineGraph> Graphs { get; private set; }

        public IEnumerable DataSource { get; set; }

        public Brush PlotAreaBackground { get; set; }

        public Brush AxisForeground { get; set; }
    }

    public class LineGraph
    {
        public string ValueMemberPath { get; set; }

        public Brush Brush { get; set; }
    }
}

namespace Phone.Controls
{
    public class ScrollableTextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}
