/*
 * Drives the main pivot page: a section list, a list of saved inputs and a settings panel built at
 * run time. On first load it fills the shared view model and builds one control per setting. Each
 * control is two-way bound to that setting's Value, so edits go straight into the SettingsManager
 * model until the save button writes them. Tapping a section or a saved entry navigates by index
 * through query strings, and saved entries are held to the same trial lock as the section page.
 * Context-menu actions delete or rename an entry through Storage and then raise StorageItems so
 * the list is read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using MathRocks.Resources;
using NumericalMethods;
using MathRocks.ViewModels;
using MathRocks.Models;


namespace MathRocks
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Set in LoadSettings and used by the save button; it owns the setting objects that the
        /// generated controls are bound to.
        /// </summary>
        public MathRocks.Models.SettingsManager model;
        LocalizedStrings _strings;
        public MainPage()
        {
            InitializeComponent();
            DataContext = App.ViewModel;
            Loaded += new RoutedEventHandler(MainPage_Loaded);
            pivot.SelectionChanged += new SelectionChangedEventHandler(pivot_SelectionChanged);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }

        void pivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            

        }

        // Load data for the ViewModel Items
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Resetting both lists on each load lets the entry tapped before navigating away be
            // tapped again; the -1 checks in the handlers ignore the change this fires.
            FirstListBox.SelectedIndex = -1;
            SavedListBox.SelectedIndex = -1;
            // The settings panel is built only together with the first data load, so coming back
            // to the page does not add a second set of controls.
            if (!App.ViewModel.IsDataLoaded)
            {
                App.ViewModel.LoadData();
                LoadSettings();
            }
        }
        void LoadSettings()
        {
            model = new Models.SettingsManager();
            // FindName looks up the element by its XAML name; if it is missing, the method returns
            // before adding anything, with model already set.
            var settingsGrid = this.FindName("settingsGrid") as Grid;
            if (settingsGrid == null)
                return;
            var mainContentStack = new StackPanel();
            foreach (var setting in model.Settings.Setting)
            {
                var lblSetting = new TextBlock() { Text = string.Format("{0}", setting.Name.Trim()), Margin = new Thickness(12,0,0,0) };
                // A type not listed here gets no control; the label made above is used only in the
                // text-box case.
                switch (setting.Type)
                {
                    case eDataType.Boolean:
                        // The control name drops spaces, e.g. a setting named "Show Grid" gives
                        // tsShowGrid.
                        var cts = new Microsoft.Phone.Controls.ToggleSwitch() { Name = string.Format("ts{0}", setting.Name.Replace(" ", string.Empty)), Header = setting.Name };
                        cts.SetBinding(Microsoft.Phone.Controls.ToggleSwitch.IsCheckedProperty, new System.Windows.Data.Binding("Value") { Mode = System.Windows.Data.BindingMode.TwoWay, Source = setting });
                        mainContentStack.Children.Add(cts);
                        break;
                    case eDataType.Integer:
                    case eDataType.Decimal:
                    case eDataType.String:
                        var txtSetting = new System.Windows.Controls.TextBox() { Name = string.Format("txt{0}", setting.Name.Replace(" ", string.Empty)), Height = 72, TextWrapping = TextWrapping.Wrap, MaxLength=50 };
                        txtSetting.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding("Value") { Mode = System.Windows.Data.BindingMode.TwoWay, Source = setting });
                        // String settings get the text keyboard, and Integer and Decimal settings
                        // get the number keyboard.
                        txtSetting.InputScope = new System.Windows.Input.InputScope() { Names = { new System.Windows.Input.InputScopeName() { NameValue = setting.Type.Equals(eDataType.String) ? System.Windows.Input.InputScopeNameValue.Text : System.Windows.Input.InputScopeNameValue.Number } } };
                        mainContentStack.Children.Add(lblSetting);
                        mainContentStack.Children.Add(txtSetting);
                        break;
                    case eDataType.StringArray:
                        var lp = new Microsoft.Phone.Controls.ListPicker() { Header = string.Format("{0}", setting.Name.Trim())};
                        var lplist = new List<string>();
                        // The picker lists the Value strings of the setting's StringItem entries;
                        // SelectedItem is bound to the setting's Value, so the chosen string is
                        // written back to it.
                        foreach (var item in setting.StringItem)
                        {
                            lplist.Add(item.Value);
                        }
                        lp.ItemsSource = lplist;
                        lp.SetBinding(Microsoft.Phone.Controls.ListPicker.SelectedItemProperty, new System.Windows.Data.Binding("Value") { Mode = System.Windows.Data.BindingMode.TwoWay, Source = setting });
                        mainContentStack.Children.Add(lp);
                        break;
                }                
            }  
            settingsGrid.Children.Add( mainContentStack);
        }
        private void SaveSettings_Click(object sender, RoutedEventArgs e)
        {
            // Writes the bound values. The message warns that they apply later, because App
            // applies settings only in Application_Launching.
            model.SaveSettings();
            MessageBox.Show(AppResources.SettingsWillTakeEffect);
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            EmailComposeTask emailComposeTask = new EmailComposeTask
            {
                To = AppResources.SupportEmail,
                Subject = AppResources.AppName                
            };
            emailComposeTask.Show();
        }
        private void FirstListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (FirstListBox.SelectedIndex != -1)
                NavigationService.Navigate(new Uri("/Index.xaml?sectionIndex=" + FirstListBox.SelectedIndex, UriKind.Relative));
        }

        private void SavedListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SavedListBox.SelectedIndex == -1)
                return;
            // The saved entry keeps the section and method indexes it was stored with; they index
            // App.ViewModel.Items, so they must still match the loaded method list.
            var item = SavedListBox.Items[SavedListBox.SelectedIndex] as NumericalMethods.StorageItem;
            // The trial lock holds here as on the section page.
            if (App.ViewModel.IsInTrialMode && !App.ViewModel.Items[item.SectionIndex].Methods[item.MethodIndex].EnabledInTrialMode)
            {
                if (MessageBox.Show(AppResources.FunctionalityNotEnabledInTrial, AppResources.TrialMode, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.Show();
                }
            }
            else
            {
                // Sends the entry's Id as fromSaved, alongside the same two indexes the section
                // page uses.
                NavigationService.Navigate(new Uri(string.Format("/Equation.xaml?sectionIndex={0}&methodIndex={1}&fromSaved={2}", item.SectionIndex, item.MethodIndex, item.Id), UriKind.Relative));
            }
        }

        private void RemoveFromSaved_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(AppResources.AreYouSureYouWantToDelete,
                            AppResources.Confirmation,
                            MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The menu item's DataContext is the saved entry of the row the menu was
                    // opened on.
                    var item = (sender as MenuItem).DataContext as NumericalMethods.StorageItem;
                    var store = new Storage();
                    store.Delete(item);
                    // StorageItems reads storage again on every get, so raising it makes the bound
                    // list drop the deleted entry.
                    App.ViewModel.NotifyPropertyChanged("StorageItems");
                }
            }
            catch (Exception)
            {
                
                // Any exception from the cast, the Storage call or the notification ends here with
                // a generic message and is not rethrown.
                MessageBox.Show(AppResources.AnErrorOccurs,
                            AppResources.Error,
                            MessageBoxButton.OK);
            }
        }

        private void Rename_Click(object sender, RoutedEventArgs e)
        {
            var item = (sender as MenuItem).DataContext as NumericalMethods.StorageItem;
            // Shows the system text prompt titled "rename", with the entry's Name as the
            // description and its CustomName as the default text; the callback runs when the
            // prompt closes.
            Guide.BeginShowKeyboardInput(PlayerIndex.One, "rename", item.Name, item.CustomName, result =>
            {
                // A cancelled prompt gives null and changes nothing.
                var name = Guide.EndShowKeyboardInput(result);
                if (name == null)
                    return;
                item.CustomName = name;
                // Update writes the new name to storage; raising StorageItems then reads the list
                // again so the row shows the new name.
                new Storage().Update(item);
                App.ViewModel.NotifyPropertyChanged("StorageItems");
            }, null);
        }

        private void PurchaseButtonClick(object sender, RoutedEventArgs e)
        {
            MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.Show();
        }

        /// <summary>
        /// Points a Spanish or English Wikipedia address at the mobile site by replacing each
        /// "es.wiki" or "en.wiki" with "m.wiki", e.g. host en.wikipedia.org becomes
        /// m.wikipedia.org. Spanish is checked first, and null, empty or other addresses come back
        /// unchanged.
        /// </summary>
        public string GetWikipediaUrl(string wikiuri)
        {
            if (!string.IsNullOrEmpty(wikiuri))
            {
                if (wikiuri.Contains("es.wikipedia"))
                {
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
