// Stand-in for what the phone's build generates from Equation.xaml.
using System.Windows.Controls;
using AmCharts.Windows.QuickCharts;
using Microsoft.Phone.Controls;
using Phone.Controls;

namespace MathRocks
{
    public partial class Equation
    {
        internal TextBlock ApplicationTitle;
        internal TextBlock PageTitle;
        internal SerialChart chart;
        internal StackPanel contentArea;
        internal WrapPanel wp;
        internal ScrollableTextBlock tbResult;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/MathRocks;component/Equation.xaml", System.UriKind.Relative));
            this.ApplicationTitle = (TextBlock)this.FindName("ApplicationTitle");
            this.PageTitle = (TextBlock)this.FindName("PageTitle");
            this.chart = (SerialChart)this.FindName("chart");
            this.contentArea = (StackPanel)this.FindName("contentArea");
            this.wp = (WrapPanel)this.FindName("wp");
            this.tbResult = (ScrollableTextBlock)this.FindName("tbResult");
        }
    }
}
