// Stand-in for the phone's XAML reader: builds the stand-in elements a .xaml names under its
// component. Styles, resources other than x:Key entries, and elements the stand-in lacks are skipped.
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// An element whose type is not found gives null here, and both callers skip it, unlike the
    /// real XAML parser, which throws.
    /// </summary>
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly Regex BindingPattern = new Regex(@"^\{Binding\s+([\w.]+)(?:,\s*Source=\{StaticResource\s+(\w+)\})?\}$");

        /// <summary>
        /// "/MathRocks;component/MainPage.xaml" is read from MainPage.xaml in the working folder.
        /// </summary>
        public static void Load(object component, Uri uri)
        {
            string path = uri.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            Fill(component, XDocument.Load(path).Root, component);
        }

        public static object Create(XElement element, object component)
        {
            Type type = FindType(element.Name);
            if (type == null)
            {
                return null;
            }
            object target = Activator.CreateInstance(type);
            Fill(target, element, component);
            return target;
        }

        private static void Fill(object target, XElement element, object component)
        {
            var template = target as Controls.DataTemplate;
            if (template != null)
            {
                template.Element = element.Elements().FirstOrDefault();
                template.Component = component;
                return;
            }
            foreach (var attribute in element.Attributes())
            {
                SetAttribute(target, attribute, component);
            }
            foreach (var child in element.Elements())
            {
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                if (dot > 0)
                {
                    SetPropertyElement(target, child, name.Substring(dot + 1), FindType(XName.Get(name.Substring(0, dot), child.Name.NamespaceName)), component);
                }
                else
                {
                    object value = Create(child, component);
                    var content = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true);
                    if (value != null && content != null)
                    {
                        SetProperty(target, target.GetType().GetProperty(content.Name), value);
                    }
                }
            }
        }

        private static void SetAttribute(object target, XAttribute attribute, object component)
        {
            string name = attribute.Name.LocalName;
            if (attribute.IsNamespaceDeclaration || name.Contains('.') || (attribute.Name.Namespace == X && name != "Name"))
            {
                return;
            }
            var eventInfo = target.GetType().GetEvent(name);
            if (eventInfo != null)
            {
                eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                return;
            }
            var property = target.GetType().GetProperty(name);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            var binding = BindingPattern.Match(attribute.Value);
            // Only a plain {Binding Path} or one whose Source is a StaticResource is bound. Any
            // other value starting with "{" is skipped, where the real parser would resolve the
            // markup extension.
            if (binding.Success && target is FrameworkElement)
            {
                var source = binding.Groups[2].Success ? Application.Current.Resources[binding.Groups[2].Value] : null;
                ((FrameworkElement)target).SetBinding(new DependencyProperty(name), new Binding(binding.Groups[1].Value) { Source = source });
            }
            else if (!attribute.Value.StartsWith("{"))
            {
                object value = Parse(attribute.Value, property.PropertyType);
                if (value != null)
                {
                    property.SetValue(target, value);
                }
            }
        }

        /// <summary>
        /// Fills a property element: a list or a resource dictionary gets each child, any other
        /// property the child itself; an attached property (ContextMenuService.ContextMenu) goes
        /// through its owner's static setter.
        /// </summary>
        private static void SetPropertyElement(object target, XElement element, string name, Type owner, object component)
        {
            var property = target.GetType().GetProperty(name);
            var setter = owner == null ? null : owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static);
            foreach (var child in element.Elements())
            {
                object value = Create(child, component);
                if (value == null)
                {
                    continue;
                }
                var resources = property == null ? null : property.GetValue(target) as ResourceDictionary;
                if (resources != null)
                {
                    resources[(string)child.Attribute(X + "Key")] = value;
                }
                else if (property != null)
                {
                    SetProperty(target, property, value);
                }
                else if (setter != null)
                {
                    setter.Invoke(null, new[] { target, value });
                }
            }
        }

        private static void SetProperty(object target, PropertyInfo property, object value)
        {
            var list = property.GetValue(target) as IList;
            if (list != null)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(target, value);
            }
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(Uri))
            {
                return new Uri(text, UriKind.RelativeOrAbsolute);
            }
            // String, object, enum, Uri and primitive types are the only ones parsed. For any
            // other type, such as a Thickness or a brush, this gives null and the attribute is
            // left unset, where the real parser would apply the type's converter.
            return type.IsPrimitive ? Convert.ChangeType(text, type, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The default XML namespace is the stand-in's System.Windows; clr-namespace names its own.
        /// </summary>
        private static Type FindType(XName name)
        {
            string ns = name.NamespaceName;
            if (!ns.StartsWith("clr-namespace:"))
            {
                var own = typeof(XamlLoader).Assembly;
                return own.GetType("System.Windows." + name.LocalName) ?? own.GetType("System.Windows.Controls." + name.LocalName);
            }
            string fullName = ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }
    }
}
