// Stand-in for the phone's Microsoft.Phone.Controls: only what Numbered uses.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    /// <summary>
    /// Shows one page at a time, the one that Navigate opens.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        /// <summary>
        /// Creates the x:Class of the page's XAML in the application's assembly, shows it, raises
        /// Navigated and then the page's Loaded.
        /// </summary>
        public bool Navigate(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            XElement xaml = XamlReader.Read(assembly, source.OriginalString.TrimStart('/'));
            if (xaml == null)
            {
                if (NavigationFailed != null)
                    NavigationFailed(this, new NavigationFailedEventArgs());
                return false;
            }
            string className = (string)xaml.Attribute(XamlReader.X + "Class");
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(className));
            Content = page;
            if (Navigated != null)
                Navigated(this, new NavigationEventArgs());
            page.RaiseLoaded();
            return true;
        }
    }
}
