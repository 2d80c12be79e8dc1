/*
 * Lists the methods of one section, chosen by the sectionIndex query value, and opens the equation
 * page for a tapped method. OnNavigatedTo builds a fresh IndexViewModel for that index, loads it,
 * binds it and sets the lower-case title. The list's selection handler either offers the store
 * page to a trial user tapping a locked method or navigates on with both indexes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using NumericalMethods;
using MathRocks.ViewModels;
using MathRocks.Models;
using Microsoft.Phone.Tasks;
using MathRocks.Resources;

namespace MathRocks
{
    public partial class Index : PhoneApplicationPage
    {
        /// <summary>
        /// Stays -1 until a sectionIndex arrives in the query string; it is passed on unchanged to
        /// the equation page.
        /// </summary>
        int _sectionIndex = -1;
        IndexViewModel _viewModel;

        // Constructor
        public Index()
        {
            InitializeComponent();
            Loaded += Index_Loaded;
        }

        private void Index_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing the selection on load lets the same method be tapped again; the change to
            // -1 also fires SelectionChanged, which the -1 check ignores.
            FirstListBox.SelectedIndex = -1;
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            string indexStr = ""; // sectionindex

            if (NavigationContext.QueryString.TryGetValue("sectionIndex", out indexStr))
            {
                // int.Parse throws on a non-numeric value, and an index outside the cached section
                // list throws in LoadData.
                _sectionIndex = int.Parse(indexStr);

                _viewModel = new IndexViewModel(_sectionIndex);

                if (!_viewModel.IsDataLoaded)
                    _viewModel.LoadData();

                this.DataContext = _viewModel;
                PageTitle.Text = _viewModel.Section.Title.ToLowerInvariant();
            }
        }

        private void FirstListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (FirstListBox.SelectedIndex != -1)
            {
                if (_viewModel.IsInTrialMode && !((FirstListBox.Items[FirstListBox.SelectedIndex] as Method).EnabledInTrialMode))
                {
                    if (MessageBox.Show(AppResources.FunctionalityNotEnabledInTrial, AppResources.TrialMode, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                        marketplaceDetailTask.Show();
                    }
                }
                else
                {
                    // The list position is used as methodIndex, so the list order must match
                    // Section.Methods; e.g. the third item in section 1 gives
                    // sectionIndex=1&methodIndex=2.
                    NavigationService.Navigate(new System.Uri(string.Format("/Equation.xaml?sectionIndex={0}&methodIndex={1}", _sectionIndex, FirstListBox.SelectedIndex), UriKind.Relative));
                }
            }
        }
    }
}
