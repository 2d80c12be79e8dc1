// Stand-in for the phone's System.Windows.Controls: plain objects with the members the app and
// its .xaml use, no layout, drawing, styles or animation.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new ElementCollection<UIElement>(this);
        }

        public ElementCollection<UIElement> Children { get; private set; }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Children.OfType<FrameworkElement>(); }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Control : FrameworkElement
    {
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content
        {
            get { return GetValue<object>("Content"); }
            set
            {
                var element = value as FrameworkElement;
                if (element != null)
                {
                    element.Parent = this;
                }
                SetValue("Content", value);
            }
        }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Content is FrameworkElement ? new[] { (FrameworkElement)Content } : Enumerable.Empty<FrameworkElement>(); }
        }
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// The phone's Button has no public Tap; here it stands in for the user's tap by raising
        /// Click.
        /// </summary>
        public void Tap()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text
        {
            get { return GetValue<string>("Text"); }
            set { SetValue("Text", value); }
        }

        public TextWrapping TextWrapping { get; set; }
    }

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty = new DependencyProperty("Text");

        public string Text
        {
            get { return GetValue<string>("Text"); }
            set { SetValue("Text", value); }
        }

        public TextWrapping TextWrapping { get; set; }

        public int MaxLength { get; set; }

        public InputScope InputScope { get; set; }
    }

    /// <summary>
    /// Items are the bound ItemsSource when there is one, else the children added to it.
    /// </summary>
    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        private readonly ElementCollection<object> items;

        public ItemsControl()
        {
            items = new ElementCollection<object>(this);
        }

        public IList Items
        {
            // With an ItemsSource, each call returns a fresh copy, so anything added to it is
            // silently lost, unlike the phone, whose Items reflects the source and throws
            // InvalidOperationException on modification while ItemsSource is in use.
            get { return ItemsSource == null ? (IList)items : ItemsSource.Cast<object>().ToList(); }
        }

        public IEnumerable ItemsSource
        {
            get { return GetValue<IEnumerable>("ItemsSource"); }
            set { SetValue("ItemsSource", value); }
        }

        public DataTemplate ItemTemplate { get; set; }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return items.OfType<FrameworkElement>(); }
        }
    }

    public class Selector : ItemsControl
    {
        private int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// A new index raises SelectionChanged, as the phone does.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value != selectedIndex)
                {
                    selectedIndex = value;
                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, new SelectionChangedEventArgs());
                    }
                }
            }
        }
    }

    public class ListBox : Selector
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// Keeps its markup, so that a row is made from it with the row's item as DataContext.
    /// </summary>
    public class DataTemplate
    {
        internal XElement Element { get; set; }

        internal object Component { get; set; }

        public FrameworkElement LoadContent()
        {
            return XamlLoader.Create(Element, Component) as FrameworkElement;
        }
    }
}
