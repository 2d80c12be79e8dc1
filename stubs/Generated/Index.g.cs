// Stand-in for what the phone's build generates from Index.xaml.
using System.Windows.Controls;

namespace MathRocks
{
    public partial class Index
    {
        internal TextBlock PageTitle;
        internal ListBox FirstListBox;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/MathRocks;component/Index.xaml", System.UriKind.Relative));
            this.PageTitle = (TextBlock)this.FindName("PageTitle");
            this.FirstListBox = (ListBox)this.FindName("FirstListBox");
        }
    }
}
