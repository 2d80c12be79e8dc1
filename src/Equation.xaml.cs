/*
 * Input page for one numerical method: on navigation it reads the section and method indexes from
 * the query string, looks them up in XmlResolverSingleton and gets an ISolver from SolverFactory.
 * On first load the solver supplies the input controls placed in the wp panel. The underscore
 * properties re-read those boxes by name on every access, so Solve receives the current text
 * parsed at the moment it is called. Evaluate, plot and e-mail each call Solve and then show the
 * formatted result, chart points or a mail body, while save copies the same values into
 * App.ViewModel. Loaded uses _solver, so it depends on OnNavigatedTo having run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Tasks;
using MathRocks.Resources;
using AmCharts.Windows.QuickCharts;
using Phone.Controls;
using MathRocks.ViewModels;

namespace MathRocks
{
    public partial class Equation : PhoneApplicationPage
    {
        /// <summary>
        /// Each access parses the named box again: a method without that box yields NaN, and text
        /// that does not parse throws ArgumentException; the same holds for _b through _y0.
        /// </summary>
        public double _a { get { return GetDoubleValue("a"); } }
        public double _b { get { return GetDoubleValue("b"); } }
        public double _c { get { return GetDoubleValue("c"); } }
        public double _d { get { return GetDoubleValue("d"); } }
        public double _e { get { return GetDoubleValue("e"); } }
        public double _y0 { get { return GetDoubleValue("y0"); } }
        /// <summary>
        /// A missing box gives 0 here, not NaN; other text goes through Helper.ToInt with the box
        /// name.
        /// </summary>
        public int _n { get { return GetIntValue("n"); } }
        /// <summary>
        /// Trimmed text, or null when the method shows no such box.
        /// </summary>
        public string _fx { get { return GetValue("fx"); } }
        public string _fx1 { get { return GetValue("fx1"); } }
        /// <summary>
        /// Set in OnNavigatedTo; it keeps the last result between Solve and the calls to
        /// GetFormattedResult or GetPlotPoints.
        /// </summary>
        private ISolver _solver;
        private BaseViewModel _viewModel;
        private bool _resultsShown = false;
        private int _sectionIndex;
        private int _methodIndex;
        /// <summary>
        /// Id of the saved item being edited, or an empty string when the page was not opened from
        /// the saved list; Save_Click passes it on.
        /// </summary>
        private string _guid;
        private Section _section;
        private Models.Method _method;
        public Equation()
        {
            InitializeComponent();
            Loaded += Equation_Loaded;
        }
        void Equation_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again when the user comes back from a task; the boxes are kept then.
            bool firstLoad = wp.Children.Count == 0;
            if (firstLoad) CreateControls();
            // An item opened from the saved list fills the boxes that the method shows.
            if (firstLoad && !string.IsNullOrEmpty(_guid))
            {
                var item = new NumericalMethods.Storage().GetById(_guid);
                SetBoxValue("a", item.A);
                SetBoxValue("b", item.B);
                SetBoxValue("c", item.C);
                SetBoxValue("d", item.D);
                SetBoxValue("e", item.E);
                SetBoxValue("n", item.N);
                SetBoxValue("y0", item.Y0);
                SetBoxValue("fx", item.Fx);
                SetBoxValue("fx1", item.Fx1);
            }
            // This runs on every load, so returning from a task also replaces any shown result
            // with the description.
            tbResult.Text = _solver.GetDescription();
            // The chart colours come from the phone theme resources, so the plot follows the dark
            // or light theme and the accent colour.
            chart.PlotAreaBackground = new SolidColorBrush((Color)Application.Current.Resources["PhoneBackgroundColor"]);
            chart.AxisForeground = new SolidColorBrush((Color)Application.Current.Resources["PhoneForegroundColor"]);
            chart.Graphs[0].Brush = new SolidColorBrush((Color)Application.Current.Resources["PhoneAccentColor"]);
            (ApplicationBar.Buttons[1] as Microsoft.Phone.Shell.ApplicationBarIconButton).IsEnabled = _solver.IsPlotEnabled();
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Both indexes must be present and must be integers; the second one indexes into the
            // chosen section's Methods list.
            _sectionIndex = int.Parse(NavigationContext.QueryString["sectionIndex"]);
            _methodIndex = int.Parse(NavigationContext.QueryString["methodIndex"]);
            // fromSaved is optional; when it is absent, _guid is empty and Loaded fills no boxes.
            _guid = NavigationContext.QueryString.ContainsKey("fromSaved") ? NavigationContext.QueryString["fromSaved"] : string.Empty;
            _section = Models.XmlResolverSingleton.Instance[_sectionIndex];
            _method = _section.Methods[_methodIndex];
            ApplicationTitle.Text = _section.Title.ToUpperInvariant();
            PageTitle.Text = _method.Title.ToLowerInvariant();
            _solver = SolverFactory.Resolve(_sectionIndex, _method);
        }
        private void CreateControls()
        {
            // The control names must match the names read by GetDoubleValue, GetIntValue and
            // GetValue, because values are found only through FindName.
            foreach (var element in _solver.GetControls())
            {
                wp.Children.Add(element);
            }
        }
        private double GetDoubleValue(string name)
        {
            try
            {
                var box = wp.FindName(name) as TextBox;
                // For example, " 2.5 " gives 2.5. double.Parse without a culture uses the current
                // culture's decimal separator.
                return (box == null ? double.NaN : double.Parse(box.Text.Trim()));
            }
            catch (Exception)
            {
                // Every parse failure, including empty text, becomes an ArgumentException naming
                // the box, which Eval_Click shows as it is.
                throw new ArgumentException(string.Format(AppResources.PleaseCheckDouble, name));
            }
        }
        private string GetValue(string name)
        {
            var box = wp.FindName(name) as TextBox;
            if (box == null) return null;
            return box.Text.Trim();
        }
        private void SetBoxValue(string name, object value)
        {
            // Boxes the method does not show are skipped silently, so a saved item only fills the
            // fields the current method uses.
            var box = wp.FindName(name) as TextBox;
            if (box != null)
                box.Text = Convert.ToString(value);
        }
        private void ShowDescription()
        {
            tbResult.Text = _solver.GetDescription();
        }

        private void Info_Click(object sender, EventArgs ea)
        {
            ShowDescription();
        }

        private void Eval_Click(object sender, EventArgs ea)
        {
            try
            {
                // The processing text is set and layout is forced before the solve, which runs on
                // the UI thread.
                tbResult.Text = MathRocks.Resources.AppResources.Processing;
                base.UpdateLayout();
                Solve();
                ShowResults();
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
                ShowDescription();
            }
            catch (Exception)
            {
                MessageBox.Show(AppResources.SomethingWentWrong, AppResources.Error, MessageBoxButton.OK);
                ShowDescription();
            }
        }
        private void Solve()
        {
            // All nine values are read here even if the method ignores some, so a bad entry in any
            // visible box stops the solve.
            _solver.Solve(_fx, _fx1, _a, _b, _c, _d, _e, _n, _y0);
        }
        private void ShowResults()
        {
            tbResult.Text = _solver.GetFormattedResult();
            _resultsShown = true;
        }
        private int GetIntValue(string name)
        {
            var box = wp.FindName(name) as TextBox;
            if (box == null)
            {
                return 0;
            }
            return Helper.ToInt(box.Text.Trim(), name);
        }
        private void Plot_Click(object sender, EventArgs e)
        {
            try
            {
                // The solve runs only when the chart is about to be shown; hiding it does no
                // computation.
                if (chart.Visibility == Visibility.Collapsed)
                {
                    Solve();
                    chart.DataSource = _solver.GetPlotPoints();
                }
                chart.Visibility = chart.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                // The content area is always the opposite of the chart, so only one of the two is
                // visible.
                contentArea.Visibility = chart.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
                MessageBox.Show(AppResources.SomethingWentWrong, AppResources.Error, MessageBoxButton.OK);
            }
        }
        private void Save_Click(object sender, EventArgs e)
        {
            // _viewModel points at the shared App.ViewModel, so the values are written into that
            // object and then passed to its own Save together with the indexes and _guid.
            _viewModel = App.ViewModel;
            _viewModel.A = _a;
            _viewModel.B = _b;
            _viewModel.C = _c;
            _viewModel.D = _d;
            _viewModel.E = _e;
            _viewModel.N = _n;
            _viewModel.Y0 = _y0;
            _viewModel.Fx = _fx;
            _viewModel.Fx1 = _fx1;
            App.ViewModel.Save(_viewModel, _sectionIndex, _methodIndex, _guid);
        }
        private void Email_Click(object sender, EventArgs e)
        {
            try
            {
                // In trial mode the user may open the store page by choosing OK; either way the
                // method returns without composing mail.
                if (App.ViewModel.IsInTrialMode)
                {
                    if (MessageBox.Show(
                            AppResources.FunctionalityNotEnabledInTrial,
                            AppResources.TrialMode,
                            MessageBoxButton.OKCancel) ==
                        MessageBoxResult.OK)
                    {
                        MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                        marketplaceDetailTask.Show();
                    }
                    return;
                }
                // Solving first makes the result in the mail match the values currently entered.
                Solve();
                EmailComposeTask emailComposeTask = new EmailComposeTask
                {
                    To = "",
                    Subject = _method.Title,
                    Body = string.Format(
                        "{0}\n\n{1}\n\n{2}",
                        _solver.GetDescription(),
                        GetValues(),
                        _solver.GetFormattedResult())
                };
                emailComposeTask.Show();
            }
            catch (Exception)
            {
                MessageBox.Show(AppResources.SomethingWentWrong, AppResources.Error, MessageBoxButton.OK);
            }
        }
        private string GetValues()
        {
            var builder = new System.Text.StringBuilder(AppResources.Values + "\n\n");
            foreach (var parameter in _solver.GetParameters())
            {
                // The raw trimmed text of each box is listed, not the parsed number; a missing box
                // gives null, which AppendFormat writes as empty.
                builder.AppendFormat("{0}: {1}\n", parameter.Title, GetValue(parameter.Name));
            }
            return builder.ToString();
        }
    }
}
