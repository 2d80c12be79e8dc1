// Stand-in for the phone's Microsoft.Phone.Controls (page, frame, pivot) and the phone toolkit's
// controls: plain objects with the members the app uses, no layout, drawing or animation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public ApplicationBar ApplicationBar { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }
    }

    /// <summary>
    /// Navigate makes the page whose .xaml the uri names (its x:Class), fills its query string,
    /// calls OnNavigatedTo, raises Navigated, then the page's Loaded; GoBack shows the previous
    /// page the same way, and Show the current one again, as on return from a task.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        /// <summary>
        /// This stub never raises NavigationFailed, so a .xaml that cannot be loaded or a class
        /// that cannot be found throws out of Navigate instead, unlike the phone, whose frame
        /// raises NavigationFailed for a failed navigation.
        /// </summary>
        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        /// <summary>
        /// Runs the whole navigation before it returns and always answers true, unlike the phone,
        /// whose Navigate only starts an asynchronous navigation and creates the page and raises
        /// Navigated later.
        /// </summary>
        public bool Navigate(Uri source)
        {
            string[] parts = source.OriginalString.Split('?');
            string className = (string)XDocument.Load(parts[0].TrimStart('/')).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationService = new NavigationService(this);
            page.NavigationContext = new NavigationContext(parts.Length > 1 ? parts[1] : string.Empty);
            if (Content != null)
            {
                backStack.Push((PhoneApplicationPage)Content);
            }
            Show(page);
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop());
        }

        public void Show(PhoneApplicationPage page)
        {
            Content = page;
            var e = new NavigationEventArgs();
            page.NavigatedTo(e);
            if (Navigated != null)
            {
                Navigated(this, e);
            }
            page.RaiseLoaded();
        }
    }

    public class Pivot : Selector
    {
        public Pivot()
        {
            SelectedIndex = 0;
        }

        public object Title
        {
            get { return GetValue<object>("Title"); }
            set { SetValue("Title", value); }
        }
    }

    public class PivotItem : ContentControl
    {
        public object Header
        {
            get { return GetValue<object>("Header"); }
            set { SetValue("Header", value); }
        }
    }

    public class WrapPanel : Panel
    {
    }

    public class ToggleSwitch : ContentControl
    {
        public static readonly DependencyProperty IsCheckedProperty = new DependencyProperty("IsChecked");

        public object Header { get; set; }

        public bool? IsChecked
        {
            get { return GetValue<bool?>("IsChecked"); }
            set { SetValue("IsChecked", value); }
        }
    }

    public class ListPicker : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = new DependencyProperty("SelectedItem");

        public object Header { get; set; }

        public object SelectedItem
        {
            get { return GetValue<object>("SelectedItem"); }
            set { SetValue("SelectedItem", value); }
        }
    }

    public class ContextMenu : ItemsControl
    {
    }

    public class MenuItem : FrameworkElement
    {
        public object Header { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>
        /// The toolkit's MenuItem has no public Tap; here it stands in for the user's tap by
        /// raising Click.
        /// </summary>
        public void Tap()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    /// <summary>
    /// The menu takes the element as its parent, so its items see the element's DataContext.
    /// </summary>
    public static class ContextMenuService
    {
        private static readonly ConditionalWeakTable<FrameworkElement, ContextMenu> menus = new ConditionalWeakTable<FrameworkElement, ContextMenu>();

        public static ContextMenu GetContextMenu(FrameworkElement element)
        {
            ContextMenu menu;
            return menus.TryGetValue(element, out menu) ? menu : null;
        }

        public static void SetContextMenu(FrameworkElement element, ContextMenu value)
        {
            value.Parent = element;
            menus.AddOrUpdate(element, value);
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        public NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationContext
    {
        public NavigationContext(string query)
        {
            QueryString = query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('='))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : string.Empty);
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
}
