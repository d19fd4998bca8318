/*
 * Holds the fixed limits and every user-facing string (status-bar texts, combo box and group
 * labels, error and validation messages) used by the report generator, all as compile-time
 * constants. Because they are `const`, each value is copied into the code that uses it when that
 * code is compiled, so a change here takes effect only after the using code is rebuilt.
 */
namespace Desktop_Xml_Report_Generator
{
    static class Constants
    {
        /// <summary>
        /// The superstructure limit is one lower than the substructure limit; nothing in this class
        /// enforces either limit.
        /// </summary>
        public const int MAXIMUM_NUMBER_OF_SUBSTRUCTURES = 99;
        public const int MAXIMUM_NUMBER_OF_SUPERSTRUCTURES = 98;
        /// <summary>
        /// Six digits puts the largest time step number that fits at 999999.
        /// </summary>
        public const int MAXIMUM_NUMBER_OF_TIME_STEP_DIGITS = 6;
        /// <summary>
        /// A bare file name with no directory, so where the report is written depends on the path
        /// the caller joins it to.
        /// </summary>
        public const string REPORT_HTML_FILE_NAME = "Report.htm";

        /// <summary>
        /// Status-bar texts; "Busy..." and "Loading new XML file..." end in an ellipsis, while
        /// "Ready" and "No file loaded" do not.
        /// </summary>
        public const string APPLICATION_STATUS_BUSY = "Busy...";
        public const string APPLICATION_STATUS_READY = "Ready";
        public const string APPLICATION_STATUS_LOADING_NEW_XML_FILE = "Loading new XML file...";
        public const string APPLICATION_STATUS_NO_FILE_LOADED = "No file loaded";

        public const string LOAD_COMBINATION_RESULTS = "Load Combination Results";
        public const string SELECT_LOAD_COMBINATION = "Select load combination to include in report";
        public const string ALL_LOAD_COMBINATIONS = "All load combinations";
        public const string LOAD_COMBINATION = "Load combination";
        public const string ALL_OR_SINGLE_COMBINATION = "All or single load combination";

        public const string LOAD_CASE_RESULTS = "Load Case Results";
        public const string SELECT_LOAD_CASE = "Select load case to include in report";
        public const string ALL_LOAD_CASES = "All load cases";
        public const string LOAD_RESULT = "Load result";
        public const string ALL_OR_SINGLE_CASE = "All or single load case";

        /// <summary>
        /// Messages for failures while parsing, reading or opening files; most are full sentences,
        /// but the bad-path message has no closing period.
        /// </summary>
        public const string XML_PARSING_ERROR_MESSAGE = "There was a problem parsing the XML file.";
        public const string FILE_READING_ERROR_MESSAGE = "There was a problem reading the file.";
        public const string TIMESTEP_FILE_LOADING_ERROR_MESSAGE = "Problem loading the time step files.";
        public const string BAD_PATH_TO_XML_FILE_ERROR_MESSAGE = "Badly formed path to XML file";
        public const string LOAD_DIFFERENT_FILE_ERROR_MESSAGE = "Please load a different input file.";
        public const string PROBLEM_OPENING_REPORT_ERROR_MESSAGE = "There was an error opening the report.";

        /// <summary>
        /// Validation messages for a typed time step; the minimum and maximum they refer to are not
        /// defined in this class.
        /// </summary>
        public const string NON_NEGATIVE_NUMBER_REQUIRED_FOR_TIMESTEP = "The time step must be a non-negative number.";
        public const string TIMESTEP_NUMBER_TOO_LARGE = "The time step number you entered is larger than the maximum time step.";
        public const string TIMESTEP_NUMBER_TOO_SMALL = "The time step number you entered is smaller than the minimum time step.";
        public const string TIMESTEP_FILE_PROBLEM = "There appears to be a problem with the time step XML files";
        public const string PROBLEM_GENERATING_REPORT = "There was a problem generating the report.";
    }
}
