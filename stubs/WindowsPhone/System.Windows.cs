// Stand-in for the phone's System.Windows: plain objects with the members the app calls, no
// layout, drawing, styles or animation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
            // The dark theme's colours, which the phone puts in every app's resources.
            Resources = new ResourceDictionary
            {
                { "PhoneBackgroundColor", Color.FromArgb(255, 0, 0, 0) },
                { "PhoneForegroundColor", Color.FromArgb(255, 255, 255, 255) },
                { "PhoneAccentColor", Color.FromArgb(255, 27, 161, 226) }
            };
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; private set; }

        public SilverlightHost Host { get; private set; }

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        /// <summary>
        /// This stub never raises UnhandledException, unlike the phone, which raises it for an
        /// exception that no code catches.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Builds what the .xaml at the uri declares under the component (a page or the App).
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class DependencyProperty
    {
        public DependencyProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        /// <summary>
        /// Does nothing here, unlike the phone, which runs measure and arrange.
        /// </summary>
        public void UpdateLayout()
        {
        }
    }

    /// <summary>
    /// Name, DataContext inherited from the parent, Loaded, FindName over named descendants, and
    /// bindings read from their Source or the DataContext each time a bound property is read.
    /// </summary>
    public class FrameworkElement : UIElement
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();
        private object dataContext;

        public string Name { get; set; }

        public FrameworkElement Parent { get; internal set; }

        public object DataContext
        {
            get { return dataContext ?? (Parent == null ? null : Parent.DataContext); }
            set { dataContext = value; }
        }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// Always 0 here, unlike the phone, which gives the width the element was laid out at.
        /// </summary>
        public double ActualWidth { get { return 0; } }

        public Thickness Margin { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public event RoutedEventHandler Loaded;

        public virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        public object FindName(string name)
        {
            foreach (var child in LogicalChildren)
            {
                var found = child.Name == name ? child : child.FindName(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void SetBinding(DependencyProperty property, Binding binding)
        {
            bindings[property.Name] = binding;
        }

        public void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }

        protected T GetValue<T>(string property)
        {
            object value;
            Binding binding;
            if (bindings.TryGetValue(property, out binding))
            {
                PropertyInfo info;
                object owner = Resolve(binding, out info);
                value = info == null ? null : info.GetValue(owner);
            }
            else
            {
                values.TryGetValue(property, out value);
            }
            return value == null ? default(T) : (T)ChangeType(value, typeof(T));
        }

        /// <summary>
        /// A TwoWay binding writes the new value back into its source; any other value is kept here.
        /// </summary>
        protected void SetValue(string property, object value)
        {
            Binding binding;
            if (bindings.TryGetValue(property, out binding) && binding.Mode == BindingMode.TwoWay)
            {
                PropertyInfo info;
                object owner = Resolve(binding, out info);
                if (info != null)
                {
                    info.SetValue(owner, value == null ? null : ChangeType(value, info.PropertyType));
                }
                return;
            }
            bindings.Remove(property);
            values[property] = value;
        }

        private object Resolve(Binding binding, out PropertyInfo info)
        {
            object owner = binding.Source ?? DataContext;
            info = null;
            foreach (var part in binding.Path.Split('.'))
            {
                if (info != null)
                {
                    owner = info.GetValue(owner);
                }
                info = owner == null ? null : owner.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (info == null)
                {
                    return null;
                }
            }
            return owner;
        }

        private static object ChangeType(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Children that know their parent, so that DataContext is inherited.
    /// </summary>
    public class ElementCollection<T> : Collection<T>
    {
        private readonly FrameworkElement owner;

        public ElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            var element = item as FrameworkElement;
            if (element != null)
            {
                element.Parent = owner;
            }
            base.InsertItem(index, item);
        }
    }

    public struct Thickness
    {
        /// <summary>
        /// Ignores all four arguments, so every Thickness is zero here, unlike the phone's, which
        /// keeps Left, Top, Right and Bottom.
        /// </summary>
        public Thickness(double left, double top, double right, double bottom) : this()
        {
        }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public enum TextWrapping
    {
        NoWrap,
        Wrap
    }

    public enum VerticalAlignment
    {
        Center
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    /// <summary>
    /// Prints its caption and text and answers OK.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        /// <summary>
        /// Always answers OK here, even for OKCancel, unlike the phone, which waits for the user
        /// and can return Cancel.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("== message" + (string.IsNullOrEmpty(caption) ? string.Empty : ": " + caption) + " ==");
            Console.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        /// <summary>
        /// Only stored here; setting it shows no counter, unlike the phone, which draws the
        /// frame-rate counter when it is true.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Markup
{
    /// <summary>
    /// Names the property that an element's XAML children go into.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace System.Windows.Data
{
    public enum BindingMode
    {
        OneWay,
        TwoWay
    }

    public class Binding
    {
        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public object Source { get; set; }

        public BindingMode Mode { get; set; }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Input
{
    public enum InputScopeNameValue
    {
        Default,
        Number,
        Text
    }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public class InputScope
    {
        public InputScope()
        {
            Names = new List<InputScopeName>();
        }

        public IList<InputScopeName> Names { get; private set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
