using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PhoneHost;
using Xunit;

namespace Numbered.Tests
{
    /// <summary>
    /// Starts the app as the phone does and taps the page's elements.
    /// </summary>
    public class MainPageTests
    {
        private readonly PhoneApplicationPage page;

        public MainPageTests()
        {
            page = (PhoneApplicationPage)Program.Launch().RootFrame.Content;
        }

        private string Tap(params string[] names)
        {
            StringWriter shown = new StringWriter();
            TextWriter output = Console.Out;
            Console.SetOut(shown);
            try
            {
                foreach (string name in names)
                    ((ButtonBase)page.FindName(name)).Tap();
            }
            finally
            {
                Console.SetOut(output);
            }
            return shown.ToString();
        }

        private string Text(string name)
        {
            return ((TextBox)page.FindName(name)).Text;
        }

        [Fact]
        public void StartShowsThePageAndLoadsTheViewModel()
        {
            App app = (App)Application.Current;
            Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.True(App.ViewModel.IsDataLoaded);
            Assert.Equal(new[] { "Dec", "Bin", "Hex" }, App.ViewModel.Items.Select(item => item.LineOne));
        }
    }
}
