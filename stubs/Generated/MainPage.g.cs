// Stand-in for what the phone's build generates from MainPage.xaml.
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace MathRocks
{
    public partial class MainPage
    {
        internal Pivot pivot;
        internal ListBox FirstListBox;
        internal ListBox SavedListBox;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/MathRocks;component/MainPage.xaml", System.UriKind.Relative));
            this.pivot = (Pivot)this.FindName("pivot");
            this.FirstListBox = (ListBox)this.FindName("FirstListBox");
            this.SavedListBox = (ListBox)this.FindName("SavedListBox");
        }
    }
}
