/*
 * A WPF control holding the report options for one substructure: groups of checkboxes, combo boxes
 * filled from XmlFile data, and sections that expand and collapse. Each checkbox or combo item
 * name has three parts split by underscores (group, kind, number), and a click or selection passes
 * those parts to ToggleParameterIdString on this substructure's entry in
 * AllSubstructures.parameterArray. ConformToDesignCode sets isAASHTO, which
 * PopulateLoadCombinationComboBox reads, so it should run before that method.
 * DetermineCheckboxesToDisable and DetermineCheckboxesToHide build the dictionaries that
 * HideCheckboxes, DisableCheckboxes and the select-all and select-default routines read, so they
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Desktop_Xml_Report_Generator.UserControls
{
    /// <summary>
    /// Interaction logic for SubstructureForm.xaml
    /// </summary>
    public partial class SubstructureForm : UserControl
    {
        /// <summary>
        /// One-based: handlers index parameterArray with substructureNumber - 1, and the Populate
        /// methods pass it to XmlFile as is.
        /// </summary>
        public int substructureNumber;

        /// <summary>
        /// Every report checkbox, keyed by its own control name, so the key and checkBox.Name
        /// always match.
        /// </summary>
        public Dictionary<String, CheckBox> CheckBoxes;
        public Dictionary<String, ComboBox> ComboBoxes;
        /// <summary>
        /// Null until DetermineCheckboxesToDisable runs.
        /// </summary>
        public Dictionary<String, CheckBox> CheckBoxesToDisable;
        /// <summary>
        /// Null until DetermineCheckboxesToHide runs.
        /// </summary>
        public Dictionary<String, CheckBox> CheckBoxesToHide;

        /// <summary>
        /// Set by ConformToDesignCode; chooses whether the results combo lists load combinations or
        /// load cases.
        /// </summary>
        public bool isAASHTO = true;

        /// <summary>
        /// Blue is the idle colour of the clickable text labels; yellow marks a pressed button or
        /// an expanded section.
        /// </summary>
        private SolidColorBrush norlaniaBlue = (SolidColorBrush)new BrushConverter().ConvertFrom("#00529C");
        private SolidColorBrush norlaniaYellow = (SolidColorBrush)new BrushConverter().ConvertFrom("#E8BB48");

        public SubstructureForm()
        {
            // Must run before anything else here, because the named controls used below only exist
            // once the XAML is loaded.
            InitializeComponent();

            PileGeoClickToExpand.Foreground = norlaniaBlue;
            PileGroupClickToExpand.Foreground = norlaniaBlue;
            SoilCurveClickToExpand.Foreground = norlaniaBlue;
            PierGeoClickToExpand.Foreground = norlaniaBlue;
            LoadCaseDataClickToExpand.Foreground = norlaniaBlue;
            LoadCombinationClickToExpand.Foreground = norlaniaBlue;
            InteractionDiagramDataClickToExpand.Foreground = norlaniaBlue;

            SelectAll.Foreground = norlaniaBlue;
            SelectNone.Foreground = norlaniaBlue;
            SelectDefault.Foreground = norlaniaBlue;

            // Only names with "_CB_" are checked by the default selection, while select all and
            // deselect walk every entry here.
            CheckBoxes = new Dictionary<String, CheckBox>
            {
                {"PileGeo_CD_1",PileGeo_CD_1},
                {"PileGeo_CD_2",PileGeo_CD_2},
                {"PileGeo_CB_1",PileGeo_CB_1},
                {"PileGeo_CB_2",PileGeo_CB_2},
                {"PileGeo_CB_3",PileGeo_CB_3},
                {"PileGeo_CB_4",PileGeo_CB_4},
                {"PileGeo_CB_5",PileGeo_CB_5},

                {"PileGroup_CD_1", PileGroup_CD_1},
                {"PileGroup_CB_1", PileGroup_CB_1},
                {"PileGroup_CB_2", PileGroup_CB_2},
                {"PileGroup_CB_3", PileGroup_CB_3},
                {"PileGroup_CB_4", PileGroup_CB_4},
                {"PileGroup_CB_5", PileGroup_CB_5},
                {"PileGroup_CB_6", PileGroup_CB_6},
                {"PileGroup_CB_7", PileGroup_CB_7},
                {"PileGroup_CB_8", PileGroup_CB_8},
                {"PileGroup_CB_9", PileGroup_CB_9},
                {"PileGroup_CB_10",PileGroup_CB_10},
                {"PileGroup_CB_11",PileGroup_CB_11},
                {"PileGroup_CB_12",PileGroup_CB_12},
                {"PileGroup_CB_13",PileGroup_CB_13},
                {"PileGroup_CB_14",PileGroup_CB_14},

                {"SoilCurve_CD_1",SoilCurve_CD_1},
                {"SoilCurve_CB_1",SoilCurve_CB_1},
                {"SoilCurve_CB_2",SoilCurve_CB_2},
                {"SoilCurve_CB_3",SoilCurve_CB_3},
                {"SoilCurve_CB_4",SoilCurve_CB_4},
                {"SoilCurve_CB_5",SoilCurve_CB_5},
                {"SoilCurve_CB_6",SoilCurve_CB_6},
                {"SoilCurve_CB_7",SoilCurve_CB_7},
                {"SoilCurve_CB_8",SoilCurve_CB_8},

                {"PierGeo_CD_1",PierGeo_CD_1},
                {"PierGeo_CD_2",PierGeo_CD_2},
                {"PierGeo_CB_1",PierGeo_CB_1},
                {"PierGeo_CB_2",PierGeo_CB_2},
                {"PierGeo_CB_3",PierGeo_CB_3},
                {"PierGeo_CB_4",PierGeo_CB_4},
                {"PierGeo_CB_5",PierGeo_CB_5},
                {"PierGeo_CB_6",PierGeo_CB_6},

                {"LoadData_CD_1", LoadData_CD_1},
                {"LoadData_CB_1", LoadData_CB_1},
                {"LoadData_CB_2", LoadData_CB_2},
                {"LoadData_CB_3", LoadData_CB_3},
                {"LoadData_CB_4", LoadData_CB_4},
                {"LoadData_CB_5", LoadData_CB_5},

                {"LoadComb_CD_1", LoadComb_CD_1},

                {"LoadResults_CD_1", LoadResults_CD_1},
                {"LoadResults_CB_1", LoadResults_CB_1},
                {"LoadResults_CB_2", LoadResults_CB_2},
                {"LoadResults_CB_3", LoadResults_CB_3},
                {"LoadResults_CB_4", LoadResults_CB_4},
                {"LoadResults_CB_5", LoadResults_CB_5},
                {"LoadResults_CB_6", LoadResults_CB_6},
                {"LoadResults_CB_7", LoadResults_CB_7},
                {"LoadResults_CB_8", LoadResults_CB_8},
                {"LoadResults_CB_9", LoadResults_CB_9},
                {"LoadResults_CB_10", LoadResults_CB_10},
                {"LoadResults_CB_11", LoadResults_CB_11},
                {"LoadResults_CB_12", LoadResults_CB_12},
                {"LoadResults_CB_13", LoadResults_CB_13},

                {"InteractionDiagramData_CD_1", InteractionDiagramData_CD_1},
                {"InteractionDiagramData_CD_2", InteractionDiagramData_CD_2},

                {"Output_CD_1",Output_CD_1},
            };

            // Every combo box here is reset to its first item by the select and deselect routines.
            ComboBoxes = new Dictionary<String, ComboBox>
            {
                {"PileGeoSegments",PileGeoSegments},
                {"PileGroupPiles",PileGroupPiles},
                {"SoilCurvePiles",SoilCurvePiles},
                {"PierGeoSegments",PierGeoSegments},
                {"LoadCaseDataComboBox", LoadCaseDataComboBox},
                {"LoadCombinationsComboBox", LoadCombinationsComboBox},
                {"TimeStepsComboBox", TimeStepsComboBox},
                {"LoadCombinationResultsPileComboBox", LoadCombinationResultsPileComboBox},
                {"LoadResultsSegments", LoadResultsSegments },
                {"InteractionDiagramComboBox", InteractionDiagramComboBox}
            };
        }

        //if the substructure does not use LRFD, set take out all the load combinations
        //select layout accordingly
        public void ConformToDesignCode()
        {
            // A design code of "None" hides the load combination panel and relabels the results
            // headings for load cases.
            if (XmlFile.designCode == "None")
            {
                isAASHTO = false; 
                Load_Combination_Stack_Panel.Visibility = Visibility.Collapsed;
                loadCombinationResults.Text = Constants.LOAD_CASE_RESULTS;
                selectLoadCombinationToInclude.Text = Constants.SELECT_LOAD_CASE;
            }
            else
            {
                isAASHTO = true;
                Load_Combination_Stack_Panel.Visibility = Visibility.Visible;
                loadCombinationResults.Text = Constants.LOAD_COMBINATION_RESULTS;
                selectLoadCombinationToInclude.Text = Constants.SELECT_LOAD_COMBINATION;
            }
        }

        //select all the checkboxes that need to be hidden

        public void DetermineCheckboxesToHide()
        {
            // InteractionDiagramData_CD_2 is also added to the disable list, so it is both hidden
            // and skipped by select all and select default.
            CheckBoxesToHide = new Dictionary<String, CheckBox>
            {
                {"InteractionDiagramData_CD_2",InteractionDiagramData_CD_2}
            };
        }

        //select all of the checkboxes that need to be disabled

        public void DetermineCheckboxesToDisable()
        {
            // Rebuilt from scratch on each call, so stale entries from a previously loaded file do
            // not carry over.
            CheckBoxesToDisable = new Dictionary<String, CheckBox>();

            //if design code is none, then take out any checkbox that involves a load combination

            if (XmlFile.designCode == "None")
            {
                foreach (CheckBox checkBox in CheckBoxes.Values)
                {
                    // Of the keys in CheckBoxes, only LoadComb_CD_1 contains "LoadComb_".
                    if (checkBox.Name.Contains("LoadComb_"))
                    {
                        CheckBoxesToDisable.Add(checkBox.Name, checkBox);
                    }
                }
            }

            // Each LOAD_CASE_DATA child that has no nodes in the file disables the matching
            // LoadData checkbox. The keys are all different, so Add never meets a duplicate here.
            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_DATA/LOAD_FACTORS") == 0)
            {
                CheckBoxesToDisable.Add("LoadData_CB_1", LoadData_CB_1);
            }

            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_DATA/DYN_LOAD") == 0)
            {
                CheckBoxesToDisable.Add("LoadData_CB_2", LoadData_CB_2);
            }

            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_DATA/CONCENTRATED_MASS") == 0)
            {
                CheckBoxesToDisable.Add("LoadData_CB_3", LoadData_CB_3);
            }

            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_DATA/CONCENTRATED_DAMPER") == 0)
            {
                CheckBoxesToDisable.Add("LoadData_CB_4", LoadData_CB_4);
            }

            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_DATA/LOAD_VALUES") == 0)
            {
                CheckBoxesToDisable.Add("LoadData_CB_5", LoadData_CB_5);
            }

            // The frequencies checkbox is disabled when no time step in any load case holds
            // frequency results.
            if (XmlFile.CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE/LOAD_CASE_RESULTS/LOAD_CASE/TIME_STEP/FREQUENCY_RESULTS/FREQUENCIES") == 0)
            {
                CheckBoxesToDisable.Add("LoadResults_CB_13", LoadResults_CB_13);
            }

            CheckBoxesToDisable.Add("InteractionDiagramData_CD_2", InteractionDiagramData_CD_2);
                

        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the checkbox's layout space, so the rows around it stay
        /// where they are.
        /// </summary>
        public void HideCheckboxes()
        {
            foreach (CheckBox checkBox in CheckBoxesToHide.Values)
            {
                    checkBox.Visibility = Visibility.Hidden;
            }
        }

        public void DisableCheckboxes()
        {
            foreach (CheckBox checkBox in CheckBoxesToDisable.Values)
            {
                checkBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// Re-enables every checkbox but leaves the Visibility set by HideCheckboxes alone.
        /// </summary>
        public void EnableAllCheckboxes()
        {
            foreach (CheckBox checkBox in CheckBoxes.Values)
            {
                checkBox.IsEnabled = true;
            }
        }

        /// <summary>
        /// Matches on the item's displayed Content, not its Name. Every item is cast to
        /// ComboBoxItem, which holds for combos filled by PopulateComboBox.
        /// </summary>
        public bool ComboBoxHas(String itemName, ComboBox cb)
        {
            foreach (ComboBoxItem item in cb.Items)
            {
                if (item.Content.ToString() == itemName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the position of the first item whose Content text equals itemName, or -1 when
        /// none does.
        /// </summary>
        public int ComboBoxItemNameIndex(String itemName, ComboBox cb)
        {
            foreach (ComboBoxItem item in cb.Items)
            {
                if (item.Content.ToString() == itemName)
                {
                    return cb.Items.IndexOf(item);
                }
            }
            return -1;
        }

        /// <summary>
        /// Order is ignored: two combos with the same count, where every cb2 text appears somewhere
        /// in cb1, compare equal, so {A,B} equals {B,A}.
        /// </summary>
        public bool ComboBoxCompare(ComboBox cb1, ComboBox cb2)
        {
            if (cb1.Items.Count != cb2.Items.Count)
            {
                return false;
            }

            List<String> temp = new List<String>();

            foreach (ComboBoxItem item in cb1.Items)
            {
                temp.Add(item.Content.ToString());
            }

            foreach (ComboBoxItem item in cb2.Items)
            {
                if (temp.IndexOf(item.Content.ToString()) < 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Removes one item and breaks at once, because changing Items during the foreach would
        /// break the enumerator. The outer loop repeats until the combo is empty, so three items
        /// take three passes.
        /// </summary>
        public static void ClearComboBox(ComboBox comboBox)
        {
            while (comboBox.Items.Count > 0)
            {
                foreach (ComboBoxItem item in comboBox.Items)
                {
                    comboBox.Items.Remove(item);
                    break;
                }
            }
        }

        public void PopulateInteractionDiagramComboBox()
        {

            String baseName = "InteractionDiagramData_D_";
            // Item names become InteractionDiagramData_D_0, _D_1 and so on, which
            // ComboBox_SelectionChanged splits into three parts.
            String[] contentStrings = XmlFile.InteractionDiagramStrings(substructureNumber);
            PopulateComboBox(InteractionDiagramComboBox, baseName, contentStrings);
        }

        public void PopulateTimeStepComboBox()
        {
            String[] contentStrings = XmlFile.TimeStepStrings(substructureNumber);
            PopulateComboBox(TimeStepsComboBox, "LoadResults_T_", contentStrings);
        }

        public void PopulateLoadCombinationComboBox()
        {
            String[] contentStrings;

            // Without a design code the same combo lists load cases instead of load combinations,
            // keeping the LoadResults_L_ prefix.
            if (isAASHTO)
            {
                contentStrings = XmlFile.LoadCombinationsStrings(substructureNumber);

            }
            else
            {
                contentStrings = XmlFile.GetLoadCaseString(substructureNumber);
            }

            PopulateComboBox(LoadCombinationsComboBox, "LoadResults_L_", contentStrings);

        }

        public void PopulateLoadCaseDataComboBox()
        {
            String baseName = "LoadData_L_";
            String[] contentStrings = XmlFile.LoadCaseDataStrings(substructureNumber);
            PopulateComboBox(LoadCaseDataComboBox, baseName, contentStrings);
        }

        public void PopulateLoadResultsSegmentsComboBox()
        {
            String[] contentStrings = XmlFile.LoadResultsSegmentStrings(substructureNumber);
            PopulateComboBox(LoadResultsSegments, "LoadResults_C_", contentStrings);
        }

        public void PopulatePileComboBoxes()
        {
            // The pile group and load-results pile combos share one list of pile strings but get
            // different prefixes, so a selection in each toggles a different group.
            String[] contentStrings = XmlFile.PileGroupCoordinatesString(substructureNumber);
            PopulateComboBox(PileGroupPiles, "PileGroup_P_", contentStrings);
            PopulateComboBox(LoadCombinationResultsPileComboBox, "LoadResults_P_", contentStrings);
            contentStrings = XmlFile.SoilCurvePileStrings(substructureNumber);
            PopulateComboBox(SoilCurvePiles, "SoilCurve_P_", contentStrings);
        }

        /// <summary>
        /// Clears cb, then names each new item baseName plus its zero-based position. For example,
        /// "LoadResults_T_" with contents {"a","b"} gives LoadResults_T_0 and LoadResults_T_1, so
        /// the number in the name matches the item's index.
        /// </summary>
        public void PopulateComboBox(ComboBox cb, String baseName, String [] contentStrings)
        {
            ClearComboBox(cb);

            int index = 0;

            foreach(String content in contentStrings)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = content;
                cbi.Name = baseName + index;
                index = index + 1;
                cb.Items.Add(cbi);
            }

            cb.Items.Refresh();
        }

        /// <summary>
        /// Repeats the PopulateComboBox steps for the two geometry segment combos. Any category
        /// other than PILE_GEOMETRY or PIER_GEOMETRY returns with the combo untouched.
        /// </summary>
        public void PopulateSegmentComboBox(String category)
        {
            String[] segmentStrings;

            int index = 0;

            String baseName;
            ComboBox cb;

            if (category == "PILE_GEOMETRY")
            {
                segmentStrings = XmlFile.PileGeometrySegmentString(substructureNumber);
                cb = PileGeoSegments;
                baseName = "PileGeo_S_";
            }
            else if (category == "PIER_GEOMETRY")
            {
                segmentStrings = XmlFile.PierGeometrySegmentString(substructureNumber);
                cb = PierGeoSegments;
                baseName = "PierGeo_S_";
            }
            else
            {
                return;
            }

            // Same one-item-per-pass removal as ClearComboBox, for the same enumerator reason.
            while (cb.Items.Count > 0)
            { 
                foreach (ComboBoxItem item in cb.Items)
                {
                    cb.Items.Remove(item);
                    break;
                }
            }
            foreach (String content in segmentStrings)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Name = baseName + index;
                index = index + 1;
                cbi.Content = content;
                cb.Items.Add(cbi);
            }
            cb.Items.Refresh();
        }

        public void PopulatePierGeoComboBox()
        { 
            PopulateSegmentComboBox("PIER_GEOMETRY");
        }

        public void PopulatePileGeoComboBox()
        {
            PopulateSegmentComboBox("PILE_GEOMETRY");
        }
                
        public void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // A name such as "PileGeo_CD_1" splits into "PileGeo", "CD" and "1", and the last part
            // is converted to an int. A name without three parts would fail here.
            var split = (sender as CheckBox).Name.Split('_');
            // Only the upper bound of substructureNumber is checked before it is used as an index.
            if (substructureNumber <= AllSubstructures.NumberOfSubstructures)
            {
                AllSubstructures.parameterArray[substructureNumber - 1].ToggleParameterIdString(split[0], split[1], Convert.ToInt32(split[2]));
            }

        }


        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Walks all items and toggles only the selected one with a non-empty Name. Items from
            // PopulateComboBox always have a name such as "PileGeo_S_2", which gives exactly three
            // parts.
            foreach (ComboBoxItem item in (sender as ComboBox).Items)
            {
                if (item.Name != "" && item.IsSelected)
                {
                    var split = item.Name.Split('_');
                    if (split.Length == 3)
                    {
                        AllSubstructures.parameterArray[substructureNumber - 1].ToggleParameterIdString(split[0], split[1], Convert.ToInt32(split[2]));
                    }

                }
            }
        }

        private void ExpandReportOptions(object sender, MouseButtonEventArgs e)
        {
            TextBlock t = sender as TextBlock;

            // Flips a section's Border between Collapsed and Visible. The return value is not
            // used.
            Func<Border, Border> ToggleVisibility = (Border border) =>
            {
                if (border.Visibility == Visibility.Collapsed)
                {
                    border.Visibility = Visibility.Visible;
                }
                else
                {
                    border.Visibility = Visibility.Collapsed;
                }
                return border;
            };

            // The label text doubles as the expanded state: it flips only between these two exact
            // strings, and the colour changes with it.
            Func<TextBlock, TextBlock> ToggleClickToExpand = (TextBlock textBlock) =>
            {
                if (textBlock.Text == "Click to expand report options")
                {
                    textBlock.Text = "Click to collapse report options";
                    textBlock.Foreground = norlaniaYellow;
                }
                else
                {
                    textBlock.Text = "Click to expand report options";
                    textBlock.Foreground = norlaniaBlue;
                }
                return textBlock;
            };

            // The sender's control name picks which section border to toggle. Names not listed
            // here do nothing.
            switch (t.Name)
            {
                case "PileGeoClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(PileGeoReportOptions);
                    break;
                case "PileGroupClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(PileGroupReportOptions);
                    break;
                case "SoilCurveClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(SoilCurveReportOptions);
                    break;
                case "PierGeoClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(PierGeoReportOptions);
                    break;
                case "LoadCaseDataClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(LoadCaseDataReportOptions);
                    break;
                case "LoadCombinationClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(LoadCombinationReportOptions);
                    break;
                case "InteractionDiagramDataClickToExpand":
                    ToggleClickToExpand(t);
                    ToggleVisibility(InteractionDiagramDataReportOptions);
                    break;

            }
        }

        /// <summary>
        /// Hover only makes the label bold. ButtonMouseLeave resets both weight and colour, which
        /// also clears the pressed-yellow colour if the pointer leaves before release.
        /// </summary>
        private void ButtonMouseEnter(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).FontWeight = FontWeights.SemiBold;
        }

        /// <summary>
        /// Collapsed removes the output summary rows and their checkbox from the layout.
        /// </summary>
        public void HideOutputSummary()
        {
            outputsum1.Visibility = Visibility.Collapsed;
            outputsum2.Visibility = Visibility.Collapsed;
            Output_CD_1.Visibility = Visibility.Collapsed;
        }

        public void ShowOutputSummary()
        {
            outputsum1.Visibility = Visibility.Visible;
            outputsum2.Visibility = Visibility.Visible;
            Output_CD_1.Visibility = Visibility.Visible;
        }

        
        private void ButtonMouseLeave(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Foreground = norlaniaBlue;
            (sender as TextBlock).FontWeight = FontWeights.Normal;
        }


        /// <summary>
        /// Pressing turns a label yellow, and the matching MouseLeftButtonUp handler does the work
        /// and turns it blue again.
        /// </summary>
        private void SelectDefault_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SelectDefault.Foreground = norlaniaYellow;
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

        
        /// <summary>
        /// Starts from a full deselect so that only the defaults are left checked. Then it checks
        /// every "_CB_" box that is neither disabled nor hidden. CheckBoxesToDisable and
        /// CheckBoxesToHide must already be built.
        /// </summary>
        public void SelectDefaultCheckboxes()
        {
            DeselectAllCheckboxes();

            foreach (CheckBox checkBox in CheckBoxes.Values)
            {
                if (checkBox.Name.Contains("_CB_"))
                {

                    // Only boxes that really change state raise Click, so each raised Click
                    // matches one real change in checked state.
                    if (checkBox.IsChecked == false &&
                        CheckBoxesToDisable.Values.Contains(checkBox) == false &&
                        CheckBoxesToHide.Values.Contains(checkBox) == false)
                    {
                        checkBox.IsChecked = true;
                        // Setting IsChecked from code does not raise Click in WPF, so the event is
                        // raised by hand to run any Click handler as a user click would.
                        checkBox.RaiseEvent(new RoutedEventArgs(CheckBox.ClickEvent));
                    }
                }

            }

            foreach (ComboBox combobox in ComboBoxes.Values)
            {
                // Every combo goes back to its first item.
                combobox.SelectedIndex = 0;
            }
            
        }

        public void DeselectAllCheckboxes()
        {
            foreach (CheckBox checkBox in CheckBoxes.Values)
            {
                // Only boxes that are checked are unchecked and raise Click, so boxes already
                // clear cause no extra toggles.
                if (checkBox.IsChecked == true)
                {
                    checkBox.IsChecked = false;
                    checkBox.RaiseEvent(new RoutedEventArgs(CheckBox.ClickEvent));
                }
            }
            foreach (ComboBox combobox in ComboBoxes.Values)
            {
                combobox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same as SelectDefaultCheckboxes, but it covers every checkbox, including the "_CD_"
        /// ones, and it does not deselect first, so boxes already checked stay as they are.
        /// </summary>
        private void SelectAllCheckboxes()
        {
            foreach (CheckBox checkBox in CheckBoxes.Values)
            {
                if (checkBox.IsChecked == false &&
                    CheckBoxesToDisable.Values.Contains(checkBox) == false &&
                    CheckBoxesToHide.Values.Contains(checkBox) == false)
                {
                    checkBox.IsChecked = true;
                    checkBox.RaiseEvent(new RoutedEventArgs(CheckBox.ClickEvent));
                }
            }
            
            foreach(ComboBox combobox in ComboBoxes.Values)
            {
                combobox.SelectedIndex = 0;
            }
        }
        
    }
}
