// Stand-in for the phone itself: starts Numbered, taps the page's elements named on the command
// line, then prints the page's text boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Numbered;

namespace PhoneHost
{
    public static class Program
    {
        /// <summary>
        /// Creates the App, raises Launching and opens the first page, as the phone does.
        /// </summary>
        public static App Launch()
        {
            App app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return app;
        }

        public static int Main(string[] args)
        {
            PhoneApplicationPage page = (PhoneApplicationPage)Launch().RootFrame.Content;
            foreach (string name in args)
            {
                ButtonBase element = page.FindName(name) as ButtonBase;
                if (element == null)
                {
                    Console.Error.WriteLine("The page has no button named " + name);
                    return 1;
                }
                element.Tap();
            }
            foreach (TextBox box in TextBoxes(page.Content))
                Console.WriteLine(box.Name + ": " + box.Text);
            PhoneApplicationService.Current.RaiseClosing();
            return 0;
        }

        /// <summary>
        /// The text boxes below the element, in page order.
        /// </summary>
        private static IEnumerable<TextBox> TextBoxes(object element)
        {
            if (element is TextBox)
                return new TextBox[] { (TextBox)element };
            if (element is ContentControl)
                return TextBoxes(((ContentControl)element).Content);
            if (element is Panel)
                return ((Panel)element).Children.SelectMany(TextBoxes);
            return new TextBox[0];
        }
    }
}
