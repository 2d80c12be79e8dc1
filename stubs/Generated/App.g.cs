// Stand-in for what the phone's build generates from App.xaml.
namespace MathRocks
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/MathRocks;component/App.xaml", System.UriKind.Relative));
        }
    }
}
