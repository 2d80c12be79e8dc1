using System;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using NumericalMethods;
using MathRocks.ViewModels;
using MathRocks.Models;


namespace MathRocks
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = App.ViewModel;
            this.Loaded += MainPage_Loaded;
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Rewrites Spanish or English Wikipedia links to the mobile host; other links come back
        /// unchanged.
        /// </summary>
        public string GetWikipediaUrl(string wikiuri)
        {
            if (!string.IsNullOrEmpty(wikiuri))
            {
                if (wikiuri.Contains("es.wikipedia"))
                {
                    // For example, "es.wikipedia.org/x" becomes "m.wikipedia.org/x".
                    return wikiuri.Replace("es.wiki", "m.wiki");
                }
                else if (wikiuri.Contains("en.wikipedia"))
                {
                    return wikiuri.Replace("en.wiki", "m.wiki");
                }
            }
            return wikiuri;
        }
    }
}
