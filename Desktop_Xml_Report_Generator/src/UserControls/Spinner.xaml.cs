/*
 * Numeric up/down control that holds an integer in number, kept between minNumber and maxNumber.
 * The arrow handlers step number by one within those bounds and refresh the displayText dependency
 * property as baseText plus the number. Typing goes through three stages. PreviewTextInput rejects
 * non-digit text. KeyDown warns when the minus key is pressed. KeyUp strips and parses the box's
 * text, then clamps it, showing a message box whenever it resets the value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

namespace Desktop_Xml_Report_Generator.UserControls
{
    /// <summary>
    /// Interaction logic for Spinner.xaml
    /// </summary>
    public partial class Spinner : UserControl
    {
        /// <summary>
        /// Registered under the name "displayText" with a null default; the constructor gives it
        /// its first value.
        /// </summary>
        public static readonly DependencyProperty displayTextProperty =
            DependencyProperty.Register("displayText", typeof(string), typeof(Spinner), new PropertyMetadata(null));

        public string displayText
        {
            get { return (string)GetValue(displayTextProperty); }
            set { SetValue(displayTextProperty, value); }
        }

        /// <summary>
        /// With number and both bounds at 1, neither arrow changes the value until a caller widens
        /// the range.
        /// </summary>
        public int maxNumber = 1;
        public int minNumber = 1;
        string baseText = "";
        public int number = 1;
        public Spinner()
        {
            InitializeComponent();

            Up.Source = HelperFunctions.LoadImageFromExecutingAssembly("Desktop_Xml_Report_Generator.Resources.Images.glyphicons-basic-222-chevron-up@3x.png");
            Down.Source = HelperFunctions.LoadImageFromExecutingAssembly("Desktop_Xml_Report_Generator.Resources.Images.glyphicons-basic-221-chevron-down@3x.png");

            displayText = baseText + number.ToString();

            FormattedText formattedText = new FormattedText(
                DisplayText.Text,
                CultureInfo.GetCultureInfo("en-us"),
                System.Windows.FlowDirection.LeftToRight,
                new Typeface("Segoe UI"),
                DisplayText.FontSize,
                Brushes.Black);
            Up.Height = formattedText.Height/1.4;
            Down.Height = formattedText.Height / 1.4;

            // The minimum width is the measured width of six digits, so the box does not shrink
            // while showing shorter numbers.
            DisplayText.MinWidth = new FormattedText(
                "999999",
                CultureInfo.GetCultureInfo("en-us"),
                System.Windows.FlowDirection.LeftToRight,
                new Typeface("Segoe UI"),
                DisplayText.FontSize,
                Brushes.Black).Width;
        }

        private void Up_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Up stops at maxNumber; Down stops at minNumber.
            if (number + 1 <= maxNumber)
            {
                // With number 4 and maxNumber 5 this steps to 5; at 5 the click does nothing.
                number = number + 1;
                displayText = baseText + number.ToString();
            }
        }

        private void Down_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (number > minNumber)
            {
                number = number - 1;
            }
            // Unlike Up, the text is rewritten even when number is already at minNumber.
            displayText = baseText + number.ToString();
        }

        private void DisplayText_KeyDown(object sender, KeyEventArgs e)
        {
            // This only shows a warning; it does not cancel the key.
            if (e.Key.ToString() == "OemMinus")
            {
                MessageBox.Show(Constants.NON_NEGATIVE_NUMBER_REQUIRED_FOR_TIMESTEP);
            }
        }

        private void DisplayText_KeyUp(object sender, KeyEventArgs e)
        {
            // An empty box is refilled with the current number before cleanup.
            if (DisplayText.Text == "")
            {
                DisplayText.Text = number.ToString();
            }
            DisplayText.Text = HelperFunctions.RemovesNonDigitCharacters(DisplayText.Text);
            DisplayText.Text = HelperFunctions.RemoveLeadingZeros(DisplayText.Text);
            // The digit count is checked before conversion; longer entries skip parsing and reset
            // to maxNumber.
            if (DisplayText.Text.Length <= Constants.MAXIMUM_NUMBER_OF_TIME_STEP_DIGITS)
            {
                number = Convert.ToInt32(DisplayText.Text);
            }
            else
            {
                MessageBox.Show(Constants.TIMESTEP_NUMBER_TOO_LARGE);
                number = maxNumber;
                DisplayText.Text = number.ToString();
            }

            // With maxNumber 10, typing 25 shows the message and resets to "10"; the return skips
            // the minimum check.
            if (number > maxNumber)
            {
                MessageBox.Show(Constants.TIMESTEP_NUMBER_TOO_LARGE);
                number = maxNumber;
                DisplayText.Text = number.ToString();
                return;
            }

            // With minNumber 1, typing 0 is raised to 1.
            if (number < minNumber)
            {
                MessageBox.Show(Constants.TIMESTEP_NUMBER_TOO_SMALL);
                number = minNumber;
                DisplayText.Text = number.ToString();
            }
        }

        private void DisplayText_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled stops typed text that contains any non-digit from reaching the box.
            e.Handled = !HelperFunctions.OnlyDigitCharacters(e.Text);
        }
    }
}
