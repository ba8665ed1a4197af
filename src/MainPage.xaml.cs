/*
 * Runs two calculator pages whose numbers live only in their text boxes. On page 1, radio buttons
 * pick decimal, binary or hex as the input base; each key press appends to that base's box, which
 * is then converted through a long to fill the other two boxes. Every conversion re-parses box
 * text, so reset and delete fall back to "0" rather than an empty string. Page 2 reads a binary
 * string whose first digit is the sign bit and shows its one's- and two's-complement readings,
 * tracking whether real input has started in inserito. The page binds to the shared static
 * App.ViewModel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Numbered
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            // InitializeComponent creates the named XAML controls (radio buttons, text boxes) that
            // every handler below reads, so it must run first.
            InitializeComponent();

            // Set the data context of the page to the view model
            DataContext = App.ViewModel;
            // App's Activated handler runs the same IsDataLoaded check on the same static
            // App.ViewModel instance.
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        /// <summary>
        /// True once a digit has been typed into textBinario since the last reset or full deletion;
        /// while false, the "0" shown is a placeholder that the next digit replaces instead of
        /// extending.
        /// </summary>
        private bool inserito = false;

        // Load data for the ViewModel Items
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (!App.ViewModel.IsDataLoaded)
            {
                App.ViewModel.LoadData();
            }
        }

        #region Gestione pagina 1

        /// <summary>
        /// Each digit handler appends its digit to the selected base's box and then recomputes the
        /// other two boxes. Only 0 and 1 reach binary, 2–9 reach decimal and hex, and A–F reach hex
        /// only, so a key does nothing when its digit is invalid in the selected base.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("1");
                convertiDecimale();
            }
            if (radioButton2.IsChecked == true)
            {
                inserisciBinario("1");
                convertiBinario();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("1");
                convertiEsadecimale();
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("2");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("2");
                convertiEsadecimale();
            }
        }

        private void button3_Click_1(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("3");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("3");
                convertiEsadecimale();
            }
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("4");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("4");
                convertiEsadecimale();
            }
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("5");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("5");
                convertiEsadecimale();
            }
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("6");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("6");
                convertiEsadecimale();
            }
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("7");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("7");
                convertiEsadecimale();
            }
        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("8");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("8");
                convertiEsadecimale();
            }
        }

        private void button9_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("9");
                convertiDecimale();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("9");
                convertiEsadecimale();
            }
        }

        private void buttonA_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("A");
                convertiEsadecimale();
            }
        }

        private void buttonB_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("B");
                convertiEsadecimale();
            }
        }

        private void buttonC_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("C");
                convertiEsadecimale();
            }
        }

        private void buttonD_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("D");
                convertiEsadecimale();
            }
        }

        private void buttonE_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("E");
                convertiEsadecimale();
            }
        }

        private void buttonF_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("F");
                convertiEsadecimale();
            }
        }

        /// <summary>
        /// Replacing a lone "0" with "0" leaves it unchanged, so pressing 0 on an empty value keeps
        /// a single zero in every base.
        /// </summary>
        private void button0_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true)
            {
                inserisciDecimale("0");
                convertiDecimale();
            }
            if (radioButton2.IsChecked == true)
            {
                inserisciBinario("0");
                convertiBinario();
            }
            if (radioButton3.IsChecked == true)
            {
                inserisciEsadecimale("0");
                convertiEsadecimale();
            }
        }

        /// <summary>
        /// All boxes are set to "0" without a conversion; zero reads the same in every base, so the
        /// boxes stay consistent and parseable.
        /// </summary>
        private void buttonReset_Click(object sender, RoutedEventArgs e)
        {
            textDec.Text = "0";
            textBin.Text = "0";
            textHex.Text = "0";
        }

        /// <summary>
        /// Removes the last digit from the selected base's box and reconverts, so the other boxes
        /// follow the shorter value; hex "1A" (26) becomes "1", and decimal and binary both become
        /// "1".
        /// </summary>
        private void buttonCanc_Click(object sender, RoutedEventArgs e)
        {
            String temp;
            if (radioButton1.IsChecked == true)
            {
                temp = textDec.Text;
                // A single digit becomes "0" rather than an empty string, because the conversions
                // parse this text and Convert.ToInt64 throws on an empty string.
                if (temp.Length == 1)
                    temp = "0";
                else
                    temp = temp.Remove(temp.Length - 1);
                textDec.Text = temp;
                convertiDecimale();
            }

            if (radioButton2.IsChecked == true)
            {
                temp = textBin.Text;
                if (temp.Length == 1)
                    temp = "0";
                else
                    temp = temp.Remove(temp.Length - 1);
                textBin.Text = temp;
                convertiBinario();
            }

            if (radioButton3.IsChecked == true)
            {
                temp = textHex.Text;
                if (temp.Length == 1)
                    temp = "0";
                else
                    temp = temp.Remove(temp.Length - 1);
                textHex.Text = temp;
                convertiEsadecimale();
            }

        }

        /// <summary>
        /// Parses the current text first and refuses the digit with a message once it exceeds
        /// 429496728. Otherwise a lone "0" is replaced rather than extended, so "0" then "5" gives
        /// "5", while "12" then "3" gives "123".
        /// </summary>
        public void inserisciDecimale(string numerale)
        {
            String temp = textDec.Text;
            if (Convert.ToInt64(temp) > 429496728)
                MessageBox.Show("Maximum size reached");
            else
            {
                if (temp.Equals("0"))
                    textDec.Text = numerale;
                else
                    textDec.Text = temp + numerale;
            }
        }

        /// <summary>
        /// Refuses the digit once the text is longer than 31 characters, so binary input stops at
        /// 32 digits; the "0" replacement rule matches the decimal one.
        /// </summary>
        public void inserisciBinario(string numerale)
        {
            String temp = textBin.Text;
            if (temp.Length > 31)
                MessageBox.Show("Maximum size reached");
            else
            {
                if (temp.Equals("0"))
                    textBin.Text = numerale;
                else
                    textBin.Text = temp + numerale;
            }
        }

        /// <summary>
        /// Same rule as the binary case with a limit of 8 hex digits.
        /// </summary>
        public void inserisciEsadecimale(string numerale)
        {
            String temp = textHex.Text;
            if (temp.Length > 7)
                MessageBox.Show("Maximum size reached");
            else
            {
                if (temp.Equals("0"))
                    textHex.Text = numerale;
                else
                    textHex.Text = temp + numerale;
            }
        }

        /// <summary>
        /// Decimal is the hub: each base goes through a long to produce the other two.
        /// </summary>
        public void convertiDecimale()
        {
            // The decimal box is the source here, and both other boxes are derived from this
            // single parsed value.
            long dec = Convert.ToInt64(textDec.Text);
            textBin.Text = convertiDaDecimale(2, dec);
            textHex.Text = convertiDaDecimale(16, dec);
        }

        public void convertiBinario()
        {
            // textDec is written first because the hex result on the next line is parsed back out
            // of textDec, not computed from the binary text.
            textDec.Text = Convert.ToString(convertiInDecimale(2, textBin.Text));
            textHex.Text = convertiDaDecimale(16, Convert.ToInt64(textDec.Text));
        }

        public void convertiEsadecimale()
        {
            // Same sequence as convertiBinario with hex as the source: write the decimal box
            // first, then derive binary from it.
            textDec.Text = Convert.ToString(convertiInDecimale(16, textHex.Text));
            textBin.Text = convertiDaDecimale(2, Convert.ToInt64(textDec.Text));
        }

        #region ConvertitoriBase

        /// <summary>
        /// Converts by repeated division, taking each remainder as the next digit from the right
        /// and prepending it. Trace 13 in base 2: remainders 1, 0, 1, 1 with quotients 6, 3, 1, 0
        /// give "1101". The do-while body runs at least once, so 0 yields "0" rather than "".
        /// </summary>
        public string convertiDaDecimale(int b, long decimale)
        {
            String risultato = "";
            long temp = decimale;
            int resto = 0;
            do
            {
                // For non-negative temp the remainder lies in 0..b-1, which is the range Resto
                // maps to digits.
                resto = (int)(temp % b);
                // Subtracting the remainder first makes the division exact; for non-negative temp
                // it equals temp / b.
                temp = (temp - resto) / b;
                risultato = Resto(resto) + risultato;
            } while (temp != 0);
            return risultato;
        }

        /// <summary>
        /// Maps a remainder from 1 to 15 to its digit character, with 10–15 as "A"–"F"; the default
        /// branch covers 0 and any other value and returns "0".
        /// </summary>
        public String Resto(int resto)
        {
            switch (resto)
            {
                case 1:
                    return "1";
                case 2:
                    return "2";
                case 3:
                    return "3";
                case 4:
                    return "4";
                case 5:
                    return "5";
                case 6:
                    return "6";
                case 7:
                    return "7";
                case 8:
                    return "8";
                case 9:
                    return "9";
                case 10:
                    return "A";
                case 11:
                    return "B";
                case 12:
                    return "C";
                case 13:
                    return "D";
                case 14:
                    return "E";
                case 15:
                    return "F";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Builds a positional sum: each digit, read left to right, is multiplied by b raised to
        /// its distance from the right end. Example "1A" in base 16 gives 1·16 + 10·1 = 26; an
        /// empty string gives 0.
        /// </summary>
        public long convertiInDecimale(int b, String numerale)
        {
            long risultato = 0;
            double temp;
            for (int i = 0; i <= numerale.Length - 1; i++)
            {
                temp = estrai(numerale, i);
                // Math.Pow works in double, so each term is rounded back by Convert.ToInt64.
                temp = temp * Math.Pow(b, (numerale.Length - 1 - i));
                risultato = risultato + Convert.ToInt64(temp);
            }
            return risultato;
        }

        /// <summary>
        /// Reads the single character at pos. Only "1"–"9" and uppercase "A"–"F" have nonzero
        /// values, so "0", lowercase letters and any other character all count as 0.
        /// </summary>
        public double estrai(String numerale, int pos)
        {
            switch (numerale.Substring(pos, 1))
            {
                case "1":
                    return 1;
                case "2":
                    return 2;
                case "3":
                    return 3;
                case "4":
                    return 4;
                case "5":
                    return 5;
                case "6":
                    return 6;
                case "7":
                    return 7;
                case "8":
                    return 8;
                case "9":
                    return 9;
                case "A":
                    return 10;
                case "B":
                    return 11;
                case "C":
                    return 12;
                case "D":
                    return 13;
                case "E":
                    return 14;
                case "F":
                    return 15;
                default:
                    return 0;
            }

        }

        #endregion ConvertitoriBase

        #endregion Gestione pagina 1

        #region Gestione pagina 2

        /// <summary>
        /// Also clears inserito so the "0" shown is again a placeholder for the next digit to
        /// replace.
        /// </summary>
        private void buttonReset2_Click(object sender, RoutedEventArgs e)
        {
            inserito = false;
            textBinario.Text = "0";
            textCp1.Text = "0";
            textCp2.Text = "0";
            textDecCp1.Text = "0";
            textDecCp2.Text = "0";
        }

        /// <summary>
        /// The first press replaces the placeholder; later presses append, up to 32 digits.
        /// </summary>
        private void buttonI1_Click(object sender, RoutedEventArgs e)
        {
            if (inserito)
            {
                if (textBinario.Text.Length > 31)
                    MessageBox.Show("Maximum size reached");
                else
                    textBinario.Text = textBinario.Text + "1";
            }
            else
            {
                textBinario.Text = "1";
                inserito = true;
            }
        }

        private void buttonI0_Click(object sender, RoutedEventArgs e)
        {
            if (inserito)
            {
                if (textBinario.Text.Length > 31)
                    MessageBox.Show("Maximum size reached");
                else
                    textBinario.Text = textBinario.Text + "0";
            }
            else
            {
                // A first "0" still sets inserito, so the leading zero is kept and marks the value
                // as non-negative for the calculation.
                textBinario.Text = "0";
                inserito = true;
            }
        }

        private void buttonCanc2_Click(object sender, RoutedEventArgs e)
        {
            // Del does nothing before the first digit. Removing the last digit leaves the
            // placeholder "0" and clears inserito, so the next digit replaces it.
            if (inserito)
            {
                if (textBinario.Text.Length == 1)
                {
                    textBinario.Text = "0";
                    inserito = false;
                }
                else
                {
                    textBinario.Text = textBinario.Text.Remove(textBinario.Text.Length - 1);
                }

            }
        }

        /// <summary>
        /// Treats the first digit as the sign bit. With a leading "0", both complement readings
        /// equal the plain binary value. With a leading "1", result = (2^n − 1) − value, the value
        /// of the inverted bits, is the one's-complement magnitude and result + 1 is the
        /// two's-complement magnitude. Trace "101": value 5, max 7, result 2, so Cp1 shows "010"
        /// and -2, and Cp2 shows "011" and -3.
        /// </summary>
        private void buttonCalcola_Click(object sender, RoutedEventArgs e)
        {
            String temp = textBinario.Text;
            // Substring(0, 1) needs at least one character; textBinario starts and resets at "0",
            // and delete leaves "0" rather than emptying it.
            if (temp.Substring(0, 1) == "0")
            {
                textCp1.Text = temp;
                textCp2.Text = temp;
                textDecCp1.Text = Convert.ToString(convertiInDecimale(2, temp));
                textDecCp2.Text = Convert.ToString(convertiInDecimale(2, temp));
            }
            else
            {
                long dec = convertiInDecimale(2, temp);
                long maxValue = valoreMassimo(temp.Length);
                long result = maxValue - dec;
                // convertiDaDecimale drops leading zeros, so only one "0" is prefixed and the
                // output is not padded to the input width: "1110" gives result 1 and Cp1 "01".
                textCp1.Text = "0" + convertiDaDecimale(2, result);
                textCp2.Text = "0" + convertiDaDecimale(2, result + 1);
                textDecCp1.Text = "-" + Convert.ToString(result);
                textDecCp2.Text = "-" + Convert.ToString(result + 1);
            }
        }

        /// <summary>
        /// Sums 2^i for every i below dimensione, giving 2^n − 1, the value of n ones; n = 3 gives
        /// 1 + 2 + 4 = 7, and 0 gives 0.
        /// </summary>
        private long valoreMassimo(int dimensione)
        {
            long risultato = 0;
            for (int i = 0; i < dimensione; i++)
                risultato = risultato + Convert.ToInt64(Math.Pow(2, i));
            return risultato;
        }

        #endregion Gestione pagina 2        
    }
}
