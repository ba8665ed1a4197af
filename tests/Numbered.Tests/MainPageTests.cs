/*
 * Runs the Numbered app the way the phone would and checks what its page shows. xUnit builds a new
 * instance of this class for each test, and the constructor clears App's static view model and
 * then launches the app. Each test then taps buttons by name and reads the named text boxes. Tap
 * also collects whatever is written to the console, which is where MessageBox.Show writes here, so
 * tests can check messages such as the size limit. The tests cover the converter for decimal,
 * binary and hex up to 32 bits, the one's and two's complement calculator, the radio-button group,
 * and reloading the view model after tombstoning.
 */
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
            // App's private static viewModel field would otherwise survive from one test instance
            // to the next in the same process, so it is cleared before every launch, as a fresh
            // process would start.
            DropViewModel();
            page = (PhoneApplicationPage)Program.Launch().RootFrame.Content;
        }

        private string Tap(params string[] names)
        {
            StringWriter shown = new StringWriter();
            TextWriter output = Console.Out;
            // Every message that the taps raise is collected here instead of going to the real
            // console.
            Console.SetOut(shown);
            try
            {
                // If the page has no element by that name, FindName gives null and the cast or the
                // Tap call throws; the finally block still puts the console back.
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

        /// <summary>
        /// As when the process ends: the static view model is gone.
        /// </summary>
        private static void DropViewModel()
        {
            // The field is private and static, so it is reached through reflection, and null is
            // passed as the target object.
            typeof(App).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void StartShowsThePageAndLoadsTheViewModel()
        {
            App app = (App)Application.Current;
            Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.True(App.ViewModel.IsDataLoaded);
            // The items come in the order LoadData adds them: Dec, Bin, Hex.
            Assert.Equal(new[] { "Dec", "Bin", "Hex" }, App.ViewModel.Items.Select(item => item.LineOne));
        }

        [Fact]
        public void ReturnAfterTombstoningLoadsTheViewModelAgain()
        {
            PhoneApplicationService.Current.RaiseDeactivated();
            DropViewModel();
            // Activated runs after the static field has been cleared, and it must leave a loaded
            // model with exactly the 3 items that one LoadData run adds.
            PhoneApplicationService.Current.RaiseActivated();
            Assert.True(App.ViewModel.IsDataLoaded);
            Assert.Equal(3, App.ViewModel.Items.Count);
        }

        [Fact]
        public void DecimalDigitsAreConvertedToBinaryAndHex()
        {
            Tap("button1", "button2");
            // Decimal 12 is 8 + 4, which is 1100 in binary and C in hex.
            Assert.Equal(new[] { "12", "1100", "C" }, new[] { Text("textDec"), Text("textBin"), Text("textHex") });
        }

        [Fact]
        public void BinaryDigitsAreConvertedToDecimalAndHex()
        {
            // radioButton2 switches input to binary; 1011 is 8 + 2 + 1 = 11, or B in hex.
            Tap("radioButton2", "button1", "button0", "button1", "button1");
            Assert.Equal(new[] { "11", "1011", "B" }, new[] { Text("textDec"), Text("textBin"), Text("textHex") });
        }

        [Fact]
        public void HexDigitsAreConvertedToDecimalAndBinary()
        {
            // AF is 10 × 16 + 15 = 175, which is 1010 1111 in binary.
            Tap("radioButton3", "buttonA", "buttonF");
            Assert.Equal(new[] { "175", "10101111", "AF" }, new[] { Text("textDec"), Text("textBin"), Text("textHex") });
        }

        [Fact]
        public void ConverterDelResetAndMaximumSize()
        {
            // Deleting the 2 of 12 leaves 1 in every base; deleting the last digit then leaves 0
            // rather than an empty box.
            Tap("button1", "button2", "buttonCanc");
            Assert.Equal(new[] { "1", "1", "1" }, new[] { Text("textDec"), Text("textBin"), Text("textHex") });
            Tap("buttonCanc");
            Assert.Equal("0", Text("textDec"));
            Tap("button5", "buttonReset");
            Assert.Equal(new[] { "0", "0", "0" }, new[] { Text("textDec"), Text("textBin"), Text("textHex") });

            Tap("radioButton3");
            // In hex, eight digits fill 32 bits, so only the ninth tap is refused, and the message
            // is printed exactly once.
            string shown = Tap(Enumerable.Repeat("button1", 9).ToArray());
            Assert.Equal("Maximum size reached" + Environment.NewLine, shown);
            Assert.Equal("11111111", Text("textHex"));
        }

        [Fact]
        public void ComplementsOfANegativeAndAPositiveNumber()
        {
            // The three bits 101 give a one's complement of 010, read as -2, and a two's
            // complement of 011, read as -3; the positive 011 keeps both forms and the value 3.
            Tap("buttonI1", "buttonI0", "buttonI1", "buttonCalcola");
            Assert.Equal(new[] { "010", "011", "-2", "-3" }, new[] { Text("textCp1"), Text("textCp2"), Text("textDecCp1"), Text("textDecCp2") });
            Tap("buttonReset2", "buttonI0", "buttonI1", "buttonI1", "buttonCalcola");
            Assert.Equal(new[] { "011", "011", "3", "3" }, new[] { Text("textCp1"), Text("textCp2"), Text("textDecCp1"), Text("textDecCp2") });
        }

        [Fact]
        public void ComplementDelAndReset()
        {
            // 100 loses its last digit to become 10, and the next 1 makes it 101.
            Tap("buttonI1", "buttonI0", "buttonI0", "buttonCanc2", "buttonI1");
            Assert.Equal("101", Text("textBinario"));
            Tap("buttonCalcola", "buttonReset2");
            Assert.Equal(new[] { "0", "0", "0", "0", "0" }, new[] { Text("textBinario"), Text("textCp1"), Text("textCp2"), Text("textDecCp1"), Text("textDecCp2") });
            // After a reset, the placeholder 0 is replaced by the next digit, giving 1 rather than
            // 01.
            Tap("buttonI1");
            Assert.Equal("1", Text("textBinario"));
        }

        [Fact]
        public void DigitsOfAnotherBaseDoNothing()
        {
            // Digits outside the chosen base are ignored: A in decimal, and 2 and F in binary.
            Tap("buttonA");
            Assert.Equal("0", Text("textDec"));
            Tap("radioButton2", "button2", "buttonF");
            Assert.Equal("0", Text("textBin"));
        }

        [Fact]
        public void RadioButtonsFormOneGroup()
        {
            Tap("radioButton2", "radioButton3");
            // After two taps, only the last radio button tapped is still checked.
            Assert.Equal(new bool?[] { false, false, true }, new[] { "radioButton1", "radioButton2", "radioButton3" }.Select(name => ((RadioButton)page.FindName(name)).IsChecked));
        }

        [Fact]
        public void ConverterHoldsThirtyTwoBits()
        {
            Tap("radioButton3");
            Tap(Enumerable.Repeat("buttonF", 8).ToArray());
            // FFFFFFFF is 2^32 - 1 = 4294967295, which is thirty-two ones in binary.
            Assert.Equal("4294967295", Text("textDec"));
            Assert.Equal(new string('1', 32), Text("textBin"));
            Tap("buttonReset", "radioButton1", "button4", "button2", "button9", "button4", "button9", "button6", "button7", "button2", "button8", "button9");
            // Decimal 4294967289 is six less than the maximum, so it is FFFFFFF9.
            Assert.Equal("FFFFFFF9", Text("textHex"));
            Tap("buttonReset", "radioButton2");
            Tap(Enumerable.Repeat("button1", 32).ToArray());
            Assert.Equal("4294967295", Text("textDec"));
        }

        [Fact]
        public void ComplementOfThirtyTwoBits()
        {
            Tap("buttonI1");
            Tap(Enumerable.Repeat("buttonI0", 31).ToArray());
            // A 1 followed by 31 zeros fills 32 digits, so the next two digits are each refused
            // with one message, and Calcola prints nothing.
            string shown = Tap("buttonI0", "buttonI1", "buttonCalcola");
            Assert.Equal(string.Concat(Enumerable.Repeat("Maximum size reached" + Environment.NewLine, 2)), shown);
            Assert.Equal(32, Text("textBinario").Length);
            // Read as two's complement, a 1 followed by 31 zeros is -2^31 = -2147483648.
            Assert.Equal("-2147483648", Text("textDecCp2"));
        }

        [Fact]
        public void ComplementDelOfALoneDigitLeavesAPlaceholder()
        {
            // Deleting the lone 1 leaves a placeholder 0, which the next digit replaces, so the
            // input is 101 and not 0101; a kept leading zero would read as +5 instead of -3.
            Tap("buttonI1", "buttonCanc2", "buttonI1", "buttonI0", "buttonI1", "buttonCalcola");
            Assert.Equal(new[] { "101", "-3" }, new[] { Text("textBinario"), Text("textDecCp2") });
        }
    }
}
