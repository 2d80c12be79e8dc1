// Stand-in for the phone: starts the app, shows each screen as text and takes taps as typed
// commands (see the README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using AmCharts.Windows.QuickCharts;
using MathRocks;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Phone.Controls;

namespace Phone
{
    public class PhoneHost
    {
        private App app;

        public PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)app.RootFrame.Content; }
        }

        /// <summary>
        /// Creates the app, raises Launching and opens the manifest's start page.
        /// </summary>
        public void Start()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            var task = XDocument.Load("Properties/WMAppManifest.xml").Descendants("DefaultTask").First();
            app.RootFrame.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
        }

        public void Close()
        {
            PhoneApplicationService.Current.RaiseClosing();
        }

        /// <summary>
        /// Runs one command; false when Back on the first page has closed the app. A tap on
        /// nothing that is shown does nothing.
        /// </summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3).Concat(new[] { string.Empty, string.Empty }).ToArray();
            string rest = (words[1] + " " + words[2]).Trim();
            int row;
            int.TryParse(words[0] == "tap" ? words[2] : words[1], out row);
            switch (words[0])
            {
                case "tap":
                    var target = Shown(Page).FirstOrDefault(e => e.Name == words[1] || (e is ListPicker && Equals(((ListPicker)e).Header, words[1])));
                    // One tap command selects a ListPicker row directly. On a phone, the toolkit's
                    // ListPicker first opens on a tap, and a second tap on an item selects it.
                    if (target is ListPicker && row < ((ListPicker)target).Items.Count)
                    {
                        ((ListPicker)target).SelectedItem = ((ListPicker)target).Items[row];
                    }
                    else if (target is Selector && row < ((Selector)target).Items.Count)
                    {
                        ((Selector)target).SelectedIndex = row;
                    }
                    break;
                case "type":
                    var box = Shown(Page).OfType<TextBox>().FirstOrDefault(b => b.Name == words[1]);
                    if (box != null)
                    {
                        box.Text = words[2];
                    }
                    break;
                case "press":
                    var entry = AppBar().FirstOrDefault(b => b.Key.Text == rest && b.Value);
                    if (entry.Key != null)
                    {
                        entry.Key.Tap();
                    }
                    break;
                case "click":
                    var button = Shown(Page).OfType<Button>().FirstOrDefault(b => b.Name == rest || Equals(b.Content, rest));
                    if (button != null)
                    {
                        button.Tap();
                    }
                    break;
                case "hold":
                    var menu = Shown(Page).OfType<ListBox>().Where(l => row < l.Items.Count)
                        .SelectMany(l => Shown(Row(l, row))).Select(ContextMenuService.GetContextMenu).FirstOrDefault(m => m != null);
                    var item = menu == null ? null : menu.Items.OfType<MenuItem>().FirstOrDefault(m => Equals(m.Header, words[2]));
                    if (item != null)
                    {
                        item.Tap();
                    }
                    break;
                case "back":
                    if (!app.RootFrame.CanGoBack)
                    {
                        Close();
                        return false;
                    }
                    app.RootFrame.GoBack();
                    break;
                case "resume":
                    // Deactivated and Activated are raised back to back on the same App object
                    // with its pages kept, so no state is lost. On a Windows Phone device, the
                    // process may end after Deactivated, and the app must restore its state when
                    // Activated reaches a new instance.
                    PhoneApplicationService.Current.RaiseDeactivated();
                    PhoneApplicationService.Current.RaiseActivated();
                    app.RootFrame.Show(Page);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The page as text: texts in order, text boxes as [name: text], buttons as &lt;text&gt;, list
        /// rows, the selected pivot item only, list pickers and toggles with their value, the
        /// chart's points while it is visible, then the app bar.
        /// </summary>
        public string Screen()
        {
            var screen = new StringBuilder("---- " + Page.GetType().Name + " ----\n");
            foreach (var element in Shown(Page))
            {
                if (element is TextBlock && !string.IsNullOrEmpty(((TextBlock)element).Text))
                {
                    screen.AppendLine(((TextBlock)element).Text);
                }
                else if (element is ScrollableTextBlock)
                {
                    screen.AppendLine(((ScrollableTextBlock)element).Text);
                }
                else if (element is TextBox)
                {
                    screen.AppendFormat("[{0}: {1}]\n", element.Name, ((TextBox)element).Text);
                }
                else if (element is Button)
                {
                    screen.AppendFormat("<{0}>\n", ((Button)element).Content);
                }
                else if (element is Pivot)
                {
                    screen.AppendLine(((Pivot)element).Title as string);
                }
                else if (element is PivotItem && ((PivotItem)element).Header != null)
                {
                    screen.AppendFormat("-- {0} --\n", ((PivotItem)element).Header);
                }
                else if (element is ListPicker)
                {
                    screen.AppendFormat("{0}: {1}\n", ((ListPicker)element).Header, ((ListPicker)element).SelectedItem);
                }
                else if (element is ToggleSwitch)
                {
                    screen.AppendFormat("{0}: {1}\n", ((ToggleSwitch)element).Header, ((ToggleSwitch)element).IsChecked == true ? "On" : "Off");
                }
                else if (element is ListBox)
                {
                    var list = (ListBox)element;
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        screen.AppendFormat("  {0}. {1}\n", i, string.Join(" | ", Shown(Row(list, i)).OfType<TextBlock>().Select(t => t.Text)));
                    }
                }
                else if (element is SerialChart)
                {
                    var chart = (SerialChart)element;
                    foreach (var point in chart.DataSource)
                    {
                        screen.AppendFormat("  {0}; {1}\n", Member(point, chart.CategoryValueMemberPath), Member(point, chart.Graphs[0].ValueMemberPath));
                    }
                }
            }
            screen.AppendLine(string.Join(" ", AppBar().Select(b => "[" + b.Key.Text + (b.Value ? "]" : " (disabled)]"))));
            return screen.ToString();
        }

        /// <summary>
        /// The elements shown, in order: collapsed ones are hidden, and a pivot shows its selected
        /// item only.
        /// </summary>
        private static IEnumerable<FrameworkElement> Shown(FrameworkElement element)
        {
            if (element.Visibility == Visibility.Collapsed)
            {
                return Enumerable.Empty<FrameworkElement>();
            }
            var children = element is Pivot ? element.LogicalChildren.Skip(((Pivot)element).SelectedIndex).Take(1) : element.LogicalChildren;
            return new[] { element }.Concat(children.SelectMany(Shown));
        }

        /// <summary>
        /// The app bar's buttons and menu items, each with whether it can be pressed.
        /// </summary>
        private IEnumerable<KeyValuePair<ApplicationBarMenuItem, bool>> AppBar()
        {
            var bar = Page.ApplicationBar;
            if (bar == null || !bar.IsVisible)
            {
                return Enumerable.Empty<KeyValuePair<ApplicationBarMenuItem, bool>>();
            }
            return bar.Buttons.Cast<ApplicationBarMenuItem>().Select(b => new KeyValuePair<ApplicationBarMenuItem, bool>(b, b.IsEnabled))
                .Concat(bar.MenuItems.Cast<ApplicationBarMenuItem>().Select(m => new KeyValuePair<ApplicationBarMenuItem, bool>(m, m.IsEnabled && bar.IsMenuEnabled)));
        }

        /// <summary>
        /// Row i of a list, made from its template with the row's item as DataContext.
        /// </summary>
        private static FrameworkElement Row(ListBox list, int i)
        {
            var row = list.ItemTemplate.LoadContent();
            row.DataContext = list.Items[i];
            return row;
        }

        private static object Member(object item, string path)
        {
            return item.GetType().GetProperty(path).GetValue(item);
        }
    }
}
