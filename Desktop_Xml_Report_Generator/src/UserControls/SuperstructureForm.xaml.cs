/*
 * Provides a WPF panel for one superstructure's report options: two check boxes, a combo box
 * listing every superstructure plus an "all" entry, and Select All, Select None and Select Default
 * text links. Each check box click and combo selection splits the control's Name on '_' into three
 * parts and passes them to `AllSuperstructures.parameterArray[superstructureNumber -
 * 1].ToggleParameterIdString`, so `superstructureNumber` must be set before any of these events
 * fire. Selecting or clearing boxes from code sets `IsChecked` and then raises Click by hand, so
 * the shared parameter state changes exactly as it would on a real click. Link text turns yellow
 * while pressed and goes back to blue on release or when the mouse leaves.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Desktop_Xml_Report_Generator.UserControls
{
    /// <summary>
    /// Interaction logic for SuperstructureForm.xaml
    /// </summary>
    public partial class SuperstructureForm : UserControl
    {
        /// <summary>
        /// Counts from 1: a value of 1 reads element 0 of parameterArray, and a value of 0 would
        /// give index -1 and throw.
        /// </summary>
        public int superstructureNumber;
        /// <summary>
        /// Keys are the same strings as the controls' Names, so a control can be found by the name
        /// that its events parse.
        /// </summary>
        public Dictionary<string, CheckBox> CheckBoxes;
        public Dictionary<string, ComboBox> ComboBoxes;
        /// <summary>
        /// Both brushes are parsed from hex strings once per form; blue is the resting link color
        /// and yellow the pressed color.
        /// </summary>
        SolidColorBrush norlaniaBlue = (SolidColorBrush)new BrushConverter().ConvertFrom("#00529C");
        SolidColorBrush norlaniaYellow = (SolidColorBrush)new BrushConverter().ConvertFrom("#E8BB48");
        public SuperstructureForm()
        {
            InitializeComponent();
            SelectAll.Foreground = norlaniaBlue;
            SelectNone.Foreground = norlaniaBlue;
            SelectDefault.Foreground = norlaniaBlue;
            CheckBoxes = new Dictionary<string, CheckBox>
            {
                { "Superstructure_CD_1", Superstructure_CD_1 },
                { "Superstructure_CD_2", Superstructure_CD_2 },
            };
            ComboBoxes = new Dictionary<string, ComboBox>
            {
                { "superStructureSelection", superStructureSelection }
            };
        }
        private void SelectDefault_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SelectDefault.Foreground = norlaniaYellow;
        }
        public void SelectAllCheckboxes()
        {
            // Setting IsChecked from code does not raise Click, so Click is raised by hand to run
            // its handlers; boxes that are already checked are skipped, so their parameter is not
            // toggled a second time.
            if (Superstructure_CD_1.IsChecked == false)
            {
                Superstructure_CD_1.IsChecked = true;
                Superstructure_CD_1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
            if (Superstructure_CD_2.IsChecked == false)
            {
                Superstructure_CD_2.IsChecked = true;
                Superstructure_CD_2.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }
        /// <summary>
        /// The default selection is all boxes cleared, so this does the same as Select None.
        /// </summary>
        public void SelectDefaultCheckboxes()
        {
            DeselectAllCheckboxes();
        }
        public void DeselectAllCheckboxes()
        {
            if (Superstructure_CD_1.IsChecked == true)
            {
                Superstructure_CD_1.IsChecked = false;
                Superstructure_CD_1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
            if (Superstructure_CD_2.IsChecked == true)
            {
                Superstructure_CD_2.IsChecked = false;
                Superstructure_CD_2.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }
        private void SelectAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SelectAll.Foreground = norlaniaYellow;
        }
        private void SelectDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SelectDefaultCheckboxes();
            SelectDefault.Foreground = norlaniaBlue;
        }
        private void SelectAll_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SelectAllCheckboxes();
            SelectAll.Foreground = norlaniaBlue;
        }
        private void SelectNone_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SelectNone.Foreground = norlaniaYellow;
        }
        private void SelectNone_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DeselectAllCheckboxes();
            SelectNone.Foreground = norlaniaBlue;
        }
        private void ButtonMouseEnter(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).FontWeight = System.Windows.FontWeights.SemiBold;
        }
        /// <summary>
        /// Resets the color as well as the weight, so a link pressed and then left without a
        /// release ends up blue rather than staying yellow.
        /// </summary>
        private void ButtonMouseLeave(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Foreground = norlaniaBlue;
            (sender as TextBlock).FontWeight = System.Windows.FontWeights.Normal;
        }
        /// <summary>
        /// Each item is cast to ComboBoxItem, so an item of any other type throws; the match is
        /// exact and case-sensitive against Content.ToString().
        /// </summary>
        public bool ComboBoxHas(string itemName, ComboBox cb)
        {
            foreach (var item in cb.Items)
                if (((ComboBoxItem)item).Content.ToString() == itemName)
                    return true;

            return false;
        }
        /// <summary>
        /// Returns the index of the first matching item, or -1 if none matches.
        /// </summary>
        public int ComboBoxItemNameIndex(string itemName, ComboBox cb)
        {
            foreach (ComboBoxItem item in cb.Items)
                if (item.Content.ToString() == itemName)
                    return cb.Items.IndexOf(item);

            return -1;
        }
        public void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // For example, "Superstructure_CD_2" splits into "Superstructure", "CD" and "2", and
            // the last part becomes the integer 2.
            string[] nameParts = (sender as CheckBox).Name.Split('_');
            AllSuperstructures.parameterArray[superstructureNumber - 1].ToggleParameterIdString(nameParts[0], nameParts[1], Convert.ToInt32(nameParts[2]));
        }
        public void PopulateComboBox()
        {
            int numberOfSuperstructures = XmlFile.TotalSuperstructure();

            // Re-initializing the combo box.
            SubstructureForm.ClearComboBox(superStructureSelection);
            // Adding one item per superstructure, plus the "all" item.
            for (int i = 0; i <= numberOfSuperstructures; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();

                // The loop runs from 0 through the count, so 3 superstructures give 4 items: index
                // 0 is "All superstructures", named Superstructure_Y_0, followed by
                // Superstructure_Y_1 to Superstructure_Y_3.
                if (i == 0)
                {
                    cbi.Content = "All superstructures";
                    cbi.Name = "Superstructure_Y_0";
                }
                else
                {
                    cbi.Content = "Superstructure " + i;
                    cbi.Name = "Superstructure_Y_" + i;
                }

                superStructureSelection.Items.Add(cbi);
            }
            // After the clear this changes the selection, which can raise SelectionChanged and
            // toggle the Y_0 parameter.
            superStructureSelection.SelectedIndex = 0;

            // Comes after the SelectedIndex assignment, so it also follows any toggle that
            // assignment caused.
            AllSuperstructures.parameterArray[superstructureNumber - 1].isToggled = false;
        }
        private void SuperStructureSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the newly selected item, if it has a non-empty Name, is passed on; the item
            // that was deselected is not toggled here.
            foreach (ComboBoxItem item in (sender as ComboBox).Items)
                if (item.Name != "" && item.IsSelected)
                {
                    string[] nameParts = item.Name.Split('_');
                    // Names without exactly three parts are skipped; a third part that is not a
                    // number makes Convert.ToInt32 throw.
                    if (nameParts.Length == 3)
                        AllSuperstructures.parameterArray[superstructureNumber - 1].ToggleParameterIdString(nameParts[0], nameParts[1], Convert.ToInt32(nameParts[2]));
                }
        }
    }
}
