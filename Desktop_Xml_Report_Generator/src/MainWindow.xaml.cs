/*
 * Drives the report generator's main window. The constructor builds a fixed set of substructure
 * and superstructure forms, their list entries and their event wiring, and starts two background
 * initialisers. Loading an XML file resets the forms and the shared parameter classes, reads the
 * structure counts from the file, and shows only the list entries and tabs that the file needs.
 * While the apply-to-all flags are set, a check box or combo box change in one form is copied to
 * the same-named control in the other forms; the handler is detached during each copy so the
 * copies do not fire it again. Generating a report builds the HTML and SVG output on a pool
 * thread, opens the HTML file, and then restores the window on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Desktop_Xml_Report_Generator.UserControls;
using System.Threading;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Threading;


namespace Desktop_Xml_Report_Generator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the image shown on the welcome screen until a file is loaded.
        /// </summary>
        Image welcomeImage;
        /// <summary>
        /// Fixed capacities. The loops below run over every slot and assume that each one is
        /// filled, and the two-digit list regex only parses numbers up to 99.
        /// </summary>
        SubstructureForm[] substructureFormArray = new SubstructureForm[Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES];
        SuperstructureForm[] superstructureFormArray = new SuperstructureForm[Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES];
        /// <summary>
        /// Time step passed to the HTML builder. It is set to 1 for static files and on each load,
        /// and for dynamic files it is read from the spinner when a report is generated.
        /// </summary>
        int time_step = 1;

        public MainWindow()
        {
            // Must run first so that the named XAML controls used below exist.
            InitializeComponent();
            applicationStatus.Text = Constants.APPLICATION_STATUS_NO_FILE_LOADED;

            this.FontFamily = new System.Windows.Media.FontFamily("Segoe UI");

            // creates array of UserControl objects for each substructure
            for (int i = 0; i < AllSubstructures.parameterArray.Length; i++)
            {
                // Forms are numbered from 1, so slot i holds structure i + 1; ListBoxItem_Selected
                // relies on that to map "Substructure 3" back to slot 2. This loop runs to
                // parameterArray.Length, while the later loops use the maximum constant.
                SubstructureForm newSubstructureForm = new SubstructureForm();
                newSubstructureForm.number.Text = (i + 1).ToString();
                newSubstructureForm.substructureNumber = i + 1;
                substructureFormArray[i] = newSubstructureForm;

                newSubstructureForm.Heading.UpdateText("Substructure " + (i + 1).ToString());
            }

            // creates array of UserControl objects for each superstructure
            for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES; i++)
            {
                // Uses the same 1-based numbering as the substructure forms.
                SuperstructureForm newSuperstructureForm = new SuperstructureForm();
                newSuperstructureForm.number.Text = (i + 1).ToString();
                newSuperstructureForm.superstructureNumber = i + 1;
                superstructureFormArray[i] = newSuperstructureForm;

                newSuperstructureForm.Heading.UpdateText("Superstructure " + (i + 1).ToString());
            }

            welcomeImage = new Image();
            welcomeImage.Source = HelperFunctions.LoadImageFromExecutingAssembly("Desktop_Xml_Report_Generator.Resources.Images.welcome.png");
            WelcomeScreen.Content = welcomeImage;
            // Both initialisers run on their own threads and are not joined, so the window opens
            // without waiting for them.
            Thread svgBuilderInitThread = new Thread(SvgBuilder.Init);
            svgBuilderInitThread.Start();
            Thread postProcessorThread = new Thread(PostProcessor.initializeRegex);
            postProcessorThread.Start();


            for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; i++)
            {
                // Every possible entry is created up front but collapsed, and LoadNewXmlFile later
                // shows only those whose number fits the file's count. Each entry's text must stay
                // in the form "<type> <number>", because the visibility pass and
                // ListBoxItem_Selected parse it with a regex.
                ListBoxItem substructureListItem = new ListBoxItem();
                substructureListItem.Content = "Substructure " + (i + 1);
                substructureListItem.Visibility = Visibility.Collapsed;
                substructureListItem.Selected += new RoutedEventHandler(ListBoxItem_Selected);
                SubstructureListbox.Items.Add(substructureListItem);
            }
            for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES; i++)
            {
                ListBoxItem superstructureListItem = new ListBoxItem();
                superstructureListItem.Content = "Superstructure " + (i + 1);
                superstructureListItem.Visibility = Visibility.Collapsed;
                superstructureListItem.Selected += new RoutedEventHandler(ListBoxItem_Selected);
                SuperstructureListbox.Items.Add(superstructureListItem);
            }

            // Passes the substructure form array to AllSubstructures.
            AllSubstructures.LoadArray(substructureFormArray);

            // Wires every check box and combo box in every form slot to the apply-to-all handlers
            // below; each handler does nothing unless its applyAll flag is set.
            for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES; i++)
                foreach (CheckBox item in superstructureFormArray[i].CheckBoxes.Values)
                {
                    item.Checked += new RoutedEventHandler(Superstructure_CheckBox_Checked);
                    item.Unchecked += new RoutedEventHandler(Superstructure_CheckBox_Unchecked);
                }

            for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES; i++)
                foreach (ComboBox item in superstructureFormArray[i].ComboBoxes.Values)
                {
                    item.SelectionChanged += new SelectionChangedEventHandler(Superstructure_ComboBox_SelectionChanged);
                }

            for (int j = 0; j < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; j++)
                foreach (CheckBox item in substructureFormArray[j].CheckBoxes.Values)
                {
                    item.Checked += new RoutedEventHandler(Substructure_CheckBox_Checked);
                    item.Unchecked += new RoutedEventHandler(Substructure_CheckBox_Unchecked);
                }

            for (int j = 0; j < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; j++)
                foreach (ComboBox item in substructureFormArray[j].ComboBoxes.Values)
                {
                    item.SelectionChanged += new SelectionChangedEventHandler(Substructure_ComboBox_SelectionChanged);
                };
        }


        // helper functions for changing parameters in context of all superstructures if desired (as per user selection), ensuring consistency between superstructures when instance generated
        private void Superstructure_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the chosen item's text to the same-named combo box in each loaded
            // superstructure, found by the sender's Name in each form's ComboBoxes dictionary. For
            // example, a choice in form 2 with three superstructures visits forms 1, 2 and 3, and
            // any form for which the ComboBoxHas check fails is left unchanged.
            ComboBox combobox = sender as ComboBox;
            if (AllSuperstructures.applyAll == true)
            {
                for (int j = 0; j < AllSuperstructures.numberOfSuperstructures; j++)
                {
                    // An exception for one form, such as a missing dictionary key or no selected
                    // item, is caught, and the loop moves on to the next form.
                    try
                    {
                        if (superstructureFormArray[0].ComboBoxHas((combobox.SelectedItem as ComboBoxItem).Content.ToString(), superstructureFormArray[j].ComboBoxes[combobox.Name]))
                        {
                            // The handler is detached before the index is set, so the resulting
                            // SelectionChanged on form j does not re-enter this method and start
                            // another pass over all forms. It is reattached afterwards.
                            superstructureFormArray[j].ComboBoxes[combobox.Name].SelectionChanged -= Superstructure_ComboBox_SelectionChanged;
                            superstructureFormArray[j].ComboBoxes[combobox.Name].SelectedIndex = superstructureFormArray[0].ComboBoxItemNameIndex((combobox.SelectedItem as ComboBoxItem).Content.ToString(), superstructureFormArray[j].ComboBoxes[combobox.Name]);
                            // Raised with empty added and removed lists while this handler is
                            // still detached, so only the box's other SelectionChanged listeners
                            // receive it.
                            superstructureFormArray[j].ComboBoxes[combobox.Name].RaiseEvent(new SelectionChangedEventArgs(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, new object[0], new object[0]));
                            superstructureFormArray[j].ComboBoxes[combobox.Name].SelectionChanged += Superstructure_ComboBox_SelectionChanged;
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        private void Substructure_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same copy as the superstructure version, but it runs up to
            // AllSubstructures.NumberOfSubstructures and raises no extra SelectionChanged.
            ComboBox combobox = sender as ComboBox;
            if (AllSubstructures.applyAll == true)
            {
                for (int j = 0; j < AllSubstructures.NumberOfSubstructures; j++)
                {
                    try
                    {
                        if (substructureFormArray[0].ComboBoxHas((combobox.SelectedItem as ComboBoxItem).Content.ToString(), substructureFormArray[j].ComboBoxes[combobox.Name]))
                        {
                            substructureFormArray[j].ComboBoxes[combobox.Name].SelectionChanged -= Substructure_ComboBox_SelectionChanged;
                            substructureFormArray[j].ComboBoxes[combobox.Name].SelectedIndex = substructureFormArray[0].ComboBoxItemNameIndex((combobox.SelectedItem as ComboBoxItem).Content.ToString(), substructureFormArray[j].ComboBoxes[combobox.Name]);
                            substructureFormArray[j].ComboBoxes[combobox.Name].SelectionChanged += Substructure_ComboBox_SelectionChanged;
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Checking a box on one superstructure form checks the same-named box on each loaded
        /// superstructure form.
        /// </summary>
        private void Superstructure_CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (AllSuperstructures.applyAll == true)
            {
                for (int j = 0; j < AllSuperstructures.numberOfSuperstructures; j++)
                {
                    // Detached so that setting IsChecked below does not call this handler again
                    // for form j.
                    superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].Checked -= Superstructure_CheckBox_Checked;
                    // A box whose state is null is treated as unchecked here. The sender's own
                    // form already reads true, so it is skipped.
                    if (!(superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].IsChecked == true))
                    {
                        superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].IsChecked = true;
                        // Setting IsChecked in code does not raise Click, so the form's
                        // CheckBox_Click is called directly with the original event args to apply
                        // what a user click would.
                        superstructureFormArray[j].CheckBox_Click(superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name], e);
                    }
                    superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].Checked += Superstructure_CheckBox_Checked;
                }
            }
        }
        private void Superstructure_CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AllSuperstructures.applyAll == true)
            {
                for (int j = 0; j < AllSuperstructures.numberOfSuperstructures; j++)
                {
                    superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].Unchecked -= Superstructure_CheckBox_Unchecked;
                    // Mirrors the checked case: only boxes that read true or null are cleared and
                    // passed to CheckBox_Click.
                    if (!(superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].IsChecked == false))
                    {
                        superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].IsChecked = false;
                        superstructureFormArray[j].CheckBox_Click(superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name], e);
                    }
                    superstructureFormArray[j].CheckBoxes[(sender as CheckBox).Name].Unchecked += Superstructure_CheckBox_Unchecked;
                }

            }
        }

        private void Substructure_CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (AllSubstructures.applyAll == true)
            {
                // This loop covers every form slot up to the maximum, not only the substructures
                // in the loaded file, so hidden slots get the same change.
                for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; i++)
                {
                    substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].Unchecked -= Substructure_CheckBox_Unchecked;
                    if (!(substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].IsChecked == false))
                    {
                        substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].IsChecked = false;
                        substructureFormArray[i].CheckBox_Click(substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name], e);
                    }
                    substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].Unchecked += Substructure_CheckBox_Unchecked;
                }
            }
        }

        private void Substructure_CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (AllSubstructures.applyAll == true)
            {
                // As in the unchecked handler, every form slot is visited, not only the loaded
                // substructures.
                for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; i++)
                {
                    substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].Checked -= Substructure_CheckBox_Checked;
                    if (!(substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].IsChecked == true))
                    {
                        substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].IsChecked = true;
                        substructureFormArray[i].CheckBox_Click(substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name], e);
                    }
                    substructureFormArray[i].CheckBoxes[(sender as CheckBox).Name].Checked += Substructure_CheckBox_Checked;
                }
            }
        }



        // file loading
        private void XmlFileLoadBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Accepts both lower- and upper-case extensions.
            fileDialog.Filter = "XML (*.xml,*.XML)|*.xml;*.XML";
            if (fileDialog.ShowDialog() == true)
            {
                // Status and button are set before the load; LoadNewXmlFile sets them back at its
                // end, on both the success path and the error path.
                applicationStatus.Text = Constants.APPLICATION_STATUS_LOADING_NEW_XML_FILE;
                generateReportBtnTop.IsEnabled = false;
                LoadNewXmlFile(fileDialog.FileName);
            }
        }

        public void LoadNewXmlFile(string fileName)
        {
            // The load goes ahead only when Security.MakeSafer returns a non-empty string for the
            // path. Otherwise the bad-path message is shown and nothing is reset.
            if (Security.MakeSafer(fileName) != "")
            {
                // Must come first, because the counts, the directory text and the dynamics flag
                // used below are all read from XmlFile after the change.
                XmlFile.ChangeXmlFile(fileName);
                xmlFileDirectory.Text = XmlFile.xmlFileLocation;
                // The shared parameter classes are reset before the counts are written into them
                // and before the forms are refreshed.
                AllSubstructures.Init();
                AllSuperstructures.Init();

                // determines number of substructures and superstructures in XML file
                int substructureCount = XmlFile.TotalSubstructure();
                int superstructureCount = XmlFile.TotalSuperstructure();

                // updates # of subs in AllSubstructures class
                AllSubstructures.NumberOfSubstructures = substructureCount;

                // resets checkboxes and ID strings of every substructure form
                for (int i = 0; i < AllSubstructures.parameterArray.Length; i++)
                {
                    // Runs over every substructure slot, loaded or not. The check boxes are
                    // enabled, then the disable and hide sets are computed and applied, and then
                    // everything is deselected and the ID strings are reset before the defaults
                    // are selected again.
                    substructureFormArray[i].ConformToDesignCode();
                    substructureFormArray[i].EnableAllCheckboxes();
                    substructureFormArray[i].DetermineCheckboxesToDisable();
                    substructureFormArray[i].DisableCheckboxes();
                    substructureFormArray[i].DetermineCheckboxesToHide();
                    substructureFormArray[i].HideCheckboxes();
                    substructureFormArray[i].DeselectAllCheckboxes();
                    AllSubstructures.parameterArray[i].ResetIdStrings();

                    substructureFormArray[i].SelectDefaultCheckboxes();
                    // Each substructure's parameters store the file's total as a string.
                    AllSubstructures.parameterArray[i].totalSubstructure = substructureCount.ToString();
                }

                // With a single substructure there is nothing to copy to, so the apply-to-all box
                // is disabled.
                if (substructureCount == 1)
                    ApplySelectionToAllStructures.IsEnabled = false;
                else
                    ApplySelectionToAllStructures.IsEnabled = true;


                // ----------------------Superstructure-----------
                // resets checkboxes and ID strings of each superstructure in the XML file
                AllSuperstructures.numberOfSuperstructures = superstructureCount;
                // Unlike the substructure loop, this resets only the superstructures present in
                // the file.
                for (int i = 0; i < AllSuperstructures.numberOfSuperstructures; i++)
                {
                    superstructureFormArray[i].DeselectAllCheckboxes();
                    AllSuperstructures.parameterArray[i].ResetIdStrings();
                    superstructureFormArray[i].PopulateComboBox();
                    // Passes the 1-based superstructure number.
                    AllSuperstructures.parameterArray[i].ToggleParameterIdString("Superstructure", "Y", i + 1);
                    superstructureFormArray[i].SelectDefaultCheckboxes();
                }
                // -------------------------------------------------

                // resets the global project parameters
                ProjectInfoIDString.IsChecked = true;

                Parameters.ResetIdStrings();

                foreach (ListBoxItem item in SubstructureListbox.Items)
                {
                    // shows the listbox items whose substructure # does not exceed the number of substructures in the XML file
                    // and collapses the rest
                    Regex regex = new Regex(@"(.*) (\d{1,2})");
                    // The greedy (.*) stops at the last space, so "$2" leaves only the trailing
                    // number. "Substructure 12" gives 12, which is shown when the file has 12 or
                    // more substructures.
                    if (Convert.ToInt32(regex.Replace(item.Content.ToString(), "$2")) <= substructureCount)
                        item.Visibility = Visibility.Visible;
                    else
                        item.Visibility = Visibility.Collapsed;
                }


                foreach (ListBoxItem item in SuperstructureListbox.Items)
                {
                    // shows the listbox items whose superstructure # does not exceed the number of superstructures in the XML file
                    // and collapses the rest
                    Regex regex = new Regex(@"(.*) (\d{1,2})");
                    // Same parse as above, compared against the superstructure count.
                    if (Convert.ToInt32(regex.Replace(item.Content.ToString(), "$2")) <= superstructureCount)
                        item.Visibility = Visibility.Visible;
                    else
                        item.Visibility = Visibility.Collapsed;
                }
                // Selecting the first entry raises its Selected event when the selection changes,
                // which puts superstructure form 1 into SuperstructureControls.
                SuperstructureListbox.SelectedIndex = 0;

                // Combo boxes are filled only for forms whose number is within the file's
                // substructure count; forms beyond it are not repopulated.
                foreach (SubstructureForm item in substructureFormArray)
                    if (item.substructureNumber <= substructureCount)
                    {
                        item.PopulatePileGeoComboBox();
                        item.PopulatePierGeoComboBox();
                        item.PopulatePileComboBoxes();
                        item.PopulateLoadCaseDataComboBox();
                        item.PopulateInteractionDiagramComboBox();
                        item.PopulateLoadCombinationComboBox();
                        item.PopulateTimeStepComboBox();
                        item.PopulateLoadResultsSegmentsComboBox();
                    }

                // Shows substructure 1 directly, whatever was selected before.
                PierControls.Content = substructureFormArray[0];
                // The superstructure tab is shown only when the file has at least one
                // superstructure.
                if (XmlFile.TotalSuperstructure() > 0)
                {
                    superstructureTab.Visibility = Visibility.Visible;
                }
                else
                    superstructureTab.Visibility = Visibility.Collapsed;
                generateReportBtnTop.IsEnabled = true;
                applicationStatus.Text = Constants.APPLICATION_STATUS_READY;

                WelcomePanel.Visibility = Visibility.Collapsed;
                tabControl.Visibility = Visibility.Visible;
                GlobalControls.Visibility = Visibility.Visible;

                // In dynamic mode the spinner's upper bound is the file's time-step count and
                // output summaries are hidden on every form slot. Static mode hides the spinner
                // and shows the summaries.
                if (XmlFile.dynamics == true)
                {
                    isDynamicsTextBlock.Text = "Dynamic analysis";
                    TimeStepLabel.Visibility = Visibility.Visible;
                    TimeStepSpinner.Visibility = Visibility.Visible;
                    TimeStepSpinner.IsEnabled = true;
                    TimeStepSpinner.maxNumber = XmlFile.numberOfTimeSteps;

                    for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; i++)
                        substructureFormArray[i].HideOutputSummary();
                }
                else
                {
                    isDynamicsTextBlock.Text = "Static analysis";
                    TimeStepLabel.Visibility = Visibility.Collapsed;
                    TimeStepSpinner.Visibility = Visibility.Collapsed;
                    TimeStepSpinner.IsEnabled = false;

                    for (int i = 0; i < Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES; i++)
                        substructureFormArray[i].ShowOutputSummary();
                }

                // time_step goes back to 1 for each new file; for a dynamic file the step is read
                // from the spinner again at generation.
                DynamicsXmlFiles.Init();
                time_step = 1;
            }
            else
            {
                MessageBox.Show(Constants.BAD_PATH_TO_XML_FILE_ERROR_MESSAGE);
            }

            // Reached on both branches, so a rejected path still leaves the window ready with the
            // button enabled.
            applicationStatus.Text = Constants.APPLICATION_STATUS_READY;
            generateReportBtnTop.IsEnabled = true;
        }

        private void GenerateReportBtn_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing until a file has been loaded, since the reader is null before then.
            if (XmlFile.xmlReader != null)
            {
                // Static files always use time step 1.
                if (XmlFile.dynamics == true)
                    time_step = TimeStepSpinner.number;
                else time_step = 1;

                applicationStatus.Text = Constants.APPLICATION_STATUS_BUSY;
                generateReportBtnTop.IsEnabled = false;
                // The report is built on a pool thread so the window stays responsive. time_step
                // is read from the spinner above, on the UI thread, before this starts.
                // Whatever the build's outcome, the window is made ready again on the UI thread;
                // a build that throws is reported first.
                System.Threading.Tasks.Task.Factory.StartNew(() => GenerateReport()).ContinueWith(task =>
                {
                    // Only an exception that escapes GenerateReport faults the task. A failure to
                    // open the finished report is caught inside that method and shown there.
                    if (task.IsFaulted) MessageBox.Show(Constants.PROBLEM_GENERATING_REPORT);
                    applicationStatus.Text = Constants.APPLICATION_STATUS_READY;
                    generateReportBtnTop.IsEnabled = true;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void GenerateReport()
        {
            // An invalid file shows the load-different-file message and builds nothing.
            if (XmlFile.isValidFile == true)
            {
                // The HTML is built for the selected time step before the SVG output.
                HtmlBuilder.Build(time_step);
                SvgBuilder.Build();

                // This method runs on a pool thread, so these UI changes are posted to the
                // dispatcher instead of being made directly.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    applicationStatus.Text = Constants.APPLICATION_STATUS_READY;
                }));

                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    generateReportBtnTop.IsEnabled = true;
                }));

                try
                {
                    // The path is the report directory and the fixed file name joined with no
                    // separator, so reportDirectory must already end with one.
                    System.Diagnostics.Process.Start(XmlFile.reportDirectory + Constants.REPORT_HTML_FILE_NAME);
                }
                catch (Exception)
                { MessageBox.Show(Constants.PROBLEM_OPENING_REPORT_ERROR_MESSAGE); }
            }
            else
                MessageBox.Show(Constants.LOAD_DIFFERENT_FILE_ERROR_MESSAGE);
        }

        // global item checkboxes for project and control information IDs
        private void CheckBoxClick(object sender, RoutedEventArgs e)
        {
            // The clicked box's Name is passed as the parameter to toggle, so box names in XAML
            // must match what Parameters.Toggle expects.
            Parameters.Toggle((sender as CheckBox).Name);
        }

        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            ListBoxItem listBoxItem = sender as ListBoxItem;

            // Splits an entry such as "Superstructure 3" into the type "Superstructure" and the
            // number 3, which selects form slot 2. A type that matches neither name shows no form.
            Regex regex = new Regex(@"(.*) (\d{1,2})");
            string structureType = regex.Replace(listBoxItem.Content.ToString(), "$1");
            int structureNumber = Convert.ToInt32(regex.Replace(listBoxItem.Content.ToString(), "$2"));

            if (structureType == "Substructure")
                PierControls.Content = substructureFormArray[structureNumber - 1];
            else if (structureType == "Superstructure")
                SuperstructureControls.Content = superstructureFormArray[structureNumber - 1];

        }

        // things to improve user experience with textboxes
        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
                tb.SelectAll();
        }

        private void TextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Selecting on focus means that tabbing into a box selects all its text.
            var tb = sender as TextBox;
            if (tb != null)
                tb.SelectAll();
        }

        private void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBox;
            // On the first press into an unfocused box, the press is marked handled so it does not
            // place the caret, and focus is set in code; the focus handler above then selects all
            // the text. Later presses in a focused box behave normally.
            if (tb != null && !tb.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                tb.Focus();
            }
        }

        //Windowwide check/uncheck
        private void ApplySelectionToAllStructures_Click(object sender, RoutedEventArgs e)
        {
            // One check box drives both flags together, whichever tab is showing.
            if (ApplySelectionToAllStructures.IsChecked == true)
            {
                AllSuperstructures.applyAll = true;
                AllSubstructures.applyAll = true;
            }
            else
            {
                AllSuperstructures.applyAll = false;
                AllSubstructures.applyAll = false;
            }
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the caption follows the tab: index 0 names substructures, and any other tab
            // names superstructures.
            if (tabControl.SelectedIndex == 0)
            {
                ApplySelectionToAllStructures.Content = "Apply selection to all substructures";
            }
            else
            {
                ApplySelectionToAllStructures.Content = "Apply selection to all superstructures";
            }
        }
    }
}
