// Stand-in for the phone's System.Windows: only what Numbered uses.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows.Markup;

namespace System.Windows
{
    /// <summary>
    /// The running application; the last one created is Current.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }

        /// <summary>
        /// Never raised here: an exception from a tap ends the program, as it closes the app on the phone.
        /// </summary>
#pragma warning disable CS0067
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
#pragma warning restore CS0067

        public SilverlightHost Host { get; private set; }

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        /// <summary>
        /// Fills the component from the XAML that its assembly embeds under the given location.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlReader.Load(component, resourceLocator);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// The names that the XAML of this element registers, when it is the root of that XAML.
        /// </summary>
        internal Dictionary<string, object> names = new Dictionary<string, object>();

        internal FrameworkElement Parent;

        public string Name { get; set; }

        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// The phone shows the message in a box; here it is written on a line of its own.
    /// </summary>
    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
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
        public bool EnableFrameRateCounter { get; set; }
    }
}
