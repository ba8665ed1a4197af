// Stand-in for the phone's XAML loader: builds the stand-in's elements from the XAML that the
// application embeds. Layout, resources and attached properties are skipped.
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The root element of the XAML that the assembly embeds under the path, or null.
        /// </summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                return stream == null ? null : XDocument.Load(stream).Root;
            }
        }

        /// <summary>
        /// Fills the root from "/Assembly;component/path": children, names, events and properties.
        /// </summary>
        internal static void Load(object root, Uri location)
        {
            string path = location.OriginalString;
            Fill(root, Read(root.GetType().Assembly, path.Substring(path.IndexOf(";component/") + 11)), root);
        }

        private static void Fill(object target, XElement xaml, object root)
        {
            foreach (XAttribute attribute in xaml.Attributes())
                Apply(target, attribute, root);
            foreach (XElement child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                // A property element is kept only when it names a list property of the target; any
                // other property element is dropped here, where the phone's loader would set that
                // property.
                if (name.Contains("."))
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    IList list = property == null ? null : property.GetValue(target) as IList;
                    if (list != null)
                    {
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, root));
                    }
                }
                else
                {
                    object element = Create(child, root);
                    if (element == null)
                        continue;
                    if (target is Controls.Panel)
                    {
                        ((Controls.Panel)target).Children.Add((UIElement)element);
                        ((FrameworkElement)element).Parent = (FrameworkElement)target;
                    }
                    else
                        target.GetType().GetProperty("Content").SetValue(target, element);
                }
            }
        }

        private static object Create(XElement xaml, object root)
        {
            string space = xaml.Name.NamespaceName;
            string name = xaml.Name.LocalName;
            Type type;
            if (space.StartsWith("clr-namespace:"))
            {
                string[] parts = space.Substring(14).Split(";assembly=");
                type = Type.GetType(parts[0] + "." + name + ", " + parts[1]);
            }
            else
                type = typeof(XamlReader).Assembly.GetType("System.Windows.Controls." + name) ?? typeof(XamlReader).Assembly.GetType("System.Windows." + name);
            // An element whose type is not found is skipped along with all its children, where the
            // phone's XAML parser throws a XamlParseException.
            if (type == null)
                return null;
            object element = Activator.CreateInstance(type);
            Fill(element, xaml, root);
            return element;
        }

        /// <summary>
        /// x:Name registers the element in the root; an event binds the root's method of that name;
        /// a string, object or bool property is set.
        /// </summary>
        private static void Apply(object target, XAttribute attribute, object root)
        {
            if (attribute.Name == X + "Name")
            {
                ((FrameworkElement)target).Name = attribute.Value;
                ((FrameworkElement)root).names[attribute.Value] = target;
                return;
            }
            if (attribute.Name.Namespace != XNamespace.None)
                return;
            EventInfo handler = target.GetType().GetEvent(attribute.Name.LocalName);
            if (handler != null)
            {
                MethodInfo method = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, method));
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
            // Properties of other types, such as numbers, brushes or enums, are ignored here,
            // while the phone's parser converts their text into values.
            if (property == null || property.GetSetMethod() == null)
                return;
            if (property.PropertyType == typeof(string) || property.PropertyType == typeof(object))
                property.SetValue(target, attribute.Value);
            else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?))
                property.SetValue(target, bool.Parse(attribute.Value));
        }
    }
}
